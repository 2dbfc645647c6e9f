/* Stand-in for Unity's UI Button */
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Button : MonoBehaviour
{
    public UnityEvent onClick = new UnityEvent();

    public Image image => GetComponent<Image>();
}
