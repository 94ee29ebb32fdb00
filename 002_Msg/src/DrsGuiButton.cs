using UnityEngine.EventSystems;

/// <summary>
/// A button of a ButtonListManager: a click picks it through the list (OnSelect), and the list
/// highlights the one under the pad cursor.
/// </summary>
public class DrsGuiButton : DrsBaseButton
{
    void Start()
    {
        Button.onClick.AddListener(pushAction);
    }

    protected override bool Enabled(Msg.UpdateFrame mes)
    {
        return true;
    }

    protected virtual void pushAction()
    {
        GetComponentInParent<ButtonListManager>()?.OnSelect(gameObject);
    }

    public void Select()
    {
        Button.Select();
    }

    public void Deselect()
    {
        if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == Button.gameObject)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }
    }
}
