/*
 * Displays one row of the battle skill list, showing a skill's name, level and MP cost, a
 * selection mark, and a detail button. SetData fills the row from a SkillNamePack and looks up the
 * full skill data by id. UseSkill checks the revive and cost rules, then hides the skill panel and
 * hands the skill to BattleSystem for the player's turn.
 */
using System;
using static DraCharacterSkill;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using Cysharp.Text;

public class BattleCharacterSkillInfo : MonoBehaviour
{
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Lv;
    public TextMeshProUGUI MpCost;
    public GameObject      OnSelectMark;
    public Button          Self;
    public Button          DetialBtn;

    public string SkillDescription;
    public Action ShowSkillDescriptionAction;
    
    public CharacterSkillBase Data;


    public void SetData(SkillNamePack data,Action newAction)
    {
        Data = SkillDataManager.Instance.GetSkillBySkillId(data.m_SkillID);
        gameObject.SetActive(true);
        Name.text        = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, data.m_skillName);
        Lv.text          = $"Lv {data.GetSkillLevel()}";
        MpCost.text      = Data.m_MpCost.ToString();
        SkillDescription = data.m_skillDescription;

        ShowSkillDescriptionAction = newAction;
        // Rows are filled again by later SetData calls, so old listeners are removed to stop
        // earlier callbacks from stacking.
        DetialBtn.onClick.RemoveAllListeners();
        DetialBtn.onClick.AddListener(() =>
        {
            // One click runs the callback, then ShowSkillDescription, which shows the selection
            // mark and runs the callback a second time.
            ShowSkillDescriptionAction();
            ShowSkillDescription();
        });
    }

    public void DoClose()
    {
        UnSelect();
        gameObject.SetActive(false);
    }

    public void UseSkill()
    {
        var ActionData = BattleSystem.Instance.CurrentActionData;
        // Revive skills are refused with an error sound when the acting character's side has no
        // dead ally.
        if (!BattleSystem.Instance.CheckHasDeadAllie(BattleSystem.Instance.CurrentActionData.CharacterSlot) &&
            Data.m_BehaviorType == DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_REVIVE)
        {
            AudioSystem.PlaySe(RangeSe.V3_SE_000);
            return;
        }
        
        // When isKakusei is set, the cost check is skipped. Otherwise current CP must be at least
        // m_MpCost; for example, CP 10 against a cost of 12 is refused.
        if (ActionData.ActionMessage.currentCharacterProperty.isKakusei ||
            ActionData.ActionMessage.currentCharacterProperty.GetBP().GetCp() >= Data.m_MpCost)
        {
            AudioSystem.PlaySe(RangeSe.DRA_SE_141);
            
            // The skill list, back button and description are hidden and the skill button
            // re-enabled before the skill is handed to BattleSystem.
            BattleSystem.Instance.battleModal.SkillGroup.SetActive(false);
            BattleSystem.Instance.battleModal.BackToLastBtn.gameObject.SetActive(false);
            BattleSystem.Instance.battleModal.SkillBtn.interactable = true;
            BattleSystem.Instance.battleModal.SkillDescriptionContainer.SetActive(false);
            
            BattleSystem.Instance.SetSelectedSkill(Data, TurnSet.PLAYER);
           
        }
        else
        {
            AudioSystem.PlaySe(RangeSe.V3_SE_000);
        }
    }

    public void OnSelect()
    {
        OnSelectMark.SetActive(true);
    }

    public void UnSelect()
    {
        OnSelectMark.SetActive(false);
    }

    /// <summary>
    /// Outside touch mode the animation starts on selection; in touch mode it starts on click
    /// instead, so each input mode triggers it from one event.
    /// </summary>
    public void OnSelect(UIPlayable uiPlayable)
    {
        if (!GameSetting.IsTouchMode)
        {
            SetSelectAnimation(uiPlayable);
        }
    }

    public void OnClick(UIPlayable uiPlayable)
    {
        if (GameSetting.IsTouchMode)
        {
            SetSelectAnimation(uiPlayable);
        }
    }
    public void SetSelectAnimation(UIPlayable uiPlayable)
    {
        AudioSystem.PlaySe(RangeSe.DRA_SE_140);
        
        // Marks this row's playable as the current selection in the skill animation manager.
        BattleSystem.Instance.battleModal.SkillDialogueAnimationManager.SetCurrentSelectingUiPlayable(uiPlayable);
    }
    public void ShowSkillDescription()
    {
        OnSelect();
        ShowSkillDescriptionAction();
    }
}
