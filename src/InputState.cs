/// <summary>
/// Which input device is in use; tests switch it on the camera controller.
/// </summary>
public enum InputState
{
    Mouse,
    Trackpad
}
