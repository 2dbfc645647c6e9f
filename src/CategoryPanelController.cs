using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

/*
This script controls the left panel behavior, that it is the limits buttons that represent each category
and the buttons that allows to select the page of each category. So it controls the active status of each button.
*/
public class CategoryPanelController : MonoBehaviour
{
    public Sprite[] buttonStatus;
    public Button[] categoryButtons;
    private TutorialPanelController tutorialPanelController;

    private void Awake()
    {
        tutorialPanelController = transform.parent.GetComponent<TutorialPanelController>();
    }
    /*
    This method is called when the category button is clicked or it is selected, so it changes
    the active and inactive sprite of each button.
    buttonIndex: the index of the clicked or selected button
    */
    public void SetButtonStatus(int buttonIndex)
    {
        // Sets all buttons to the inactive status
        for (int i = 0; i < categoryButtons.Length; i++)
        {
            // Index 0 of buttonStatus is the inactive sprite and index 1 the active one, so the
            // array needs at least two entries.
            categoryButtons[i].image.sprite = buttonStatus[0];
        }
        // Sets the specific index button to the active status
        categoryButtons[buttonIndex].image.sprite = buttonStatus[1];

        PagePanelStatus(buttonIndex);
    }

    /*
    This method sets the active status of the page buttons, when a category button is clicked
    buttonIndex: the index of the clicked or selected button
    */
    public async void PagePanelStatus(int buttonIndex)
    {
        // Waits 100 ms before the page panel is read. The method is async void, so callers cannot
        // await it or catch its exceptions.
        await Task.Delay(100);
        // buttonIndex must also be valid for pagePanelController, which holds one page panel per
        // category button.
        PagePanelController pagePanelController = tutorialPanelController.pagePanelController[buttonIndex];
            
        // Reapplies the page last chosen in that category, so switching categories keeps each
        // category's page.
        pagePanelController.SetButtonStatus(pagePanelController.lastButtonIndex);
    }
}
