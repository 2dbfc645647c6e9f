/* Stand-in for Vuplex's WebViewPrefab */
using UnityEngine;

namespace Vuplex.WebView;

public class WebViewPrefab : MonoBehaviour
{
    public IWebView WebView { get; } = new IWebView();
}
