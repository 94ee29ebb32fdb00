/*
 * Shows the auto-advance button during a running drama event and forwards its press as an R1
 * input. Each update frame hides the button on fade Out and shows it on fade In, but only in touch
 * mode. After that, work is done only when the drama mode changes: the first Ready after None
 * looks up the input manager, button and canvas group, and a later Ready hides the button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SuccessScriptMessageAuto : MonoBehaviour, IInteractive<Msg.UpdateFrame> {

    #region 追加メンバ

    public Button SuccessScriptMessageAutoButton;

    #endregion

    /// <summary>
    /// Assigned in initialize, so OnSelect needs a first Ready frame after None to have run.
    /// </summary>
    protected VirtualInputManager virtualInputManager_;

    public virtual void OnSelect(GameObject g)
    {
        virtualInputManager_.PushR1();
    }

    private Msg.DraEventDrama.Types.Mode mode_;
    private CanvasGroup canvasGroup_;

    public void UpdateIInteractive(Msg.UpdateFrame mes)
    {
        var currentMode = mes.DraEventDrama.Mode;
        // Fade handling runs on every RunEvent frame, before the mode-change check below.
        if (currentMode == Msg.DraEventDrama.Types.Mode.RunEvent)
        {
            switch (mes.DraEventDrama.Fade)
            {
                case Msg.DraEventDrama.Types.Fade.Out:
                {
                    if (SuccessScriptMessageAutoButton.gameObject.activeSelf)
                    {
                        onHideButton();
                    }
                    break;
                }
                case Msg.DraEventDrama.Types.Fade.In:
                    //	フェードインが終わったらボタン表示
                    if (!SuccessScriptMessageAutoButton.gameObject.activeSelf)
                    {
                        onShowButton();
                    }
                    break;
            }
        }

        if (mode_ == currentMode)
        {
            return;
        }

        switch (currentMode)
        {
            case Msg.DraEventDrama.Types.Mode.Ready:
                // Ready reached from None sets up references; Ready reached from RunEvent hides
                // the button.
                if (mode_ == Msg.DraEventDrama.Types.Mode.None)
                {
                    initialize();
                }
                else
                {
                    onHideButton();
                }
                break;
            case Msg.DraEventDrama.Types.Mode.None:
                break;
            case Msg.DraEventDrama.Types.Mode.RunEvent: break;
        }

        mode_ = currentMode;
    }

    void initialize()
    {
        virtualInputManager_ = SerializedMonoSingleton<GameManager>.Instance.VirtualInputManager;
        // Searches inactive children as well, replacing any reference set in the inspector.
        SuccessScriptMessageAutoButton = GetComponentInChildren<Button>(true);
        SuccessScriptMessageAutoButton.gameObject.SetActive(false);
        canvasGroup_ = GetComponent<CanvasGroup>();
        if (canvasGroup_)
        {
            canvasGroup_.alpha = 0;
        }
    }

    void FadeIn()
    {
        canvasGroup_.alpha = 0;
        // Tweens the group's alpha from 0 to 1 over one second.
        DOTween.To(() => canvasGroup_.alpha, (float x) =>
        {
            canvasGroup_.alpha = x;
        }, 1, 1);
    }

    void onShowButton()
    {
        // Outside touch mode, the button stays hidden.
        if (GameSetting.IsTouchMode)
        {
            SuccessScriptMessageAutoButton.gameObject.SetActive(true);

            if (canvasGroup_ != null)
            {
                float tmp = 0;
                // Tweening a local value from 0 to 1 over one second only delays FadeIn, so the
                // button is active but transparent for a second before fading in.
                DOTween.To(() => tmp, (float x) =>
                {
                    tmp = x;
                }, 1, 1)
                .OnComplete(() =>
                {
                    FadeIn();
                });
            }
        }
    }

    void onHideButton()
    {
        SuccessScriptMessageAutoButton.gameObject.SetActive(false);
        canvasGroup_.alpha = 0;
    }
}
