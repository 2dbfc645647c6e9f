using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Vuplex.WebView;

public class FrustumResolutionScaling : MonoBehaviour
{
    public List<WindowEntity> instantiatedWindows;
        
    public float maxDistance = 60f;

    /// <summary>
    /// The fixed size a webview is shrunk to while rendering is off. It is static, so all instances
    /// share it.
    /// </summary>
    static Vector2Int resolution = new Vector2Int(1280, 720);
    
    private GameManager gameManager;

    void Awake()
    {
        gameManager = GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ResolutionScaling() {
        
    }
    
    /*
    This method sets the webview component into a managed resource state, either enabled or disabled.
    */
    public IEnumerator SetWebviewRendering(
        WindowEntity instantiatedWindow,
        bool isEnabled = true
    )
    {
        // This is a coroutine; unless it runs through StartCoroutine, the enabled branch never
        // resizes.
        instantiatedWindow.webviewController.webViewPrefab.WebView.SetFocused(isEnabled);
        instantiatedWindow.webviewController.webViewPrefab.WebView.SetRenderingEnabled(isEnabled);

        if (!isEnabled)
        {
            instantiatedWindow.webviewController.webViewPrefab.WebView.Resize(resolution.x, resolution.y);
        }
        else
        {
            // Portfolio windows divide the scale by 3. With content width 1920 and scale 3, a
            // portfolio window gets 1920 and a normal one 5760; the int cast truncates.
            int ratio = instantiatedWindow.isPortfolio ? 3 : 1;
            
            int totalResolutionX = (int)(instantiatedWindow.windowSettings.contentResolution[0] * (instantiatedWindow.windowSettings.scale[0] / ratio));
            int totalResolutionY = (int)(instantiatedWindow.windowSettings.contentResolution[1] * (instantiatedWindow.windowSettings.scale[1] / ratio));
            
            // Introduces a delay to mask resolution changes during big scaling, especially with Windows with images
            // for example. Resolution Scaling due to window resizing should use a separate method.
            yield return new WaitForSeconds(0.5f);
                
            instantiatedWindow.webviewController.webViewPrefab.WebView.Resize(totalResolutionX, totalResolutionY);
            // Focus and rendering are set again after the half-second wait, together with the new
            // size.
            instantiatedWindow.webviewController.webViewPrefab.WebView.SetFocused(isEnabled);
            instantiatedWindow.webviewController.webViewPrefab.WebView.SetRenderingEnabled(isEnabled);
        }
        
        // In the enabled case this is only set after the wait, so the flag stays at its old value
        // during the delay.
        instantiatedWindow.isWebviewRendering = isEnabled;
    }
}
