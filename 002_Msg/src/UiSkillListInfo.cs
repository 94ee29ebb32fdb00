/*
 * One skill row in the skill-learning screen: it shows the learned level as a row of bars and lets
 * the player preview extra levels one at a time. The shared cost tally lives in the
 * CharacterSkillModal the row belongs to. Init takes the per-level data and the starting level.
 * AddLevel and DownLevel step the preview up and down, and each change goes through
 * SetBaseInfoByLv, which charges the manager for a level entry once and redraws the name, MP and
 * next-level costs. DoRemove drops the whole preview and refunds the manager. Rows share state
 * through the manager's PreviewLeranList and PreviewSkillList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using CharacterSkillBase = DraCharacterSkill.CharacterSkillBase;

public class UiSkillListInfo : MonoBehaviour
{
    /// <summary>
    /// Running red, blue and green fragment totals; Remove subtracts exactly what Add added for the
    /// same entry.
    /// </summary>
    public class fragmentCost
    {
        public int RedCost;
        public int BlueCost;
        public int GreenCost;

        public void Add(CharacterSkillBase data)
        {
            RedCost += data.m_FragmentRed;
            BlueCost += data.m_FragmentBlue;
            GreenCost += data.m_FragmentGreen;
        }

        public void Remove(CharacterSkillBase data)
        {
            RedCost -= data.m_FragmentRed;
            BlueCost -= data.m_FragmentBlue;
            GreenCost -= data.m_FragmentGreen;
        }
    }

    /// <summary>
    /// Bar images for the row: learned levels first, then one preview bar appended per previewed
    /// level.
    /// </summary>
    public List<Image> Process = new List<Image>();
    public RectTransform Viewport;

    public Button self;

    /// <summary>
    /// Learned level; stays -1 until Init or SetStartLv sets it.
    /// </summary>
    public int CurrentLevel = -1;
    public fragmentCost CurrentCost = new fragmentCost();

    /// <summary>
    /// Per-level skill data indexed by level; indices reached go up to 10, so entries for levels 0
    /// to 10 are expected.
    /// </summary>
    public List<CharacterSkillBase> AllLvData = new List<CharacterSkillBase>();
    public TextMeshProUGUI SkillName;
    public Color OnLimitColor;
    public Color LearnedColor;
    public Color PreViewColor;

    /// <summary>
    /// Number of levels previewed above CurrentLevel; CurrentLevel plus this is the level shown.
    /// </summary>
    public int PreviwLevelCount;

    public TextMeshProUGUI MpCost;
    public TextMeshProUGUI FragmentRedCost;
    public TextMeshProUGUI FragmentBlueCost;
    public TextMeshProUGUI FragmentGreenCost;

    public PoolBehaviour SkillLvPoolObject;
    public GameObject LvProgressContenter;

    public UIPlayable UIPlayable;

    public RectTransform ArrowLeft;
    public RectTransform ArrowRight;

    public Vector2 TouchArrowSize;

    public float TouchModeFontSize;

    private CharacterSkillBase currentData;
    private CharacterSkillModal skillUiManager;

    /// <summary>
    /// Must run before the other members, since it stores the manager and level data they all read.
    /// startLv is the learned level; e.g. startLv 3 displays entry 3 and draws three bars through
    /// UpdateLv.
    /// </summary>
    public void Init(CharacterSkillModal manager, List<CharacterSkillBase> AllLevelData, int startLv = 0)
    {
        SettingTouchModeUI();

        ResetProcess();
        ResetBaseColor();
        PreviwLevelCount = 0;

        skillUiManager = manager;

        AllLvData = AllLevelData;

        CurrentLevel = startLv;

        // Level 10 is the top, so there is no next entry; e.g. startLv 10 skips this.
        if (CurrentLevel + 1 <= 10)
        {
            CurrentCost.Add(AllLvData[CurrentLevel + 1]);
        }

        SetBaseInfo(AllLvData[startLv]);
        UpdateLv();
    }

    /// <summary>
    /// In touch mode, enlarges both arrows and caps the skill name font at TouchModeFontSize;
    /// otherwise the prefab sizes stay.
    /// </summary>
    private void SettingTouchModeUI()
    {
        if (GameSetting.IsTouchMode)
        {
            ArrowLeft.sizeDelta = TouchArrowSize;
            ArrowRight.sizeDelta = TouchArrowSize;

            SkillName.fontSizeMax = TouchModeFontSize;
        }
    }

    public void ResetProcess()
    {
        CurrentCost = new fragmentCost();

        foreach (var l in Process)
        {
            Destroy(l.gameObject);
        }
        Process.Clear();
    }

    /// <summary>
    /// Re-applies a learned level without clearing the preview count; DoRemove zeroes that count
    /// first.
    /// </summary>
    public void SetStartLv(int startLv)
    {
        CurrentLevel = startLv;

        if (CurrentLevel <= 9)
        {
            CurrentCost.Add(AllLvData[startLv]);
        }

        SetBaseInfo(AllLvData[startLv]);

        UpdateLv();
    }

    /// <summary>
    /// Calls AddLevel(true) level - CurrentLevel times, skipping the fragment check; e.g.
    /// CurrentLevel 2 and level 5 add three levels, and a level at or below CurrentLevel adds none.
    /// </summary>
    public void SetPreviewLevel(int level)
    {
        Debug.Log( currentData.m_skillName + " New Level = " + level );

        for( int i = 0; i < (level- CurrentLevel ); i++ )
        {
            AddLevel(true);
        }
    }

    private void ShowNextLvKakeraCost()
    {
        int indexOfcurrentData = AllLvData.IndexOf(currentData);

        // The last entry has no next level, so dashes are shown instead of costs.
        if (indexOfcurrentData == AllLvData.Count() - 1)
        {
            FragmentRedCost.text = "-";
            FragmentBlueCost.text = "-";
            FragmentGreenCost.text = "-";

            return;
        }

        int indexOfNextData = indexOfcurrentData + 1;

        CharacterSkillBase nextLvData = AllLvData[indexOfNextData];

        FragmentRedCost.text = nextLvData.m_FragmentRed.ToString();
        FragmentBlueCost.text = nextLvData.m_FragmentBlue.ToString();
        FragmentGreenCost.text = nextLvData.m_FragmentGreen.ToString();
    }

    private void SetBaseInfo(CharacterSkillBase data)
    {
        // currentData must be set first, because ShowNextLvKakeraCost looks it up in AllLvData.
        currentData = data;
        SkillName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, data.m_skillName);

        // A zero MP cost is shown as a dash.
        MpCost.text = data.m_MpCost == 0 ? "-" : data.m_MpCost.ToString();

        ShowNextLvKakeraCost();
   }

    private void SetBaseInfoByLv(int oriLv, int offsetLv)
    {
        // Clamped to levels 0-10; e.g. oriLv 9 and offset 3 give 10.
        int newLv = Mathf.Clamp(oriLv + offsetLv, 0, 10);
        Debug.Log(newLv);

        // Charges the manager for a level entry only the first time it is previewed. The Contains
        // check stops a second charge when DownLevel lands on an already-charged level, and an
        // offset of 0 (back at the learned level) charges nothing.
        if (!skillUiManager.PreviewLeranList.Contains(AllLvData[newLv]) && newLv > 0 && offsetLv != 0)
        {
            skillUiManager.DoAddFragmentCost(AllLvData[newLv]);
            skillUiManager.PreviewLeranList.Add(AllLvData[newLv]);
            skillUiManager.CheckLearnBtnEnable();
        }

        skillUiManager.CheckIsOnLearnLimit();

        SetBaseInfo(AllLvData[newLv]);
    }

    public void AddLevel()
    {
        // Button entry point: marks this row selected, then runs the checked path. A call with no
        // arguments binds here, not to the bool overload.
        skillUiManager.CurrentSelectSkill = this;
        AddLevel(false);
    }

    public void AddLevel(bool skipSelect = false)
    {
        // Ignored while a yes/no dialogue is open, so the max-level notice is never stacked.
        if (Browser.ExistModal("YesNoDialogueModal"))
        {
            return;
        }

        if (skillUiManager.OverLearned)
        {
            skillUiManager.CheckIsOnLearnLimit();
            return;
        }

        // The shown level is already 10; e.g. CurrentLevel 8 with 2 previewed. Input and raycasts
        // stay blocked until the notice is dismissed, then come back, with gamepad input after a
        // 0.15 s delay.
        if (CurrentLevel + PreviwLevelCount > 9)
        {
            skillUiManager.SGPC.LockGamePadInput();

            YesNoDialogueOption YesNoOption = new YesNoDialogueOption
            {
                UesSizeMockup = YesNoSzieType.X800_Y360,
                OnlyYes = true,
                Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "already_lv_max")
            };
            skillUiManager.ContainerCanvasGroup.blocksRaycasts = false;
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = YesNoOption }).Then(delegate (bool res)
            {
                skillUiManager.SGPC.UnlockGamePadInput(0.15f);
                skillUiManager.ShowGuide();
                skillUiManager.ContainerCanvasGroup.blocksRaycasts = true;
            });
            return;
        }

        if(!skipSelect)
        {
            // Asks the manager about the next level's entry before committing; if it refuses,
            // nothing changes.
            int newLv = Mathf.Clamp(CurrentLevel + PreviwLevelCount + 1, 0, 10);

            if (!skillUiManager.PreViewFragmentCost(AllLvData[newLv]))
            {
                skillUiManager.ShowNotenoughFragment();
                return;
            }

            AudioSystem.Common_SelectSe();
        }

        // The count is raised before the cost lookup, so the entry used below is the newly
        // previewed level; e.g. CurrentLevel 3 going from 1 to 2 previewed adds entry 5.
        PreviwLevelCount++;

        // Registers the row once, however many levels it previews.
        if (!skillUiManager.PreviewSkillList.Contains(this))
        {
            skillUiManager.PreviewSkillList.Add(this);
        }
        var currentLevelBar = SkillLvPoolObject.LoadOrCreate(LvProgressContenter);
        currentLevelBar.SetActive(true);
        Process.Add(currentLevelBar.GetComponent<Image>());
        Process.Last().color = PreViewColor;

        CurrentCost.Add(AllLvData[CurrentLevel + PreviwLevelCount]);

        SetBaseInfoByLv(CurrentLevel, PreviwLevelCount);
    }

    public void UpdateLv()
    {
        // Rebuilds from scratch: clears all bars and the cost tally, then draws one bar per
        // learned level, so preview bars are dropped.
        ResetProcess();
        for( int i = 0; i < CurrentLevel; i++ )
        {
            var currentLevelBar = SkillLvPoolObject.LoadOrCreate(LvProgressContenter);
            currentLevelBar.SetActive(true);
            Process.Add(currentLevelBar.GetComponent<Image>());
        }
    }

    public void DoRemove()
    {
        // Cancels every previewed level of this skill at once.
        CurrentCost = new fragmentCost();
        PreviwLevelCount = 0;
        SetStartLv(CurrentLevel);

        if (skillUiManager.PreviewSkillList.Contains(this))
        {
            skillUiManager.PreviewSkillList.Remove(this);
        }
        // currentData is now the learned level after SetStartLv, so the group id still matches the
        // previewed entries.
        foreach (CharacterSkillBase item in skillUiManager.PreviewLeranList)
        {
            if (item.GroupId == currentData.GroupId)
            {
                skillUiManager.DoRemoveFragmentCost(item);
            }
        }

        // Refunds happen in the loop above and removal happens here afterwards, because removing
        // from a List while a foreach runs over it throws.
        skillUiManager.PreviewLeranList.RemoveAll(item => item.GroupId == currentData.GroupId);

        skillUiManager.CheckLearnBtnEnable();
        UpdateLv();
    }

    public void DownLevel()
    {
        // With nothing previewed, there is nothing to step back.
        if(PreviwLevelCount - 1 < 0)
        {
            return;
        }

        skillUiManager.CurrentSelectSkill = this;

        // The top previewed entry is undone on the local tally, on the manager's cost and in the
        // preview list; e.g. CurrentLevel 3 with 2 previewed undoes entry 5.
        CurrentCost.Remove(AllLvData[CurrentLevel + PreviwLevelCount]);
        skillUiManager.DoRemoveFragmentCost(AllLvData[CurrentLevel + PreviwLevelCount]);

        skillUiManager.PreviewLeranList.Remove(AllLvData[CurrentLevel + PreviwLevelCount]);

        skillUiManager.CheckLearnBtnEnable();

        // Removes the bar added last, which is the top preview bar.
        if (Process.Count > 0)
        {
            var lastLevelBar = Process.Last();
            Process.Remove(lastLevelBar);
            Destroy(lastLevelBar.gameObject);
        }
        AudioSystem.Common_SelectSe();

        PreviwLevelCount--;


        // Shows the new top level; its entry is already in PreviewLeranList, so it is not charged
        // again.
        SetBaseInfoByLv(CurrentLevel, PreviwLevelCount);

        // Back at the learned level: clears leftover entries of this group and restores focus
        // outside touch mode. OverLearned is lifted once the manager's over-learn count is within
        // MaxLimit.
        if (PreviwLevelCount == 0)
        {
            skillUiManager.PreviewLeranList.RemoveAll(item => item.GroupId == currentData.GroupId);
            skillUiManager.CheckLearnBtnEnable();

            if (!GameSetting.IsTouchMode)
            {
                SetSelected();
            }

            if( skillUiManager.CheckIsOverLearn().Count <= skillUiManager.MaxLimit )
            {
                skillUiManager.OverLearned = false;
            }
        }
    }

    public void SetSelected()
    {
        // Only a change of selection plays fl_wait and the description fade; this runs before
        // CurrentSelectSkill is reassigned, so fl_wait targets the previous row.
        if (skillUiManager.CurrentSelectSkill != this)
        {
            if (GameSetting.IsTouchMode)
            {
                skillUiManager.CurrentSelectSkill?.UIPlayable.Play("fl_wait");
            }
            skillUiManager.PlaySkillDescriptionFadeIn();
        }
        skillUiManager.CurrentSelectSkill = this;

        skillUiManager.SkillDescriptionText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillInfo, currentData.m_skillDescription);
        // After the reassignment, fl_wait_on plays on this row.
        if(GameSetting.IsTouchMode)
        {
            AudioSystem.Common_SelectSe();
            skillUiManager.CurrentSelectSkill?.UIPlayable.Play("fl_wait_on");
        }
    }

    public void OnSelect()
    {
        // Selection events drive the description only outside touch mode.
        if(GameSetting.IsTouchMode)
        {
            return;
        }
        SetSelected();
    }

    public float GetMoveY()
    {
        // anchoredPosition.y grows more negative further down. When the row's top lies more than
        // half the viewport height below, an offset is returned; e.g. viewport 400, y -300, row
        // height 80: 300 > 200, so the result is |200 - 300 + 80| = 20. Otherwise the result is 0.
        if(-self.rectTransform().anchoredPosition.y > (Viewport.rect.height * 0.5f))
        {
            return Math.Abs((Viewport.rect.height * 0.5f) + self.rectTransform().anchoredPosition.y + self.rectTransform().rect.height);
        }
        return 0;
    }

    public void SetBaseOnLimited()
    {
    }

    public void ResetBaseColor()
    {
    }
}
