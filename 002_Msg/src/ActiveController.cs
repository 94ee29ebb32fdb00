/*
 * Each frame decides whether a UI group is active from the subclass rule and the help overlay,
 * then sets its raycast and interaction flags and calls the subclass hook.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ActiveController : MonoBehaviourEx, IInteractive<Msg.UpdateFrame> {
    public CanvasGroup canvasGroup;
    protected bool isActive_;

    protected abstract bool Enabled(Msg.UpdateFrame mes);

    public virtual void UpdateIInteractive(Msg.UpdateFrame mes)
    {
        // 重ねておくとCameraManager.OnPostRenderでInactiveされてないのにRT_Captureされて
        // CT_Defaultの文字が見えてしまう
        isActive_ = Enabled(mes) && !mes.WrdScriptManager.HelpFlashOpen;
        canvasGroup.blocksRaycasts = isActive_;
        canvasGroup.interactable = isActive_;
        updateIInteractive(mes, isActive_);
    }

    /// <summary>
    /// Called after both CanvasGroup flags are set, with the same value held in isActive_.
    /// </summary>
    protected virtual void updateIInteractive(Msg.UpdateFrame mes, bool enabled)
    {
    }
}
