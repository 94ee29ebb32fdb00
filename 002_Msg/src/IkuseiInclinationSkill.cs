/*
 * Decides, each time it is asked, whether the character's inclination skill fires, and plays the
 * matching event. CheckActiveProbability rolls against a base chance chosen by InclinationType
 * plus a bonus that grows after each miss and resets after a hit. Each of the three coroutines
 * locks input, waits for any open YesNoDialogueModal to close, shows an auto-closing message and
 * then makes the operations canvas interactable again. The Variety event grants cards before its
 * message, and the Intelligence event pays coins once its dialog resolves. The bonus and the last
 * two results are saved to and restored from JSON.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static DraIkuseiEnums;
using RSG;

public class IkuseiInclinationSkill
{
    /// <summary>
    /// Result of the check before the most recent one; CheckActiveProbability moves
    /// isActiveInclination into it.
    /// </summary>
    public bool lastActiveInclination;
    public bool isActiveInclination;
    /// <summary>
    /// Extra percentage points added to the base chance; they grow on each miss and reset to 0 on a
    /// hit.
    /// </summary>
    public int currentProbability;

    public IkuseiInclinationSkill()
    {
        isActiveInclination = false;
        currentProbability = 0;
    }

    /// <summary>
    /// Unity's int Random.Range(0, 101) returns 0 to 100, and the skill fires when the roll is
    /// below base plus bonus. Example: base 20 with bonus 10 fires on rolls 0 to 29, which is 30 of
    /// 101 outcomes. An inclination type outside the three cases keeps base 0. The debug flag
    /// forces one hit and is then cleared, but being asleep by trap overrides even a forced hit.
    /// The result is stored and returned.
    /// </summary>
    public bool CheckActiveProbability()
    {
        int baseProbability = 0;
        var inclinationType = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType;
        switch(inclinationType)
        {
            case InclinationType.Sports:
                baseProbability = GameMainParameter.Instance.InclinationType_Sports_Base_Probability;
                break;
            case InclinationType.Intelligence:
                baseProbability = GameMainParameter.Instance.InclinationType_Intelligence_Base_Probability;
                break;
            case InclinationType.Variety:
                baseProbability = GameMainParameter.Instance.InclinationType_Variety_Base_Probability;
                break;
        }

        var isActive = (Random.Range(0, 101) < baseProbability + currentProbability);
        if(GameDebugMenuListener.DebugHappenBaseSkill)
        {
            isActive = true;
            GameDebugMenuListener.DebugHappenBaseSkill = false;
        }

        //睡眠状態中は発動しません
        if(DRAGameMaster.Instance && DRAGameMaster.Instance.Player.isSleepByTrap)
        {
            isActive = false;
        }

        // A hit clears the bonus, and a miss adds the per-type increment. With a positive
        // increment, repeated misses raise the chance until base plus bonus exceeds 100, after
        // which every roll hits. A miss forced by sleep also adds the increment.
        if (isActive)
        {
            currentProbability = 0;
        }
        else
        {
            switch (inclinationType)
            {
                case InclinationType.Sports:
                    currentProbability += GameMainParameter.Instance.InclinationType_Sports_Increase_Probability;
                    break;
                case InclinationType.Intelligence:
                    currentProbability += GameMainParameter.Instance.InclinationType_Intelligence_Increase_Probability;
                    break;
                case InclinationType.Variety:
                    currentProbability += GameMainParameter.Instance.InclinationType_Variety_Increase_Probability;
                    break;
            }
        }
        // The old isActiveInclination must be copied into lastActiveInclination before it is
        // overwritten.
        lastActiveInclination = isActiveInclination;
        isActiveInclination = isActive;

        return isActive;
    }

    /// <summary>
    /// Shows the message only; this coroutine applies no reward.
    /// </summary>
    public IEnumerator SportsInclinationSkillEvent()
    {
        bool needWait = true;
        var param = new YesNoDialogueOption();
        param.yesNoWindowType = YesNoWindowType.Square;
        param.UesSizeMockup = YesNoSzieType.X1000_Y360;
        param.UseFullScreenButton = true;
        param.AutoCloseTime = 2;
        param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_shakariki");

        TalentPlanGame.Instance.SGPC.LockGamePadInput();
        TalentPlanGame.Instance.operationsCanvasGroup.interactable = false;
        // Waits for any other YesNoDialogueModal to close first, so this one is not opened on top
        // of it.
        yield return new WaitUntil(() => Browser.ExistModal("YesNoDialogueModal") == false);
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then(res =>
            {
                needWait = false;
            });
        // Input is restored only after both the promise callback has run and the modal is gone, so
        // the canvas does not become interactable while the dialog is still shown.
        yield return new WaitUntil(() => needWait == false && Browser.ExistModal("YesNoDialogueModal") == false);
        TalentPlanGame.Instance.operationsCanvasGroup.interactable = true;
        TalentPlanGame.Instance.ResetButton(1f);
    }

    public IEnumerator IntelligenceInclinationSkillEvent()
    {
        bool needWait = true;
        var param = new YesNoDialogueOption();
        param.yesNoWindowType = YesNoWindowType.Square;
        param.UesSizeMockup = YesNoSzieType.X1000_Y360;
        param.UseFullScreenButton = true;
        param.AutoCloseTime = 2;
        param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_tousi");

        TalentPlanGame.Instance.SGPC.LockGamePadInput();
        TalentPlanGame.Instance.operationsCanvasGroup.interactable = false;
        yield return new WaitUntil(() => Browser.ExistModal("YesNoDialogueModal") == false);
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then(res =>
            {
                // Adds 20% of the current Ikusei coin total, truncated: 1234 coins gain (int)246.8
                // = 246, and a total below 5 gains nothing. This runs in the callback, so the
                // coins arrive when the dialog resolves and the UI is refreshed right after.
                DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, (int)((float)DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei) * 0.2f), -1);
                TalentPlanGame.Instance.UpdateAllUi();
                needWait = false;
            });
        yield return new WaitUntil(() => needWait == false && Browser.ExistModal("YesNoDialogueModal") == false);
        TalentPlanGame.Instance.operationsCanvasGroup.interactable = true;
        TalentPlanGame.Instance.ResetButton(1f);
    }

    public IEnumerator VarietyInclinationSkillEvent()
    {
        bool needWait = true;
        // Cards are drawn from this list with replacement, so the same card can come more than
        // once. The list must not be empty, because Random.Range(0, 0) returns 0 and indexing an
        // empty list throws.
        var cardList = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListsByGetCardMethod(GetCardMethod.IKUSEI_INCLINATIONSKILL);
        var getText = "";
        for(int i = 0; i < GameMainParameter.Instance.InclinationType_Variety_GetCardAmount;i++)
        {
            var getCard = cardList[Random.Range(0, cardList.Count)].GetSimpleCard();
            getText += DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, getCard.m_ItemName) + "\n";
            // Cards go into the bag before the message is shown.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(getCard);
        }
        AudioSystem.PlaySe("V3_SE_156", false);

        // Drops the trailing newline so the joined card names end cleanly where ${card} is
        // replaced below.
        getText = getText.TrimEnd('\n');
        var param = new YesNoDialogueOption();
        param.yesNoWindowType = YesNoWindowType.Square;
        param.UesSizeMockup = YesNoSzieType.X1000_Y360;
        param.UseFullScreenButton = true;
        param.AutoCloseTime = 2;
        param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_lucky");
        param.Message = param.Message.Replace("${card}", getText);

        TalentPlanGame.Instance.SGPC.LockGamePadInput();
        TalentPlanGame.Instance.operationsCanvasGroup.interactable = false;
        yield return new WaitUntil(() => Browser.ExistModal("YesNoDialogueModal") == false);
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then(res =>
            {
                needWait = false;
            });
        yield return new WaitUntil(() => needWait == false && Browser.ExistModal("YesNoDialogueModal") == false);

        // Runs CheckCardbackpack after the dialog closes and before input is restored, because
        // cards were added above.
        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
        TalentPlanGame.Instance.operationsCanvasGroup.interactable = true;
        TalentPlanGame.Instance.ResetButton(1f);
    }

    public string CreateSaveData()
    {
        return new IkuseiInclinationSkillSavePack().ToJson(this);
    }

    /// <summary>
    /// An empty string leaves the current state unchanged, and a null string throws when Length is
    /// read.
    /// </summary>
    public void LoadData(string data)
    {
        if(data.Length <= 0)
        {
            return;
        }
        var pack = JsonUtility.FromJson<IkuseiInclinationSkillSavePack>(data);
        lastActiveInclination = pack.lastActiveInclination;
        isActiveInclination = pack.isActiveInclination;
        currentProbability = pack.currentProbability;
    }

    /// <summary>
    /// Mirrors the three saved fields so JsonUtility can write and read them.
    /// </summary>
    public class IkuseiInclinationSkillSavePack 
    {
        public bool lastActiveInclination;
        public bool isActiveInclination;
        public int currentProbability;

        public string ToJson(IkuseiInclinationSkill ikuseiInclinationSkill)
        {
            lastActiveInclination = ikuseiInclinationSkill.lastActiveInclination;
            isActiveInclination = ikuseiInclinationSkill.isActiveInclination;
            currentProbability = ikuseiInclinationSkill.currentProbability;
            return JsonUtility.ToJson(this);
        }
    }
}
