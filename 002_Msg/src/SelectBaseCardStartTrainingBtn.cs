/*
 * Tracks selection of the start-training button. On select it plays its highlight animation,
 * clears all present highlights and hides the description. It also points its up navigation back
 * at the last focused present. On deselect it returns to the idle animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectBaseCardStartTrainingBtn : MonoBehaviour ,ISelectHandler, IDeselectHandler
{
    public Button StartTrainingBtn;
    public SelectBaseCard modal;
    public UIPlayable UIPlayable;

    public void OnSelect(BaseEventData eventData)
    {
        UIPlayable.Play("fl_wait_on");
        modal.RemoveAllBtnFocus();
        modal.ShowDescriptionController(false);
        // Pressing up from the start button then returns to the present that was last focused,
        // instead of the first one.
        if (modal.GetLastSelectItem() != null)
        {
            var nav = StartTrainingBtn.navigation;
            nav.selectOnUp = modal.GetLastSelectItem();
            StartTrainingBtn.navigation = nav;
        }
    }

    public void OnDeselect(BaseEventData eventData)
    {
        UIPlayable.Play("fl_wait");
    }
}
