/* Stand-in for the Input System's ButtonControl */
namespace UnityEngine.InputSystem.Controls;

public class ButtonControl
{
    /// <summary>
    /// Settable here; read-only in the Input System.
    /// </summary>
    public bool wasPressedThisFrame;
}
