using System;
using UnityEngine;
using UnityEngine.UI;

/*
This script is used to control the header panel from a window
*/
public class HeaderUi : MonoBehaviour
{
    public HeaderEntity headerEntity;

    /*
    Those are the constants used to define the color status of the olor header or default header
    */
    public const string HEADER_ENABLED = "#EBEBEB"; // low interaction
    public const string HEADER_DISABLED = "#F7F7F7"; // high interaction

    // Start is called before the first frame update
    public async void Start()
    {
        // Only windows tagged "Window" get the title rename listener.
        if (headerEntity.controlWindowUi.windowEntity.CompareTag("Window"))
        {
            /*
             This registers a listener to detect when the user finishes
             editing the window title, queueing a save request with this new data
            */
            headerEntity.title.onEndEdit.AddListener(async input =>
            {
                // Saves only when the title changed and workspaces are loaded. workspaces[0]
                // assumes at least one workspace, so an empty list throws.
                if (input !=
                    headerEntity.controlWindowUi.windowEntity.windowSettings.title && headerEntity.controlWindowUi.windowEntity.gameManager.initHttp.workspaces != null)
                {
                    // Window settings are set before the save is queued, and the save is always
                    // filed under the first workspace.
                    headerEntity.controlWindowUi.windowEntity.SetWindowSettings(
                        headerEntity.controlWindowUi.windowEntity,
                        headerEntity.controlWindowUi.windowEntity.gameManager.initHttp.workspaces[0].Id);

                    // The listener is an async lambda, so the input field does not await this save
                    // or see its exceptions.
                    await headerEntity.controlWindowUi.windowEntity.gameManager.persistencyManager.queueHttpController.QueueSaveRequest(headerEntity.controlWindowUi.windowEntity,
                        true,
                        false);
                }
            });
        }
    }
    
    /*
    This method is used to set the color of the header, enabling or disabling the color related to the
    non-interactive window (Color header)
    */
    public void SetHeaderColor(bool isEnable)
    {
        // The status of the window interaction is dictated by the isEnable bool
        string headerColorStatus = isEnable ? HEADER_ENABLED : HEADER_DISABLED;

        // With the two constants above the parse succeeds, so the white fallback is only reached
        // if they change to an invalid string.
        if (ColorUtility.TryParseHtmlString(headerColorStatus, out Color color))
        {
            headerEntity.headerImage.color = color;
        }
        else
        {
            headerEntity.headerImage.color = Color.white; // fallback
        }
    }
    
    /*
    This method is used to set the foreground and the close, resize and fullscreen buttons to disabled.
    This due we do not have support yet to save workspaces with more than 1 window, so instead of
    closing all the application when all the windows are closed, we decided to disable the control
    of the windows to start over.
    
    Call when there are no other windows on the scene
    */
    public void DisableControlWindowEvents(WindowEntity windowEntity)
    {
        /*
        For actions windows the window closing must be disabled due to closing will shutdown events
        related to handle the windows that are resulting from a specific action, this error will be
        enhaced on the future and the closing button clicked window will be restored.
        */
        if (windowEntity.isActionWindow || windowEntity.isPortfolio || windowEntity.name == "Tutorial Window" || windowEntity.name == String.Empty)
        {
            // Special windows lose their control buttons entirely. The buttons are deactivated
            // rather than made non-interactable, and other windows are left unchanged.
            foreach (Button item in windowEntity.controlWindow.controlWindowUi.buttons)
            {
                item.gameObject.SetActive(false);
            }
            
            // Window title cannot e renamed for special windows, this disable is to keep consistency
            // as Action Windows for example cannot be renamed.
            windowEntity.headerEntity.title.interactable = false;
        }
    }
}
