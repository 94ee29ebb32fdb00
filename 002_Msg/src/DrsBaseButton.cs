/*
 * Base for a UI button that recomputes each frame whether it can be clicked. Clicking is turned
 * off while the help flash is open.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class DrsBaseButton : MonoBehaviourEx, IInteractive<Msg.UpdateFrame>
{
    public Button Button;
    protected bool enabled_;
    /// <summary>
    /// Produces names of the form "newName:id".
    /// </summary>
    public virtual void SetName(string newName, string id) { name = $"{newName}:{id}"; }

    public void UpdateIInteractive(Msg.UpdateFrame mes)
    {
        enabled_ = Enabled(mes) && !mes.WrdScriptManager.HelpFlashOpen;
        Button.interactable = enabled_;
    }
    protected abstract bool Enabled(Msg.UpdateFrame mes);
    public virtual void Initialize()
    { }
}
