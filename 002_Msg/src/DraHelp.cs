/*
 * Shows a help menu of topic buttons. Activation maps cancel to the back button, gives each button
 * a click handler that fades out and opens the modal named after the button's GameObject with its
 * index as LastSelect, restores gamepad focus and fades in. DoChagePage and DoBack share the
 * isOnChange guard, so one transition starts per activation; DoBack closes the modal, fades in and
 * unlocks the gamepad of whichever calling page is present.
 */
using UnityEngine;
using UnityEngine.UI;


public class DraHelp : Modal
{
    public Button[] AllButtons;

    public Button BackButton;

    public SimpleGamePadCatcher SGPC;

    public bool isOnChange;
    public int LastSelect = 0;

    public override void OnActivateWidget(ModalOption Option)
    {
        isOnChange = false;

        SGPC.Cancel_ButtonDownAction = delegate ()
        {
            BackButton.onClick.Invoke();
        };

        var i = 0;
        foreach (Button btn in AllButtons)
        {
            // id is copied each pass so each listener gets its own index: a button named X at
            // index 2 opens "X?LastSelect=2". Every activation adds another listener per button,
            // and the isOnChange guard lets only the first call act.
            var id = i;
            btn.onClick.AddListener(delegate ()
            {
                DoChagePage((btn.gameObject.name + "?LastSelect=" + id.ToString()));
            });
            i++;
        }

        LastSelect = Option.GetIntParam("LastSelect", 0);
        // -1, from a screen outside the help menu, selects the first button. A LastSelect at or
        // beyond AllButtons.Length throws here.
        SGPC.BindDefaultButtonAndAutoSelect(AllButtons[Mathf.Max(LastSelect, 0)], 0.5f, true);
        // Input stays locked through the 1 s fade-in and is unlocked 0.15 s after it.
        SGPC.LockGamePadInput();
        Browser.FadeIn(1f)
        .Then(new System.Action(() =>
        {
            SGPC.UnlockGamePadInput(0.15f);
        }));


    }



    public void DoChagePage(string toPageName)
    {
        // isOnChange is cleared only in OnActivateWidget, so after one transition further page or
        // back requests are ignored.
        if (isOnChange)
            return;

        isOnChange = true;
        AudioSystem.PlaySe("V3_SE_001");
        SGPC.LockGamePadInputAndClearSelect(true);
        Browser.FadeOut(1f).Then(new System.Action(() =>
        {
            Browser.ShowModal(toPageName, null);
        }));
    }

    public void DoBack()
    {
        if (isOnChange)
            return;

        isOnChange = true;
        SGPC.LockGamePadInputAndClearSelect(true);

        Browser.FadeOut(1f).Then(new System.Action(() =>
        {
            Close(null);
            // After closing, the screen fades back in, then the gamepad of each of DraMenu,
            // DraOption and the vending page that currently exists is unlocked; more than one may
            // be.
            Browser.FadeIn(1f).Then(new System.Action(() =>
            {
                if (DraMenu.Instance != null)
                {
                    DraMenu.Instance.SGPC.UnlockGamePadInput(0.15f);

                    if (SimpleGuideController.Instance)
                    {
                        // Launcher 上の一時ページから戻った時用：
                        // ページとガイドされるページが不整合な状態を回復します
                        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraMenu");
                    }
                }
                if (DraOption.Instance != null)
                {
                    DraOption.Instance.SGPC.UnlockGamePadInput(0.15f);
                }
                if (DraVending.DraVendingPage.Instance != null)
                {
                    DraVending.DraVendingPage.Instance.SGPC.UnlockGamePadInput(0.15f);
                }
            }));
        }));
    }
}
