/*
 * A modal whose gamepad confirm button plays the FadeOut animation only after doAllowFadeOut has
 * armed it; DoClose closes the modal.
 */
using UnityEngine;

public class PasswordGutInModal : Modal
{
    public const string MODAL_KEY = "PasswordGutInModal";

    public SimpleAnimplayer Sa;
    public SimpleGamePadCatcher SGPC;
    public bool AllowFadeOut = false;

    public override void OnActivateWidget(ModalOption Option)
    {
        SGPC.Enter_ButtonDownAction = PlayFadeOut;
    }
    public void doAllowFadeOut()
    {
        AllowFadeOut = true;
    }

    public void PlayFadeOut()
    {
        if (AllowFadeOut)
        {
            // The flag is cleared before playing, so repeated presses trigger the sound and fade
            // once per arming.
            AllowFadeOut = false;
            AudioSystem.Common_DecideSe();
            Sa.PlayAnim("FadeOut");
        }
    }

    public void DoClose()
    {
        Close();
    }
}
