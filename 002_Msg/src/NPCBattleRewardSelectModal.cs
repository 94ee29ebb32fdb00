/*
 * Offers three rewards (a level-up, ability fragments and coins) as pooled buttons linked for
 * vertical gamepad navigation. Selecting one plays the close animation and runs that reward's
 * coroutine. Each coroutine opens a follow-up modal and waits until it is gone, after which this
 * modal closes. Level and money values scale with the double-effect flag and CoinAndExpPower.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using RewardData = DraVending.Reward;
using Random = UnityEngine.Random;

public class NPCBattleRewardSelectModal : Modal
{
    public PoolBehaviour CardItemObj;
    public List<Button> buttons = new List<Button>();

    public List<string> rewardList;

    private bool OnThrowCard;
    public SimpleAnimplayer SAplayer;
    public SimpleGamePadCatcher SGPC;

    public override void OnActivateWidget(ModalOption Option)
    {
        //如果Modal關閉依然回傳ModalResult==-1,表示玩家選擇放棄 (就是按下Back Button)
        ModalResult = -1;

        rewardList = new List<string>();
        rewardList.Add(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
            LanguageDataGroup.IkuseiAll,
            "level_up_choice"
        ));
        rewardList.Add(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
            LanguageDataGroup.IkuseiAll,
            "kakera"
        ));
        rewardList.Add(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
            LanguageDataGroup.IkuseiAll,
            "java_coin"
        ));
        // The index is copied into inx so that each listener keeps its own value. Indexes 0, 1 and
        // 2 match the cases in SelectReward.
        for (var i = 0; i < rewardList.Count; i++)
        {
            var btn = CardItemObj.LoadOrCreate();
            btn.SetActive(true);
            var inx = i;
            var b = btn.GetComponent<Button>();
            buttons.Add(b);
            b.onClick.AddListener(() =>
            {
                SelectReward(inx);
            });
            b.GetComponentInChildren<TextMeshProUGUI>().text = rewardList[i];

            if (i == 0) SGPC.BindDefaultButtonAndAutoSelect(b, 0.5f, false);
        }

        // A lone button gets navigation mode None and skips the linking.
        if (buttons.Count == 1)
        {
            var single = buttons[0].navigation;
            single.mode = Navigation.Mode.None;
            buttons[0].navigation = single;
            return;
        }

        // Each button links to the one before it: down from i-1 goes to i, and up from i goes back
        // to i-1. The ends do not wrap.
        for (var i = 0; i < buttons.Count; i++)
        {
            Navigation temp;
            if (i > 0)
            {
                var index = i - 1;
                temp = buttons[index].navigation;
                temp.selectOnDown = buttons[i];
                buttons[index].navigation = temp;

                temp = buttons[i].navigation;
                temp.selectOnUp = buttons[index];
                buttons[i].navigation = temp;
            }
        }
    }

    public void SelectReward(int id)
    {
        StartCoroutine(SelectRewardProcess());
        // The close animation starts first, then the chosen reward runs to completion, and only
        // then does the modal close. An id outside 0 to 2 closes directly.
        IEnumerator SelectRewardProcess()
        {
            PlayClose();
            switch (id)
            {
                case 0:
                {
                    yield return DoLevelUpReward();
                    break;
                }
                case 1:
                    yield return DoAbilityUpReward();
                    break;
                case 2:
                    yield return DoMoneyReward();
                    break;
            }

            DoClose();
        }
    }

    private IEnumerator DoLevelUpReward()
    {
        var IsDoubleReward = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        var oldProperty = new StatusChangeData();

        var masuList =
            DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(MasuType.Level_1,
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        // Example: a roll of 3 gives 3*5*2=30, or 60 when doubled. The next lines multiply that by
        // 100 to give 6000, and a power of 1.5 then gives 9000 after truncation.
        var exp = Random.Range(masuList.MinValue, masuList.MaxValue) * 5 * 2;
        exp = IsDoubleReward ? exp * 2 : exp;

        var oldExp = 100;
        oldExp *= exp;

        var emult =
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterKiboKakeraEffect.CoinAndExpPower;
        oldExp = (int)(oldExp * emult);

        // The cap is 99 unless the secret boss has been beaten.
        var maxLevel = DRAGameMaster.Instance.isBeatSecretBoss
            ? GameMainParameter.Instance.CharacterMaxLevel
            : 99;

        var nowLv = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv();
        var nowExp = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetExp();

        nowExp = nowExp + oldExp;
        var needExp = 100;
        var doLv = 0;
        // Each 100 exp is one level. With 50 exp stored plus 6000 added and no cap in the way,
        // doLv becomes 60 and 50 exp remains. Reaching the cap stops the loop and sets the
        // leftover exp to 100.
        while (nowExp >= needExp)
        {
            if (nowLv + doLv >= maxLevel)
            {
                nowExp = 100;
                break;
            }

            doLv++;
            nowExp -= needExp;
        }

        oldProperty.Message =
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.IkuseiAll, "msg_battle_grow");
        // A character already at the cap gets no growth, only a one-time hint below.
        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() < maxLevel)
        {
            // At the cap, ${level} shows the levels actually gained (cap minus the current level)
            // rather than doLv.
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() + doLv >=
                maxLevel)
                //レベルアップしてレベルMAXになったら
                oldProperty.Message =
                    oldProperty.Message.Replace("${level}",
                        (maxLevel - MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv())
                        .ToString());
            else
                //レベルアップしてもレベルMAXじゃなかったら
                oldProperty.Message = oldProperty.Message.Replace("${level}", doLv.ToString());

            // The target level indexes the growth table for the character's grow type.
            var levelCap = Mathf.Min(
                MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() + doLv,
                maxLevel);

            var baseProp = new CharacterPropertyBase.CharacterBaseProperty();
            baseProp.Set(DataConvertBase<CharacterDataManager>.Instance
                .GetGrowthTableByGrowType(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType)[
                    levelCap]);
            Debug.Log(baseProp.ToJSON());
            // The new stats start from the growth table row. Every bonus except equipment and base
            // is added, then the level-up boost once per gained level, and the result is clamped
            // to the wakuwaku maximum.
            oldProperty.NewProperty.Set(baseProp, true);

            oldProperty.NewProperty.Add(
                MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithoutEquipmentAndBaseProperty(),
                false);

            for (var i = 0; i < doLv; i++)
                oldProperty.NewProperty.Add(
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty,
                    false);

            oldProperty.NewProperty.CheckLimit(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect
                .MaxProperty);

            SGPC.LockGamePadInput();
            Browser.ShowModal("CharacterStatusChangeModal",
                new ModalOption {Param = oldProperty});
            // The live property is rebuilt from the growth row, HP is reset, and the leftover exp
            // is added back.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
            // One event log entry is written per gained level, and only when the boost has a
            // non-zero value.
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty.CheckIsNotAllZero())
                for (var i = 0; i < doLv; i++)
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog.AddEvent(
                        new IkuseiEventData.EventLog(MonoSingleton<DRAUserData>.Instance.IkuseiData
                            .CharacterIkuseiPresent.LevelUpBoostProperty));
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.Set(baseProp);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();

            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.AddExp(nowExp);

            // The exp bar is zeroed before the full UI refresh.
            TalentPlanGame.Instance.characterInfo.Exp.fillAmount = 0;
            TalentPlanGame.Instance.UpdateAllUi();

            // The coroutine does not finish until the status change modal is gone, so DoClose
            // waits for it.
            yield return new WaitUntil(() => !Browser.ExistModal("CharacterStatusChangeModal"));
        }
        else
        {
            // The hint key is "{maxLevel}_NPC", so the dialogue appears once per cap value and
            // later picks at the cap end silently.
            if (DRAGameMaster.Instance.levelMaxHint.Contains(string.Format("{0}_NPC", maxLevel))) yield break;
            DRAGameMaster.Instance.levelMaxHint.Add(string.Format("{0}_NPC", maxLevel));

            var option = new YesNoDialogueOption();

            option.yesNoWindowType = YesNoWindowType.Rectangle;
            option.UseFullScreenButton = true;

            //MISSION達成後、イベント最初のレベル上がりクリア不可の場合
            option.AutoCloseTime = 2.0f;
            option.Message =
                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                    LanguageDataGroup.IkuseiAll, "msg_grow1_stop_max");

            // Only the second line of the text is kept, or failing that the second sentence with
            // its "。" restored. For example, "A\nB" becomes "B".
            if (option.Message.Contains("\n"))
                option.Message = option.Message.Split('\n')[1];
            else if (option.Message.Contains("。")) option.Message = option.Message.Split('。')[1] + "。";

            Browser.ShowModal<bool>("YesNoDialogueModal",
                new ModalOption
                {
                    Param = option
                });
            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
        }
    }

    private IEnumerator DoAbilityUpReward()
    {
        var IsDoubleReward = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        var masuList =
            DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(MasuType.Ability,
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity());
        // Example: a magnification of 1.3 doubles to 2.6, times 5 is 13, and that is passed as
        // FragmentPower=13.
        var fragmentValue = IsDoubleReward
            ? masuList.FragmentMagnification * 2
            : masuList.FragmentMagnification;
        fragmentValue *= 5;
        fragmentValue = Mathf.Round(fragmentValue);

        SGPC.LockGamePadInput();
        // The ability modal takes its settings from the query string in the modal name.
        Browser.ShowModal<int>("AbilityMasuEventModal?IsChallenge=true&FragmentPower=" + (int)fragmentValue);

        yield return new WaitUntil(() => !Browser.ExistModal("AbilityMasuEventModal"));
    }

    private IEnumerator DoMoneyReward()
    {
        var IsDoubleReward = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        // Coins are added before the dialogue opens. Doubling happens after CalculateMoneyReward,
        // so 1500 becomes 3000.
        var addect_money = CalculateMoneyReward();
        if (IsDoubleReward)
            addect_money *= 2;
        DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, addect_money);
        DRAGameMaster.Instance.Player.AnimationManager.DoHappy();

        {
            var option = new YesNoDialogueOption();

            option.yesNoWindowType = YesNoWindowType.Rectangle;
            option.UseFullScreenButton = true;
            option.Message =
                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                    LanguageDataGroup.IkuseiAll, "msg_javacoin");
            option.Message = option.Message.Replace("${coin}", addect_money.ToString());

            SGPC.LockGamePadInput();
            // The Then callback returns the player to idle and refreshes the UI once the dialogue
            // resolves.
            Browser.ShowModal<bool>("YesNoDialogueModal",
                new ModalOption
                {
                    Param = option
                }).Then(res =>
                {
                    DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
                    TalentPlanGame.Instance.UpdateAllUi();
                });
        }

        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
    }

    /// <summary>
    /// doTime starts at 1 and grows by one for each of 1, 3, 5, 7 and 9 that MissionProgress
    /// exceeds. With progress 4 it stops at 5, giving 3, so 1500 times CoinAndExpPower. The most it
    /// can reach is 6, which is 3000.
    /// </summary>
    private int CalculateMoneyReward()
    {
        var addValue = 500;

        var doTime = 1;
        for (var i = 1; i <= 9; i += 2)
        {
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.MissionProgress <= i)
                break;
            doTime++;
        }

        return (int)(addValue * doTime *
                     MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterKiboKakeraEffect.CoinAndExpPower);
    }

    public void PlayClose()
    {
        // While OnThrowCard is true this does nothing. Otherwise it locks input, clears the
        // selection and plays a random end animation.
        if (OnThrowCard) return;
        SGPC.LockGamePadInputAndClearSelect(true);
        SAplayer.PlayRandomAnimOnEnd();
    }

    public void DoClose()
    {
        Close();
    }
}
