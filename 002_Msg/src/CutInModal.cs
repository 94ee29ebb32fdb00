/*
 * Shows the sprite passed as the open option's Param, and lets the player close it only after
 * UnLockClose has been called. The enter button, and in touch mode the cancel button, then lock
 * gamepad input and play the FadeOut animation; the actual Close happens in DoClose.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector;

public class CutInModal : Modal
{
    public Image mainImage;

    public SimpleAnimplayer Sa;

    public bool isCanClose;

    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        if(Option.Param != null)
        {
            mainImage.sprite = Option.Param as Sprite;
        }
        SGPC.Enter_ButtonDownAction = () =>
        {
            if (isCanClose)
            {
                SGPC.LockGamePadInputAndClearSelect();
                PlayFadeOut();
            }
        };
        if (GameSetting.IsTouchMode)
        {
            SGPC.Cancel_ButtonDownAction = () => { OnCheckFinished(); };
        }
    }
    public void OnCheckFinished()
    {
        if (isCanClose)
        {
            SGPC.LockGamePadInputAndClearSelect();
            PlayFadeOut();
        }
    }

    public void UnLockClose()
    {
        isCanClose = true;
    }

    public void PlayFadeOut()
    {
        if (isCanClose)
        {
            AudioSystem.Common_DecideSe();
            // Cleared before the animation starts so that repeated presses during the fade play
            // the sound and the animation only once.
            isCanClose = false;
            Sa.PlayAnim("FadeOut");
        }
    }

    public void DoClose()
    {
        Close();
    }
}
