/*
 * Passes drag events on to the assigned ScrollRect only while fewer than two touches are down, so
 * a multi-finger gesture leaves the list still. Start adds a SimpleScrollRectMultiTouchFixer to
 * the scroll object when it lacks one. The click and Update handlers do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SimpleEventTriggerScorllFixer : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IEndDragHandler,
    IDragHandler
{
    public ScrollRect Scroll;


    public void OnBeginDrag(PointerEventData eventData)
    {
        if (Input.touchCount < 2) Scroll.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (Input.touchCount < 2) Scroll.OnDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (Input.touchCount < 2) Scroll.OnEndDrag(eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    private void Start()
    {
        if (!Scroll.gameObject.TryGetComponent<SimpleScrollRectMultiTouchFixer>(out _))
            Scroll.gameObject.AddComponent<SimpleScrollRectMultiTouchFixer>();
    }

    private void Update()
    {
    }
}
