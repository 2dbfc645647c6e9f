/*
 * Shows or hides the webview by toggling its prefab's game object.
 */
using UnityEngine;
using Vuplex.WebView;

public class WebviewController : MonoBehaviour
{
    public WebViewPrefab webViewPrefab;

    public void SetWebviewActive(bool isActive)
    {
        webViewPrefab.gameObject.SetActive(isActive);
    }
}
