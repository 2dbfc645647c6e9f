/* Stand-in for TextMesh Pro's input field */
using UnityEngine;
using UnityEngine.Events;

namespace TMPro;

public class TMP_InputField : MonoBehaviour
{
    public string text = "";
    public bool interactable = true;
    public UnityEvent<string> onEndEdit = new UnityEvent<string>();
}
