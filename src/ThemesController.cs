/*
 * Hides each color picker object when the left mouse button is pressed away from any UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

public class ThemesController : MonoBehaviour
{
    public GameObject[] buttons, colorPicker;

    private void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A click over any object the event system hits keeps the pickers open.
        if (Mouse.current.leftButton.wasPressedThisFrame && !EventSystem.current.IsPointerOverGameObject())
        {
            EnableColorPicker(false);
        }
    }

    void EnableColorPicker(bool status)
    {
        foreach (GameObject item in colorPicker)
        {
            item.SetActive(status);
        }
    }
}
