/* Stand-in for Vuplex's WebViewPrefab, the component that shows a web view */
using UnityEngine;

namespace Vuplex.WebView;

public class WebViewPrefab : MonoBehaviour
{
    public IWebView WebView { get; } = new IWebView();
}
