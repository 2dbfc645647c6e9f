/* Stand-in for the Input System's Mouse: the host presses its left button for one frame */
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem;

public class Mouse
{
    public static Mouse current { get; } = new Mouse();
    public ButtonControl leftButton { get; } = new ButtonControl();
}
