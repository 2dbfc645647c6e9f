/* Stand-in for Vuplex's IWebView, a class here: it only keeps its size and flags */
namespace Vuplex.WebView;

public class IWebView
{
    public int width = 1280, height = 720;
    public bool focused, renderingEnabled = true;

    public void SetFocused(bool focused) => this.focused = focused;

    public void SetRenderingEnabled(bool enabled) => renderingEnabled = enabled;

    public void Resize(int width, int height) => (this.width, this.height) = (width, height);
}
