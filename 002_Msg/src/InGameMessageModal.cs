/*
 * Shows either one message or a paged list of messages, and each Enter press closes it or moves to
 * the next page. A list option starts a coroutine that shows one message per press. Any other
 * option, or a list option with a null list, shows the "Message" parameter.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using RewardData = DraVending.Reward;

public class InGameMessageModal : Modal
{
    public TextMeshProUGUI Message;
    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        var opt = Option as InGameMessageModalOption;
        if (opt != null)
            DoHavingMessageListProcess(opt);
        else
            DoWithOutMessageListProcess(Option);
    }

    private void DoWithOutMessageListProcess(ModalOption Option)
    {
        var message = Option.GetStringParam("Message", "");

        Message.text = message;

        SGPC.Enter_ButtonDownAction =
            () =>
            {
                CloseModal();
            };
    }

    private void DoHavingMessageListProcess(InGameMessageModalOption Option)
    {
        // An option with a null list falls back to the single-message path, which reads "Message"
        // from the option.
        if (Option.MessageList != null)
            StartCoroutine(MessageShowProcess(Option.MessageList));
        else
            DoWithOutMessageListProcess(Option);
    }

    IEnumerator MessageShowProcess(List<string> msgList)
    {
        var totalPage = msgList.Count;
        foreach (var msg in msgList)
        {
            bool wait = true;
            Message.text = msg;
            // Each page installs a new Enter action that clears only its own flag, so one press
            // moves one page. An empty list closes at once.
            SGPC.Enter_ButtonDownAction = () => { wait = false; };
            yield return new WaitUntil(() => !wait);
        }

        CloseModal();
    }

    public void OnBackBtnClick()
    {
        // The back button runs whatever Enter action is current, so it either advances a page or
        // closes.
        SGPC.Enter_ButtonDownAction();
    }

    public void CloseModal()
    {
        // The result is always 1, whichever path closed the modal.
        ModalResult = 1;
        Close();
    }
}
