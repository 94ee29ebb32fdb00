/*
 * Lets the player pick a fragment color, throw a dice, and gain that many fragments of the color
 * multiplied by a power value taken from the modal options. OnActivateWidget sets the message and
 * count labels and wires each fragment button; a click plays a confirmation animation whose end
 * callback calls SelectFragment, which hides the choice UI and starts the ThrowDice coroutine.
 * ThrowDice waits for a dice modal and restores the choice UI if it returns -1. Otherwise it
 * builds an EventPropertyData and a result message, applies them through DRAUserData, and starts
 * the closing animation. CheckSkill opens a skill modal with input locked and refreshes the counts
 * when it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AbilityMasuEventModal : Modal
{
    public GameObject           FragmentContainer;
    public GameObject           MessageContainer;
    public List<Button>         FragmentButtons = new();
    public TextMeshProUGUI      Message;
    public Button               CloseButton;
    public Button               CheckSkillBtn;
    public SimpleAnimplayer     SAplayer;
    public SimpleGamePadCatcher SGPC;

    [Header("=====Fragment Count=====")]
    [Space(15)]
    public TextMeshProUGUI[]    FragmentCountTextList;
    public CanvasGroup          MainViewCanvasGroup;

    /// <summary>
    /// Multiplier on the dice result, read from the "FragmentPower" option with a default of 1; for
    /// example, a dice roll of 5 with power 2 gives 10 fragments.
    /// </summary>
    public int GetFragmentPower = 1;


    public override void OnActivateWidget(ModalOption Option)
    {
        GetFragmentPower = Option.GetIntParam("FragmentPower", 1);
        // The message key depends on the tile the player stopped on: Ability tiles use the skill1
        // text, and any other tile type uses the skill2 text.
        var skillStopText = DRAGameMaster.Instance.Player.currentStopMasu.masuType == MasuType.Ability ? nameof(CommonTextManager.Language.msg_skill1_stop) : nameof(CommonTextManager.Language.msg_skill2_stop);
        var msg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, skillStopText);
        if(Option.GetBoolParam("IsChallenge", false))
        {
            // In challenge mode only the second line of the message is kept, so that text must
            // contain at least one newline for index 1 to exist.
            msg = msg.Split('\n')[1];
        }
        Message.text = msg;

        for(var ii = 0; ii < FragmentButtons.Count; ii++)
        {
            // Each listener captures its own copy of the index rather than the shared loop
            // variable.
            var index = ii;
            SetFragmentCount(ii);
            FragmentButtons[ii].onClick.AddListener(() =>
            {
                // Input is blocked while the animation plays; SelectFragment runs only from the
                // animation's end callback, and only when the button has a UIPlayable.
                MainViewCanvasGroup.interactable = false;
                SGPC.ClearLastSelect();
                SGPC.LockGamePadInputAndClearSelect();
                var animPlayer = FragmentButtons[index].GetComponent<UIPlayable>();
                if(animPlayer != null)
                {
                    animPlayer.Play("fl_ok", () =>
                    {
                        SelectFragment(index);
                    });
                }
            });

            if(ii == 0)
            {
                SGPC.BindDefaultButtonAndAutoSelect(FragmentButtons[ii]);
            }
        }

        // The gamepad left button opens the skill view, the same as OnSkillBtnClick.
        SGPC.Left_ButtonDownAction = () => CheckSkill();
    }

    /// <summary>
    /// The argument is a position in FragmentButtons, which ThrowDice maps to a color.
    /// </summary>
    public void SelectFragment(int resut)
    {
        FragmentContainer.SetActive(false);
        MessageContainer.SetActive(false);
        SGPC.UnlockGamePadInput();
        StartCoroutine(ThrowDice(resut));
    }

    void SetFragmentCount(int id)
    {
        var type  = (FragmentType)id;
        // The stored count is capped at 9999 and zero-padded to four digits: 37 becomes "0037" and
        // 12000 becomes "9999". The id is cast straight to FragmentType, so the button order must
        // match the enum order.
        var count = Mathf.Min(DRACoinManager.Instance.GetDataByEnum(type), 9999).ToString().PadLeft(4, '0');
        FragmentCountTextList[id].text = count;
    }

    public IEnumerator ThrowDice(int result)
    {
        SimpleGuideController.Instance.HideGuide();
        SGPC.LockGamePadInput();
        // Maps button index to color (0 Red, 1 Blue, 2 Green); any index above 2 is out of range.
        FragmentType[] type = { FragmentType.Red, FragmentType.Blue, FragmentType.Green };

        var diceResult = 1;
        var contorl    = new ThrowDiceContorl { MinNumber = 4, MaxNumber = 7, Power = 1 };
        var doWait     = true;
        SimpleGuideController.Instance.LockTargetPageOrModal(nameof(ThrowDiceModal));
        // The promise callback stores the result and clears doWait, and WaitUntil checks that flag
        // every frame, so the coroutine resumes only after the dice modal answers.
        Browser.ShowModal<int>($"{nameof(ThrowDiceModal)}?SpcialThrow=true&AbilityMasu=true", new ModalOption { Param = contorl}).Then(res =>
        {
            diceResult = res;
            doWait = false;
        });
        yield return new WaitUntil(() => doWait == false);
        SimpleGuideController.Instance.UnlockTargetPageOrModal(nameof(ThrowDiceModal));

        // A result of -1 returns the modal to its choice state, with its containers, input, guide
        // and interactivity restored, so the player can pick again.
        if(diceResult == -1)
        {
            SGPC.UnlockGamePadInput();
            FragmentContainer.SetActive(true);
            MessageContainer.SetActive(true);
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(AbilityMasuEventModal));
            MainViewCanvasGroup.interactable = true;
            yield break;
        }

        // For example, a roll of 6 with power 1 on the Red button sets FragmentRed to 6 and leaves
        // the other colors at their defaults.
        var count = diceResult * GetFragmentPower;
        var data  = new EventPropertyData();
        var kakera = "";
        switch(type[result])
        {
            case FragmentType.Red:
                data.FragmentRed = count;
                kakera           = nameof(CommonTextManager.Language.kakera_select_r);
                break;
            case FragmentType.Green:
                data.FragmentGreen = count;
                kakera             = nameof(CommonTextManager.Language.kakera_select_g);
                break;
            case FragmentType.Blue:
                data.FragmentBlue = count;
                kakera            = nameof(CommonTextManager.Language.kakera_select_b);
                break;
            
        }

        // The color name is looked up only when a case matched; otherwise the ${kakera}
        // placeholder is replaced with an empty string.
        if(kakera.Length > 0)
        {
            kakera = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, kakera);
        }

        var msg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, nameof(CommonTextManager.Language.msg_skill_result));
        msg = msg.Replace("${dice}", diceResult.ToString()).Replace("${kakera}", kakera).Replace("${count}", count.ToString());

        // The main view stays non-interactive until the state change and its message have
        // finished.
        yield return DRAUserData.Instance.CharacterStateChange(data,true, true, msg);
        MainViewCanvasGroup.interactable = true;

        PlayClose();
        SGPC.UnlockGamePadInput();
        // CloseButton becomes the default gamepad selection after a 0.5 second delay, once the
        // closing animation has started.
        SGPC.BindDefaultButtonAndAutoSelect(CloseButton, 0.5f);
    }

    public void OnSkillBtnClick()
    {
        CheckSkill();
    }
    
    void CheckSkill()
    {
        // The fragment buttons and main view are disabled while the skill modal is open. When it
        // returns, they are re-enabled and every count label is read again from DRACoinManager.
        FragmentButtons.ForEach(x => x.interactable = false);
        SGPC.LockGamePadInputAndClearSelect();
        MainViewCanvasGroup.interactable = false;
        Browser.ShowModal("CharacterSkillModal", null).Then(res =>
        {
            MainViewCanvasGroup.interactable = true;
            FragmentButtons.ForEach(x => x.interactable = true);
            for(var ii = 0; ii < FragmentButtons.Count; ii++)
            {
                var index = ii;
                SetFragmentCount(index);
            }
            SGPC.UnlockGamePadInput(0f);
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(AbilityMasuEventModal));
        });
    }
    

    public void PlayClose()
    {
        SGPC.LockGamePadInputAndClearSelect();
        SAplayer.PlayRandomAnimOnEnd();
    }
    
    public void DoClose()
    {
        // Closing through this path always reports -1 as the modal result.
        ModalResult = -1;
        Close();
    }
}
