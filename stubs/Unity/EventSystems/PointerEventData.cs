/* Stand-in for Unity's PointerEventData */
namespace UnityEngine.EventSystems;

public class PointerEventData
{
    public enum InputButton { Left, Right }

    public InputButton button;
}
