using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*
This script controls the button status of the control window
*/
public class ControlWindowUi : MonoBehaviour
{
    public Sprite defaultIcon;
    public List<Sprite> selectedIcons, hoveredIcons;
    public List<Button> buttons;
    public ControlWindowState controlWindowState;
    void Awake()
    {
        // Buttons are kept in hierarchy order. hoveredIcons and selectedIcons must list sprites in
        // the same order and hold at least as many entries, or indexing throws.
        buttons = new List<Button>(GetComponentsInChildren<Button>());
    }

    /*
    This method is called when it is needed to set all the button icons
    */
    public void SetDefaultButtons()
    {
        /*
        Iterates all the buttons and sets the default icon
        */
        foreach (Button button in buttons) 
        {
            button.image.sprite = defaultIcon;
        }
        // controlWindowState records which icon set is currently shown.
        controlWindowState = ControlWindowState.Default;
    }

    /*
    This method is called when it is needed to set the hovered icon of a specific button
    */
    public void SetHoverButtons()
    {
        // Sprite i goes to button i, so a shorter icon list throws here.
        for (int i = 0; i < buttons.Count; i++)
        {
            /*
            The index of both lists matches, so the icons from the hovered icons list
            is set to the specific button
            */
            buttons[i].image.sprite = hoveredIcons[i];
        }

        controlWindowState = ControlWindowState.Hovered;
    }

    /*
    This method is called when it is needed to set the selected icon of a specific button
    */
    public void SetSelectedButtons()
    {
        for (int i = 0; i < buttons.Count; i++)
        {
            /*
            The index of both lists matches, so the icons from the selected icons list
            is set to the specific button
            */
            buttons[i].image.sprite = selectedIcons[i];
        }

        controlWindowState = ControlWindowState.Selected;
    }
}
