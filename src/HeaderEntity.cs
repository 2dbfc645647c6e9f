using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class HeaderEntity : MonoBehaviour
{
    public HeaderUi headerUi;
    public TMP_InputField title;
    /// <summary>
    /// HeaderUi reaches the window entity through this ControlWindow reference.
    /// </summary>
    public ControlWindow controlWindowUi;
    public Image headerImage;
    // Start is called before the first frame update
    public void Start()
    {
        // Assigned in Start, so headerUi is still null for code running in Awake.
        headerUi = GetComponent<HeaderUi>();
    }
}
