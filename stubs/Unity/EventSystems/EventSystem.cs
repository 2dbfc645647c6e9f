/* Stand-in for Unity's EventSystem: the host says which object the pointer is over */
namespace UnityEngine.EventSystems;

public class EventSystem : MonoBehaviour
{
    public static EventSystem current;
    public GameObject pointerOver;

    void Awake() => current = this;

    public bool IsPointerOverGameObject() => pointerOver != null;
}
