/*
 * Holds one window's components and saved settings, and finds the GameManager by tag in Awake so
 * saves can reach serverUrl.
 */
using UnityEngine;

/*
This script holds the references and the state of a window
*/
public class WindowEntity : MonoBehaviour
{
    public WebviewController webviewController;
    public BoxCollider boxCollider;
    public ControlWindow controlWindow;
    public HeaderEntity headerEntity;
    public WindowSettings windowSettings;
    public GameManager gameManager;
    public bool isPortfolio, isActionWindow, isWebviewRendering;

    void Awake()
    {
        gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
    }

    public void SetWindowSettings(WindowEntity windowEntity, string workspaceId)
    {
        // This acts on the windowEntity argument, not on this instance: it copies that window's
        // header title and the given workspace id.
        windowEntity.windowSettings.title = windowEntity.headerEntity.title.text;
        windowEntity.windowSettings.workspaceId = workspaceId;
    }
}
