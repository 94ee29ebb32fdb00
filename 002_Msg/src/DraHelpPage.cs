using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// A help page opened by name: its texts one at a time. Opened from the help menu it gets the
/// menu button's index (LastSelect) and goes back to the menu with it; opened from another screen
/// with -1, it closes and gives that screen its pad back.
/// </summary>
public abstract class DraHelpPage : Modal
{
    public TextMeshProUGUI HelpText;
    public TextMeshProUGUI PageText;
    public Button NextButton;
    public Button PrevButton;
    public Button BackButton;
    public SimpleGamePadCatcher SGPC;
    public int LastSelect;

    private List<string> keys_;
    private int page_;

    protected abstract List<string> Keys();

    protected abstract string Text(string key);

    public override void OnActivateWidget(ModalOption Option)
    {
        LastSelect = Option.GetIntParam("LastSelect", -1);
        keys_ = Keys();
        page_ = 0;
        NextButton.onClick.AddListener(NextPage);
        PrevButton.onClick.AddListener(PrevPage);
        BackButton.onClick.AddListener(DoBack);
        SGPC.Cancel_ButtonDownAction = DoBack;
        SGPC.L_ButtonDownAction = PrevPage;
        SGPC.R_ButtonDownAction = NextPage;
        Show();
        Browser.FadeIn(1f);
    }

    private void Show()
    {
        HelpText.text = keys_.Count > 0 ? Text(keys_[page_]) : "";
        PageText.text = string.Format("{0}/{1}", page_ + 1, keys_.Count);
    }

    public void NextPage()
    {
        if (page_ + 1 >= keys_.Count) return;
        page_++;
        AudioSystem.DefaultCursorSelectSe();
        Show();
    }

    public void PrevPage()
    {
        if (page_ == 0) return;
        page_--;
        AudioSystem.DefaultCursorSelectSe();
        Show();
    }

    public void DoBack()
    {
        AudioSystem.Common_CancelSe();
        Close();
        if (LastSelect >= 0)
        {
            Browser.CloseModal("HelpCredit");
            Browser.ShowModal("HelpCredit?LastSelect=" + LastSelect);
        }
        else
        {
            // Opened by another screen's pad or help button, which locked its pad: as the help menu's back does,
            // whichever of those screens exists gets its pad back.
            if (DraVending.DraVendingPage.Instance != null) DraVending.DraVendingPage.Instance.SGPC.UnlockGamePadInput(0.15f);
            if (DraBattleMenu.Instance != null) DraBattleMenu.Instance.SGPC.UnlockGamePadInput(0.15f);
            if (CharacterStatusModal.Instance != null) CharacterStatusModal.Instance.SGPC.UnlockGamePadInput(0.15f);
        }
    }
}
