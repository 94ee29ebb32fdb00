/*
 * Base class for modal widgets. Subclasses override the lifecycle hooks, and Close routes through
 * Browser using the concrete type's name as the identifier.
 */
using UnityEngine;
using RSG;

public abstract class Modal : MonoBehaviour
{
    public static bool DevelopMode;

    public virtual void OnStartWidget(ModalOption Option) { }
    public virtual void OnActivateWidget(ModalOption Option) { }
    public virtual void OnFinishWidget(ModalOption Option) { }

    protected void Close(ModalOption modalOption = null)
    {
        // GetType returns the runtime subclass, so its name is passed rather than "Modal".
        Browser.CloseModal(GetType().Name, modalOption);
    }

    protected void CloseHighestModal(ModalOption modalOption = null)
    {
        Browser.CloseHighestModal(GetType().Name, modalOption);
    }

    public object ModalResult;

    [HideInInspector]
    public bool IsClose = false;

    public Promise<object> OnClose;
}
