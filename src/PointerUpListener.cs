/*
 * Runs an assigned callback when a left pointer button is released over this object.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class PointerUpListener : MonoBehaviour, IPointerUpHandler
{
    public Action OnPointerUpCallback;

    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            // Nothing runs if unset.
            OnPointerUpCallback?.Invoke();
        }
    }
}
