using System.Collections.Generic;
using System.Threading.Tasks;
using Telemetry;
using UnityEngine;
using UnityEngine.UI;

/*
This script controls the UI Elements of a window as well as the events of each button
*/
public class ControlWindow : MonoBehaviour
{
    /*
    All the necessary variables are declared
    */
    public WindowEntity windowEntity;
    public ControlWindowUi controlWindowUi;
    public List<Button> buttons;

    private GameManager gameManager;
    private ControlHeaderState controlHeaderState;

    private Vector3 fullScreenPosition = new Vector3(0, -0.25f, 9.3f);
    private Vector3 previousWindowPosition, previousWindowScale, previousUiScale, previousHeaderPanelScale;


    void Awake()
    {
        /*
        Gets all the necessary references
        */
        controlWindowUi = GetComponent<ControlWindowUi>();
        // Buttons come in hierarchy order, and SetControlActionButtons maps that order onto
        // ActionButton values, so reordering child buttons changes what each one does.
        buttons = new List<Button>(GetComponentsInChildren<Button>());
        gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
        controlHeaderState = gameManager.GetComponent<ControlHeaderState>();

        SetControlActionButtons();
    }

    /*
    This method is called and allows to set a fullscreen state, and vice-versa
    It sets the size and the ui elements of the window
    */
    public async Task SetFullScreenStatus()
    {
        // isFullScreen is false here, so this branch enters full screen and the else branch leaves
        // it.
        if (!controlHeaderState.isFullScreen)
        {
            // On non-full-screen we need to disable the pointer plugin
            StartCoroutine(gameManager.trackpadUtilities.SetTrackpadPluginRunningState(false));
            
            // On non-full-screen we always need to enable the Webview
            windowEntity.webviewController.SetWebviewActive(true);
            
            // Disable the WindowHitbox since the window in Fullscreen is too small relative to the panel root
            windowEntity.boxCollider.enabled = false;
            
            windowEntity.controlWindow.controlWindowUi.SetSelectedButtons();

            // Sets this window as the foreground window
            if (gameManager.cameraController.inputState == InputState.Trackpad)
            {
                // The window rules are picked by the current input state. Each activation is
                // wrapped in a traced operation carrying these tags.
                await TracingUtility.TraceOperationAsync("trackpad.window.activate", async activity =>
                {
                    await gameManager.trackpadWindowRules.SetActiveWindow(activity, null, windowEntity);
                }, tags: new Dictionary<string, object>
                {
                    { "component", "TrackpadWindowRules" },
                    { "operation.type", "set_active_window" },
                    { "service.name", "oa-app" },
                });
            }
            else
            {
                await TracingUtility.TraceOperationAsync("mouse.window.activate", async (activity) =>
                {
                    await gameManager.mouseWindowRules.SetActiveWindow(activity, null, windowEntity);
                }, tags: new Dictionary<string, object>
                {
                    { "component", "MouseWindowActivate" },
                    { "operation.type", "set_active_window" },
                    { "service.name", "oa-app" },
                });
            }

            // Must run before the flag flips and before SetUiScale, because it stores the
            // transform and header scales that leaving full screen restores.
            SetWindowTransform();

            // This branch only runs when the flag is false, so the toggle always sets it to true.
            controlHeaderState.isFullScreen = !controlHeaderState.isFullScreen;

            gameManager.cursorController.SetCursorImage(0);
        }
        else
        {
            // Order here is important to avoid activating a window in a position that could intersect with the
            // trackpad pointer if the pointer ends up being on top of something
            await gameManager.trackpadWindowRules.ResetTrackpadWindow();
            await gameManager.mouseWindowRules.ResetMouseWindow();
            
            // Restore the webview enable state of the window to the user's preference
            windowEntity.webviewController.SetWebviewActive(false);
            
            // On leaving non-full-screen we need to (re)-enable the pointer plugin
            StartCoroutine(gameManager.trackpadUtilities.SetTrackpadPluginRunningState(true));

            // Set the UI to the default state
            windowEntity.controlWindow.controlWindowUi.SetDefaultButtons();

            // Sets previous window position and scale
            windowEntity.transform.localScale = previousWindowScale;
            // Restores the world position saved in SetWindowTransform; full screen itself is set
            // through localPosition.
            windowEntity.transform.position = previousWindowPosition;

            controlHeaderState.isFullScreen = false;
        }
        
        // Sets scale for some Ui elements (header)
        SetUiScale();
    }

    /*
    Removes the window from the list that is tracking the amount of instantiated windows
    Destroys the game object 
    */
    public void CloseWindow()
    {
        // The window leaves the tracking list before it is destroyed, so the list never keeps a
        // destroyed window.
        gameManager.frustumResolutionScaling.instantiatedWindows.Remove(windowEntity);

        Destroy(windowEntity.gameObject);
    }

    /*
    This method iterates over the list with buttons and adds the respective button function (close, resize and fullscreen)
    */
    public void SetControlActionButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            // The loop index is cast straight to ActionButton. TrueToSize gets no listener, and
            // indexes matching no case are ignored.
            switch ((ActionButton)i)
            {
                case ActionButton.TrueToSize:
                    break;
                case ActionButton.FullScreen:
                    // The async lambda becomes async void on onClick, so exceptions from
                    // SetFullScreenStatus are not awaited by the button.
                    buttons[i].onClick.AddListener(async () => await SetFullScreenStatus());
                    break;
                case ActionButton.Close:
                    buttons[i].onClick.AddListener(() => CloseWindow());
                    break;
            }
        }
    }
    
    /*
    This method changes the window transform to fullscreen
    */
    void SetWindowTransform()
    {
        // Gets previous transform
        previousWindowPosition = windowEntity.transform.position;
        previousWindowScale = windowEntity.transform.localScale;
        
        // Only for UI
        previousUiScale = windowEntity.controlWindow.transform.localScale;
        previousHeaderPanelScale = windowEntity.headerEntity.transform.localScale;
        
        // Sets transform to fullscreen
        windowEntity.transform.localScale = Vector3.one;
        // The full-screen pose is relative to the parent. Only the scale and world position saved
        // above are restored later.
        windowEntity.transform.localPosition = fullScreenPosition;
    }
    
    /*
    This method Only resizes the Ui Elements
    */
    void SetUiScale()
    {
        // Runs after the flag has been updated: full screen uses unit scale, and windowed mode
        // uses the scales saved on entry.
        var scale = gameManager.controlHeaderState.isFullScreen ? Vector3.one : previousUiScale;
        var headerPanelScale = gameManager.controlHeaderState.isFullScreen ? Vector3.one : previousHeaderPanelScale;
        
        windowEntity.headerEntity.transform.localScale = headerPanelScale;
        
        // Only direct children of the header are rescaled; deeper descendants keep their own
        // scale.
        foreach (Transform child in windowEntity.headerEntity.transform)
        {
            child.transform.localScale = scale;
        }
    }
}
