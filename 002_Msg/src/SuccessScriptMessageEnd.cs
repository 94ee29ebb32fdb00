/*
 * Shows an end button while a drama event runs from the event gallery, and ends the event when it
 * is pressed. In touch mode, Escape also ends the event while back actions are allowed. On fade
 * Out the button is hidden; on fade In it appears, but only in touch mode. Setup and hiding on a
 * mode change work as in the auto-advance button: the first Ready after None finds the button and
 * canvas group, and a later Ready hides it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SuccessScriptMessageEnd : MonoBehaviour, IInteractive<Msg.UpdateFrame> {

    #region 追加メンバ
    public Button SuccessScriptMessageEndButton;
    #endregion

    public virtual void OnSelect(GameObject g)
    {
        // Sends the same end request that the gallery Escape handling uses.
        DraEventDramaView.EndEventRequest();
    }

    private Msg.DraEventDrama.Types.Mode mode_;
    private CanvasGroup canvasGroup_;

    public void UpdateIInteractive(Msg.UpdateFrame mes)
    {
        var currentMode = mes.DraEventDrama.Mode;
        // Outside gallery playback, fades and the Escape key are ignored here.
        if (DraEventDramaView.IsEventGallery && currentMode == Msg.DraEventDrama.Types.Mode.RunEvent)
        {
            // Escape is read from Unity's Input directly and only in touch mode; the drama view
            // checks its own Escape key through Hid.
            if (GameSetting.IsTouchMode && (Input.GetKeyDown(KeyCode.Escape) && DraEventDramaView.IsBackActionEnable))
            {
                DraEventDramaView.EndEventRequest();
            }
            switch (mes.DraEventDrama.Fade)
            {
                case Msg.DraEventDrama.Types.Fade.Out:
                {
                    if (SuccessScriptMessageEndButton.gameObject.activeSelf)
                    {
                        onHideButton();
                    }

                    break;
                }
                case Msg.DraEventDrama.Types.Fade.In:
                    //	フェードインが終わったらボタン表示
                    if (!SuccessScriptMessageEndButton.gameObject.activeSelf)
                    {
                        onShowButton();
                    }
                    break;
            }
        }

        // The code below runs only on the frame where the drama mode changes.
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
        SuccessScriptMessageEndButton = GetComponentInChildren<Button>(true);
        canvasGroup_ = GetComponent<CanvasGroup>();
        if (canvasGroup_)
        {
            canvasGroup_.alpha = 0;
        }
        SuccessScriptMessageEndButton.gameObject.SetActive(false);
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
        if (GameSetting.IsTouchMode)
        {
            SuccessScriptMessageEndButton.gameObject.SetActive(true);

            if (canvasGroup_ != null)
            {
                float tmp = 0;
                // A one-second tween of a local value that only delays FadeIn, so the button is
                // shown transparent first.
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
        // Hiding also sets alpha back to 0, so the next show starts from transparent.
        SuccessScriptMessageEndButton.gameObject.SetActive(false);
        canvasGroup_.alpha = 0;
    }
}
