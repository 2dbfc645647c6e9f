using UnityEngine;
using UnityEngine.UI;

/*
This script is controling the Tutorial window behaviour, that is used to show the actions that can be
performed on the window. 
*/
public class TutorialPanelController : MonoBehaviour
{
    public CategoryPanelController categoryPanelController;
    /// <summary>
    /// One page panel per category, indexed by the category button index.
    /// </summary>
    public PagePanelController[] pagePanelController;
}
