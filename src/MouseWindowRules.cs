/*
 * Records which window the mouse is on; both methods finish at once and return completed tasks for
 * asynchronous callers.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using UnityEngine;

/*
This script keeps the active (foreground) window of the mouse
*/
public class MouseWindowRules : MonoBehaviour
{
    public WindowEntity activeWindow;

    public Task SetActiveWindow(Activity activity, GameObject hitObject, WindowEntity windowEntity)
    {
        activeWindow = windowEntity;
        // activity is null when no listener records it, so the window name tag is then skipped.
        activity?.SetTag("window.name", windowEntity.name);
        return Task.CompletedTask;
    }

    public Task ResetMouseWindow()
    {
        activeWindow = null;
        return Task.CompletedTask;
    }
}
