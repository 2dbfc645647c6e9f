/// <summary>
/// The control window's actions; Scene makes one button per action, in this order.
/// </summary>
public enum ActionButton
{
    TrueToSize,
    FullScreen,
    Close
}
