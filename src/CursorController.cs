/*
 * Sets the cursor image's sprite from cursorSprites by index; an out-of-range index throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class CursorController : MonoBehaviour
{
    public Image cursorImage;
    public Sprite[] cursorSprites;

    public void SetCursorImage(int index)
    {
        cursorImage.sprite = cursorSprites[index];
    }
}
