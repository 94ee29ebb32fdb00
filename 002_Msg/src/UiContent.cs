/*
 * Pointer handler base class that flips Selected on each pointer release and ignores pointer down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UiContent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    protected bool Selected = false;

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Selected = !Selected;
    }
}
