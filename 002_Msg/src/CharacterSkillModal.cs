/*
 * Runs a modal where the player previews skill level-ups, pays for them in three fragment
 * currencies and saves them to user data. Each tab press rebuilds a shared pool of skill list
 * items, either from one skill pack (tabs 0–3) or from the already learned skills. Items feed
 * chosen levels back through PreviewLeranList and the Do*FragmentCost methods, which keep running
 * red/blue/green totals that the fragment labels show. Saving checks the distinct-group limit,
 * affordability and a confirmation dialogue, then charges the totals and rebuilds the tab.
 * isNeedWaiting and the gamepad lock keep input out while a rebuild or dialogue is in progress.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using RSG;
using UnityEngine.Events;
using DG.Tweening;
using TMPro;

using static DraCharacterSkill;
using static DraIkuseiEnums;

public class CharacterSkillModal : Modal
{
    /// <summary>
    /// Starts at -1 so the first ChangeTab(0) from init passes the same-index guard.
    /// </summary>
    private int lastTabIndex = -1;

    //ボタン
    public bool FreeToLearn = false;
    /// <summary>
    /// Source of pooled skill list items; new items are requested only when CurrentSkillList has no
    /// slot for the current index.
    /// </summary>
    public PoolBehaviour SkillPoolObject;

    /// <summary>
    /// Buttons shown by the current skill-pack tab, in display order; used only to chain up/down
    /// navigation and reset on every tab change.
    /// </summary>
    public List<UiSkillListInfo> CurrentSkillButtonList = new List<UiSkillListInfo>();
    /// <summary>
    /// Every pooled item ever created, active or not; it only grows, and a tab change deactivates
    /// and resets each entry before the tab reuses them.
    /// </summary>
    public List<UiSkillListInfo> CurrentSkillList = new List<UiSkillListInfo>();
    /// <summary>
    /// Pending, unsaved skill levels; a group can appear several times, and only its highest level
    /// counts for preview, limit and save.
    /// </summary>
    public List<CharacterSkillBase> PreviewLeranList = new List<CharacterSkillBase>();
    public List<UiSkillListInfo> PreviewSkillList = new List<UiSkillListInfo>();

    //タブ
    public Button[] AllTabs;
    public CanvasGroup[] AllFrontTabs;

    //テキスト上のバナー
    public Sprite[] OnTopBannerColor;
    public Image TopBanner;

    private Button lastSelectButton = null;

    //刺青の上の文字
    public RectTransform SkillContainer;
    public RectTransform MainContainer;
    //スクロールレクト
    public ScrollRect ListScrollRect;
    //刺青の説明を上書きするTextMeshPro
    public TextMeshProUGUI SkillDescriptionText;
    public UiSkillListInfo CurrentSelectSkill = null;

    //カケラの文字
    public TextMeshProUGUI RedFragmentText;
    public TextMeshProUGUI BlueFragmentText;
    public TextMeshProUGUI GreenFragmentText;
    public Color DefaultTextColor = Color.white;
    public Color OnCostTextColor = Color.red;
    //費用
    public int RedCost = 0;
    public int BlueCost = 0;
    public int GreenCost = 0;
    public bool OverLearned = false;
    /// <summary>
    /// Set while a tab is being rebuilt or a dialogue is pending; the gamepad confirm, learn and
    /// cancel actions, DoBack and PlayClose return early while it is true.
    /// </summary>
    public bool isNeedWaiting = false;

    /// <summary>
    /// Skips the tab-switch sound on the first tab build when the modal opens; every later
    /// UpdateTabData plays it.
    /// </summary>
    public bool firstSkil = true;

    public SimpleAnimplayer SAplayer;
    //容量
    public int MaxLimit { get { return maxLimit; } }
    /// <summary>
    /// Maximum number of distinct skill groups (learned plus previewed), set on activation from the
    /// character's card rarity.
    /// </summary>
    protected int maxLimit;

    //キャラ変更事のタブの選択を残すための
    private int currentSelectIndex = 0;

    public SimpleGamePadCatcher SGPC;
    public SimplePlatformSubUiController SPSC;

    public Button LearnSkillBtn;
    public Color LearnSkillBtnDisableColor;

    private Sequence skillDescriptionSequence;
    public CanvasGroup ContainerCanvasGroup;

    public override void OnActivateWidget(ModalOption Option)
    {
        base.OnActivateWidget(Option);

        SettingMainContainerSize();
        CheckLearnBtnEnable();
        skillDescriptionSequence = DOTween.Sequence();
        ModalResult = false;
        // The rarity enum's integer value indexes the per-rarity limit table, so the table must
        // have an entry for every rarity value.
        maxLimit = GameMainParameter.Instance.CharacterLearnSkillLimitByRarity[(int)MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.CardRarity];

        //画面を開いたときの刺青ポイント数を更新
        UpdateFragmentUi();

        // init registers the tab listeners and builds tab 0; it runs after the fragment labels and
        // the limit are set, because the build reads both.
        init();

        GamePadInit();
    }
    private void SettingMainContainerSize()
    {
        if (GameSetting.IsTouchMode)
        {
            float sizeY = 745f;
            MainContainer.SetSizeY(sizeY);
        }
    }
    public void GamePadInit()
    {
        // Right shoulder moves to the next tab and wraps from the last tab to 0; for example, with
        // 5 tabs, index 4 becomes 0.
        SGPC.RS_ButtonAction = () =>
        {
            if (lastSelectButton)
            {
                // Hides the front overlay of the tab being left before switching.
                AllFrontTabs[lastTabIndex].alpha = 0;
            }
            var index = lastTabIndex + 1;
            if(index >= AllTabs.Length)
            {
                index = 0;
            }
            this.ChangeTab(index);
        };

        SGPC.LS_ButtonAction = () =>
        {
            if (lastSelectButton)
            {
                AllFrontTabs[lastTabIndex].alpha = 0;
            }
            // Left shoulder moves to the previous tab and wraps from 0 to the last tab.
            var index = lastTabIndex - 1;
            if (index < 0)
            {
                index = AllTabs.Length - 1;
            }
            ChangeTab(index);
        };

        // Confirm and left both start the save flow, unless a rebuild or dialogue is still
        // pending.
        SGPC.Enter_ButtonDownAction = () =>
        {
            if (isNeedWaiting)
                return;

            AudioSystem.Common_DecideSe();
            LearnSkill();
        };
        SGPC.Left_ButtonDownAction = () =>
        {
            if (isNeedWaiting)
                return;
            AudioSystem.Common_DecideSe();
            LearnSkill();
        };
        SGPC.Cancel_ButtonDownAction = () =>
        {
            if (isNeedWaiting)
                return;
            AudioSystem.PlaySe("V3_SE_004", false);
            DoBack();
        };
        // Horizontal stick changes the selected skill's preview level once x passes ±0.5; smaller
        // tilts are ignored.
        SGPC.Axis_ButtonAction = (Axis) =>
        {
            //ポップアップが出ているときは動かなくする
            if (Browser.ExistModal("YesNoDialogueModal"))
                return;

            if (Axis.x > 0.5f)
            {
                if(CurrentSelectSkill != null)
                {
                    CurrentSelectSkill.AddLevel();
                }
            }
            else if(Axis.x < -0.5f)
            {
                if (CurrentSelectSkill != null)
                {
                    CurrentSelectSkill.DownLevel();
                }
            }
        };
    }
    public void init()
    {
        for (int i = 0; i < AllTabs.Length; i++)
        {
            // Copies the loop index so each listener keeps its own tab number instead of the final
            // value of i.
            int id = i;
            AllTabs[i].onClick.AddListener(new UnityAction(() => ChangeTab(id)));
        }
        ChangeTab(0);
    }
    public void ChangeTab(int index)
    {
        // Selecting the tab already shown does nothing; doSaveSkill calls UpdateTabData directly
        // to rebuild the same tab.
        if (lastTabIndex == index)
        {
            return;
        }

        UpdateTabData(index);
    }
    private void UpdateTabData(int index)
    {
        // Blocks confirm, cancel and close input until the rebuild below finishes at the end of
        // this method.
        isNeedWaiting = true;
        if (!firstSkil)
        {
            AudioSystem.Common_TabMenuSwithcSe();
        }
        firstSkil = false;
        if (lastSelectButton)
        {
            AllFrontTabs[lastTabIndex].alpha = 0;
        }

        lastTabIndex = index;

        //選択しているタブのテキストの色を設定
        TopBanner.sprite = OnTopBannerColor[lastTabIndex];

        lastSelectButton = AllTabs[lastTabIndex];
        AllFrontTabs[lastTabIndex].alpha = 1;

        // The selection and description are cleared because the items they refer to are about to
        // be reset.
        CurrentSelectSkill = null;
        currentSelectIndex = 0;
        SkillDescriptionText.text = "";

        //ボタンリストを初期化
        CurrentSkillButtonList = new List<UiSkillListInfo>();

        //タブを変えたら表示ボタンを一回リセットして
        //次に表示する刺青UIボタンより多い場合は消しておく
        PreviewSkillList.Clear();
        if (CurrentSkillList.Count > 0)
        {
            for (int i = 0; i < CurrentSkillList.Count; i++)
            {
                // Each pooled item gets a one-entry placeholder level list and is hidden, so the
                // Find for inactive items in ShowUI or ShowLearnedSkill can reuse it.
                CurrentSkillList[i].AllLvData = new List<CharacterSkillBase>();
                CurrentSkillList[i].AllLvData.Add(new CharacterSkillBase());
                CurrentSkillList[i].ResetProcess();
                CurrentSkillList[i].gameObject.SetActive(false);
            }
        }

        // Tabs 0–3 map to inclination values 1–4 (tab 2 shows inclination 3); any higher tab lists
        // the learned skills.
        if (index <= 3)
        {
            ShowUI((SkillInclination)(index + 1));
        }
        else
        {
            ShowLearnedSkill();
        }

        if (GameSetting.IsTouchMode)
        {
            // In touch mode inertia is switched off while the list jumps to the top (1 is the top
            // for a vertical scrollbar). A dummy float tween lasting twice the deceleration rate
            // then turns inertia back on, so leftover scroll momentum does not carry into the new
            // list.
            ListScrollRect.inertia = false;
            ListScrollRect.verticalScrollbar.value = 1f;

            float value = 0f;
            DOTween.To(() => value, x => value = x, 1f, ListScrollRect.decelerationRate * 2f).OnComplete(() =>
            {
                ListScrollRect.inertia = true;
            });
        }

        //中身を確認プリントデバック
        foreach(var data in PreviewLeranList)
        {
            Debug.Log(data.m_skillName + " Lv:" + data.m_Level);
        }

        // Refreshes the fragment labels in case the pending totals changed since the last tab.
        UpdateFragmentUi();


        SPSC.LowLevelListDoPlay("Main", "fl_in");


        isNeedWaiting = false;
    }
    private void ShowUI(SkillInclination skillInclination)
    {
        //表示したいスキル情報の取得
        var skillPack = SkillDataManager.Instance.GetSingleSkillPackByType(skillInclination, false);
        // Maps each learned skill name to its level; if a name appears more than once, the first
        // entry is kept.
        var currentSkillStatus = new Dictionary<string, int>();

        foreach(var data in MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills)
        {
            if (!currentSkillStatus.Keys.Contains(data.m_skillName))
            {
                currentSkillStatus.Add(data.m_skillName, data.GetSkillLevel());
            }
        }

        //表示に必要な刺青スキルボタンを表示させる
        for (int i = 0; i < skillPack.Keys.Count; i++)
        {
            UiSkillListInfo currentUiSkillInfo = null;
            //足りなければ生成・足りてるなら表示
            if (i >= this.CurrentSkillList.Count)
            {
                //生成してプールに入れておく
                GameObject skillInfoObj = SkillPoolObject.LoadOrCreate(null);
                currentUiSkillInfo = skillInfoObj.GetComponent<UiSkillListInfo>();

                CurrentSkillList.Add(currentUiSkillInfo);
            }
            else
            {
                currentUiSkillInfo = CurrentSkillList.Find(item => !item.gameObject.activeInHierarchy);
            }

            //スキルだけだと最終レベルが表示されないので間に0スキルを挿入しておく
            currentUiSkillInfo.gameObject.SetActive(true);
            currentUiSkillInfo.self.onClick.RemoveAllListeners();

            //一番最初の配列のスキルと同じである0のスキルを作る。０スキルは次に学ぶスキルのデータを格納する
            CharacterSkillBase nullSkillData = new CharacterSkillBase();
            // The level-0 entry copies the group's first level, so GroupId and name carry over and
            // index 0 can be used for group lookups. For example, a group with levels 1–10 becomes
            // an 11-entry list starting at 0.
            nullSkillData = skillPack[i][0].Clone();
            nullSkillData.m_Level = 0;
            skillPack[i].Insert(0, nullSkillData);

            // Starts the item at the player's learned level for this skill name, or at 0 if it is
            // not learned.
            currentUiSkillInfo.Init(this, skillPack[i], currentSkillStatus.ContainsKey(skillPack[i][0].m_skillName) ? currentSkillStatus[skillPack[i][0].m_skillName] : 0);

            //クリックしたとき
            currentUiSkillInfo.self.onClick.RemoveAllListeners();
            currentUiSkillInfo.self.onClick.AddListener(
                () => 
                {
                    currentUiSkillInfo.SetSelected();
                });

            CurrentSkillButtonList.Add(currentUiSkillInfo);


            //0番目を最初に選択しておく
            //ナビゲーションを上書きしたときにここで上書きした情報の無限スクロールが発動して処理が複雑になるのでここの処理だけ上書き
            if (i == currentSelectIndex)
            {
                // Without gamepad handling the item is selected directly; otherwise the gamepad
                // catcher binds it as the default button and selects it after 0.15 seconds.
                if (!SGPC.enabled)
                {
                    currentUiSkillInfo.SetSelected();
                }
                else
                {

                    SGPC.BindDefaultButtonAndAutoSelect(currentUiSkillInfo.self, 0.15f, false);
                }

            }


        }

        // Chains each button to its neighbour for up/down movement. Navigation is a struct, so it
        // is copied, edited and assigned back; editing the copy alone would change nothing.
        for (int i = 0; i < CurrentSkillButtonList.Count; i++)
        {
            if(i > 0)
            {
                int beforeIndex = i - 1;
                Navigation beforeNavigation = CurrentSkillButtonList[beforeIndex].self.navigation;
                Navigation currentNavigatin = CurrentSkillButtonList[i].self.navigation;

                beforeNavigation.selectOnDown = CurrentSkillButtonList[i].self;
                currentNavigatin.selectOnUp = CurrentSkillButtonList[beforeIndex].self;

                CurrentSkillButtonList[beforeIndex].self.navigation = beforeNavigation;
                CurrentSkillButtonList[i].self.navigation = currentNavigatin;

            }
        }

        // Scrolls the container back to its origin so the new list starts at the top.
        this.SkillContainer.anchoredPosition = Vector2.zero;
        // Reapplies pending preview levels to the rebuilt items and rechecks the group limit.
        CheckLastPreview();
    }

    private void ShowLearnedSkill()
    {
        //表示したいスキル情報の取得
        var allLearnedEdSkill = MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills;


        //表示に必要な刺青スキルボタンを表示させる
        for (int i = 0; i < allLearnedEdSkill.Count; i++)
        {
            UiSkillListInfo currentUiSkillInfo = null;
            //足りなければ生成・足りてるなら表示
            if (i >= this.CurrentSkillList.Count)
            {
                //生成してプールに入れておく
                GameObject skillInfoObj = SkillPoolObject.LoadOrCreate(null);
                currentUiSkillInfo = skillInfoObj.GetComponent<UiSkillListInfo>();
                CurrentSkillList.Add(currentUiSkillInfo);
            }
            else
            {
                currentUiSkillInfo = CurrentSkillList.Find(item => !item.gameObject.activeInHierarchy);
            }

            //スキルだけだと最終レベルが表示されないので間に0スキルを挿入しておく
            currentUiSkillInfo.gameObject.SetActive(true);
            currentUiSkillInfo.self.onClick.RemoveAllListeners();

            //表示したいスキルの情報
            var allSkillData = SkillDataManager.Instance.GetSkillBySkillId(allLearnedEdSkill[i].m_SkillID);
            var currentDisplaySkill = SkillDataManager.Instance.GetSkillGroupByGroupId(allSkillData.GroupId);

            //一番最初のスキルと同じである0のスキルを作る。０スキルは次に学ぶスキルのデータを格納する
            CharacterSkillBase nullSkillData = new CharacterSkillBase();
            nullSkillData = currentDisplaySkill[0].Clone();
            nullSkillData.m_Level = 0;
            // Same level-0 insertion as in ShowUI, so index 0 carries the group ID that
            // CheckLastPreview and removeOverSkillByGroupId read.
            currentDisplaySkill.Insert(0, nullSkillData);

            //スキル情報を上書き
            currentUiSkillInfo.Init(this, currentDisplaySkill, allLearnedEdSkill[i].GetSkillLevel());

            //クリックしたとき
            currentUiSkillInfo.self.onClick.AddListener(
                        () => currentUiSkillInfo.SetSelected());

            //0番目を最初に選択しておく
            //ナビゲーションを上書きしたときにここで上書きした情報の無限スクロールが発動して処理が複雑になるのでここの処理だけ上書き
            if (i == currentSelectIndex)
            {
                currentUiSkillInfo.self.Select();

                if (!SGPC.enabled)
                {
                    currentUiSkillInfo.self.Select();
                }
                else
                {

                    SGPC.BindDefaultButtonAndAutoSelect(currentUiSkillInfo.self, 0.15f, false);
                }
            }
        }

        CheckLastPreview();

    }

    public void CheckLastPreview()
    {
        // Groups pending previews by GroupId so that the highest pending level of each group can
        // be found.
        var dic = new Dictionary<int, List<CharacterSkillBase>>();

        foreach(var data in PreviewLeranList)
        {
            if (!dic.ContainsKey(data.GroupId))
            {
                dic.Add(data.GroupId, new List<CharacterSkillBase> { data });
            }
            else
            {
                dic[data.GroupId].Add(data);
            }
        }

        for(int i = 0; i < CurrentSkillList.Count; i++)
        {
            // Matches pool items through the GroupId of their level-0 entry, which every rebuilt
            // item has.
            var groupId = CurrentSkillList[i].AllLvData[0].GroupId;
            if (dic.ContainsKey(groupId))
            {
                // Sorts levels in descending order; for example, pending levels 2 and 3 for one
                // group give a preview level of 3.
                dic[groupId].Sort((a, b) => (-a.m_Level.CompareTo(b.m_Level)));
                Debug.Log(dic[groupId].First().m_Level);
                CurrentSkillList[i].SetPreviewLevel(dic[groupId].First().m_Level);
            }
        }

        // Runs after the previews are applied, so the count includes everything shown as pending.
        CheckIsOnLearnLimit();
    }

    /// <summary>
    /// 選択した刺青を追加して指定適正に足りているかを感知する
    /// </summary>
    /// <param name="data"></param>
    public bool PreViewFragmentCost(CharacterSkillBase data)
    {
        // Checks whether each balance covers the current totals plus this level's cost and returns
        // false at the first shortfall. For example, a red balance of 10, RedCost 6 and a red cost
        // of 5 gives 11 > 10, so the result is false.
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) < RedCost + data.m_FragmentRed)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) < BlueCost + data.m_FragmentBlue)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) < GreenCost + data.m_FragmentGreen)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 刺青を選択したときのコスト加算
    /// </summary>
    /// <param name="data"></param>
    public void DoAddFragmentCost(CharacterSkillBase data)
    {
        RedCost += data.m_FragmentRed;
        BlueCost += data.m_FragmentBlue;
        GreenCost += data.m_FragmentGreen;

        UpdateFragmentUi();
    }

    public void DoRemoveFragmentCost(CharacterSkillBase data)
    {
        RedCost -= data.m_FragmentRed;
        BlueCost -= data.m_FragmentBlue;
        GreenCost -= data.m_FragmentGreen;

        UpdateFragmentUi();
    }

    /// <summary>
    /// コストの数値を更新
    /// </summary>
    public void UpdateFragmentUi()
    {
        //リソースの表示も更新しておく
        RedFragmentText.text = DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) - RedCost > 9999 ? "9999" : (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) - RedCost).ToString();
        BlueFragmentText.text = DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) - BlueCost > 9999 ? "9999" : (DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) - BlueCost).ToString();
        GreenFragmentText.text = DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) - GreenCost > 9999 ? "9999" : (DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) - GreenCost).ToString();

        checkCostTextColor(RedFragmentText, RedCost);
        checkCostTextColor(BlueFragmentText, BlueCost);
        checkCostTextColor(GreenFragmentText, GreenCost);

    }

    private void checkCostTextColor(TextMeshProUGUI text, int value)
    {
        // A label turns to the cost colour whenever any amount of that fragment is pending, not
        // only when it runs short.
        if(value > 0)
        {
            text.color = OnCostTextColor;
        }
        else
        {
            text.color = DefaultTextColor;
        }
    }

    /// <summary>
    /// スキルポイントの確認を行い次ループでのかぶり防止に使う(相性的に昇格した場合かぶるため)
    /// </summary>
    public bool CheckIsOnLearnLimit()
    {
        // Counts distinct groups across pending and learned skills; reaching exactly maxLimit is
        // allowed, and only going above it opens the dialogue.
        var checkList = CheckIsOverLearn();
        if (checkList.Keys.Count > maxLimit)
        {
            YesNoDialogueOption param = new YesNoDialogueOption();
            param.UesSizeMockup = YesNoSzieType.X1200_Y500;
            param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "already_slot_max");

            // Gamepad input and raycasts stay blocked until one of the dialogue branches below
            // restores them.
            SGPC.LockGamePadInput();
            ContainerCanvasGroup.blocksRaycasts = false;
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then(res =>
            {
                if (res)
                {
                    //setActiveはここ一つなのでそのために
                    var goResultWindow = Browser.ShowModal<int>("ReplaceSkillModal", new ModalOption { Param = checkList.Values.ToList() });
                    goResultWindow.Then(replaceSkillGroupId =>
                    {
                        if (replaceSkillGroupId >= 0)
                        {
                            //スキル情報を一時的に削除して
                            checkList.Remove(replaceSkillGroupId);

                            //ユーザーデータからも削除
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.RemoveSkillByGroupId(replaceSkillGroupId);

                            //削除しなかったスキルだけ溢れてるスキルを削除する
                            removeOverSkillByGroupId(checkList.Keys.ToList(), replaceSkillGroupId);

                            //選択したスキルを削除して置き換え
                            foreach (CharacterSkillBase item in PreviewLeranList)
                            {
                                if (item.GroupId == replaceSkillGroupId)
                                {
                                    DoRemoveFragmentCost(item);
                                }
                            }
                            //保存予定配列から削除
                            PreviewLeranList.RemoveAll(item => item.GroupId == replaceSkillGroupId);

                            //確定許可を確認
                            CheckLearnBtnEnable();

                            UpdateFragmentUi();

                            OverLearned = false;
                            if (!GameSetting.IsTouchMode)
                                CurrentSelectSkill = null;
                        }
                        else
                        {
                            OverLearned = true;
                        }
                        ShowGuide();
                        SGPC.UnlockGamePadInput(.15f);
                        ContainerCanvasGroup.blocksRaycasts = true;
                    });
                }
                else
                {
                    // Declining the replacement undoes the selected item's pending level and
                    // clears OverLearned if the count is back within the limit.
                    OverLearned = true;
                    if (CurrentSelectSkill != null)
                    {
                        CurrentSelectSkill.DoRemove();
                        if(CheckIsOverLearn().Count <= MaxLimit)
                        {
                            OverLearned = false;
                        }
                    }
                    SGPC.UnlockGamePadInput(.15f);
                    ShowGuide();
                    ContainerCanvasGroup.blocksRaycasts = true;
                }
                isNeedWaiting = false;
            });

            // Returns true as soon as the dialogue opens, so callers stop; the rest of the outcome
            // is handled in the callbacks.
            return true;
        }

        return false;
    }

    /// <summary>
    /// スキルポイントの確認を行い次ループでのかぶり防止に使う(相性的に昇格した場合かぶるため)
    /// </summary>
    public Dictionary<int, SkillNamePack> CheckIsOverLearn()
    {
        // Preview entries are added first, so for a group that is both pending and learned, the
        // pending name pack is the one returned. For example, pending groups {3,5} and learned
        // groups {5,8} give 3 keys.
        var currentEquipSkillInfo = new Dictionary<int, SkillNamePack>();

        //今の装備しているスキル
        foreach (CharacterSkillBase item in PreviewLeranList)
        {
            if (!currentEquipSkillInfo.ContainsKey(item.GroupId))
            {
                currentEquipSkillInfo.Add(item.GroupId, item.GetNamePack());
            }
        }
        //まだ保存してないスキルを候補に表示する為にデータ上に読み込み済みの刺青をセットしておく
        foreach (SkillNamePack item in MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills)
        {
            if (!currentEquipSkillInfo.ContainsKey(item.GroupId))
            {
                currentEquipSkillInfo.Add(item.GroupId, item);
            }
        }

        return currentEquipSkillInfo;
    }

    private void removeOverSkillByGroupId(List<int> previewLearnSkillIds, int id)
    {
        // The id argument is not read here; only previewLearnSkillIds decides which items keep
        // their state.
        for (int i = 0; i < CurrentSkillList.Count; i++)
        {
            if (previewLearnSkillIds.Contains(CurrentSkillList[i].AllLvData[0].GroupId))
            {
                CurrentSkillList[i].ResetBaseColor();
            }
            else if (CurrentSkillList[i].gameObject.activeSelf)
            {
                CurrentSkillList[i].DoRemove();
                CurrentSkillList[i].SetStartLv(0);
                CurrentSkillList[i].SetBaseOnLimited();
            }

        }
    }

    /// <summary>
    /// Same three balance checks as PreViewFragmentCost, but against the totals alone.
    /// </summary>
    public bool CheckIsCanLearnSkill()
    {
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) < RedCost)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) < BlueCost)
        {
            return false;
        }
        if (DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) < GreenCost)
        {
            return false;
        }
        return true;
    }
    public void LearnSkill()
    {
        // Set before the limit check; if that check opens its dialogue, the dialogue callback
        // clears it.
        isNeedWaiting = true;
        if (this.CheckIsOnLearnLimit())
        {
            return;
        }
        // FreeToLearn skips only the balance check; the save later still subtracts the pending
        // totals.
        if (CheckIsCanLearnSkill() || FreeToLearn)
        {
            // With nothing pending, the flag is cleared and no dialogue is shown.
            if(PreviewLeranList.Count == 0)
            {
                isNeedWaiting = false;
                return;
            }

            Dictionary<int, List<CharacterSkillBase>> checkIfOneSkillPerGroup = new Dictionary<int, List<CharacterSkillBase>>();

            foreach(var data in PreviewLeranList)
            {
                if (!checkIfOneSkillPerGroup.ContainsKey(data.GroupId))
                {
                    checkIfOneSkillPerGroup.Add(data.GroupId, new List<CharacterSkillBase> { data});
                }
                else
                {
                    checkIfOneSkillPerGroup[data.GroupId].Add(data);
                }
                Debug.Log(data.m_skillName);
            }

            var getLearnableList = new List<CharacterSkillBase>();

            // Keeps only the highest pending level of each group, so one save writes one entry per
            // group.
            foreach(int key in checkIfOneSkillPerGroup.Keys)
            {
                checkIfOneSkillPerGroup[key].Sort((a, b) => (-a.m_Level.CompareTo(b.m_Level)));
                getLearnableList.Add(checkIfOneSkillPerGroup[key].First());
            }

            var tmpNamePackList = getLearnableList.Select(item => item.GetNamePack()).ToList();

            //※保存する前にメッセージを出す 
            YesNoDialogueOption param = new YesNoDialogueOption();
            param.OnlyYes = false;
            param.UesSizeMockup = YesNoSzieType.X1000_Y500;
            // Four or more skill names use the taller dialogue so the list fits.
            if (tmpNamePackList.Count >= 4)
            {
                param.UesSizeMockup = YesNoSzieType.X1000_Y650;
            }

            var learnedSkillNames = "";
            foreach (var item in tmpNamePackList)
            {
                // Each localized skill name goes on its own line, followed by the closing prompt
                // text.
                learnedSkillNames += string.Format("{0}\n", CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, item.GetSkillName()));
            }

            param.Message = learnedSkillNames + CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "level_up");

            SGPC.LockGamePadInput();
            ContainerCanvasGroup.blocksRaycasts = false;
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then(res =>
            {
                if (res)
                {
                    learnedSkillNames = "";
                    foreach (var item in tmpNamePackList)
                    {
                        var skillName = string.Format("{0}", CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, item.GetSkillName()));
                        // Level 10 uses the max-level message and picks the dialogue size from the
                        // skill count (5, 3–4, or fewer); other levels use the level-up message.
                        // In both, "${skill}" is replaced with the localized name.
                        if (item.GetSkillLevel() == 10)
                        {
                            if (tmpNamePackList.Count == 5)
                            {
                                param.UesSizeMockup = YesNoSzieType.X1200_Y800;
                            }
                            else if (tmpNamePackList.Count >= 3)
                            {
                                param.UesSizeMockup = YesNoSzieType.X1200_Y500;
                            }
                            else 
                            {
                                param.UesSizeMockup = YesNoSzieType.X1200_Y360;
                            }
                            learnedSkillNames += CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "lv_max_msg").Replace("${skill}", skillName) + "\n";
                        }
                        else
                        {
                            learnedSkillNames += CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "lv_up_msg").Replace("${skill}", skillName) + "\n";
                        }
                    }

                    param.OnlyYes = true;
                    param.Message = learnedSkillNames.TrimEnd('\n');

                    // The result dialogue is opened from a coroutine so it can wait for the
                    // confirmation dialogue to close first.
                    StartCoroutine(doSaveSkill(param, tmpNamePackList));
                }
                else
                {
                    isNeedWaiting = false;
                    SGPC.UnlockGamePadInput(.15f);
                    ShowGuide();
                    ContainerCanvasGroup.blocksRaycasts = true;
                }
            });
        }
        else
        {
            this.ShowNotenoughFragment();
        }
    }

    private IEnumerator doSaveSkill(YesNoDialogueOption param, List<SkillNamePack> tmpNamePackList)
    {
        // Waits until no child under the page top has a name containing the dialogue's name. The
        // same modal name is reused right after, so opening it while the old one is still closing
        // is avoided.
        yield return new WaitUntil(() => Util.EachChildren(Browser.Instance.PageTop).Where(item => item.gameObject.name.Contains("YesNoDialogueModal")).Count() == 0);

        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then(result =>
            {
                if (result)
                {
                    // Clearing the previews first lets CheckLearnBtnEnable disable the learn
                    // button.
                    PreviewLeranList.Clear();
                    CheckLearnBtnEnable();

                    // Charges the pending totals as negative additions; the totals must be zeroed
                    // only after this, or nothing would be charged.
                    DRACoinManager.Instance.AddDataByEnum(FragmentType.Red, -RedCost, -1);
                    DRACoinManager.Instance.AddDataByEnum(FragmentType.Blue, -BlueCost, -1);
                    DRACoinManager.Instance.AddDataByEnum(FragmentType.Green, -GreenCost, -1);

                    RedCost = BlueCost = GreenCost = 0;

                    UpdateFragmentUi();

                    // Saves one name pack per group; UpdateTabData then rebuilds the current tab
                    // so the items start from the new learned levels.
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.SetNewLeranedSkills(tmpNamePackList);

                    AudioSystem.PlaySe("V3_SE_164", false);

                    UpdateTabData(lastTabIndex);
                }
                // Runs whether or not the result was accepted, so input, raycasts and the guide
                // are always restored.
                ShowGuide();
                isNeedWaiting = false;
                SGPC.ResetAllCanDo();
                SGPC.UnlockGamePadInput(.15f);
                ContainerCanvasGroup.blocksRaycasts = true;
            });
    }

    //不足インジケータ(Yes/No)
    public void ShowNotenoughFragment()
    {
        // Shows a single-button dialogue; closing it restores input and clears the waiting flag
        // that LearnSkill set.
        SGPC.LockGamePadInput();
        YesNoDialogueOption param = new YesNoDialogueOption();
        param.OnlyYes = true;
        param.UesSizeMockup = YesNoSzieType.X1000_Y360;

        param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "below_kakera");
        
        ContainerCanvasGroup.blocksRaycasts = false;
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then(res => 
            {
                SGPC.UnlockGamePadInput(.15f);
                ShowGuide();
                isNeedWaiting = false;
                ContainerCanvasGroup.blocksRaycasts = true;
            });
        AudioSystem.PlaySe("V3_SE_000", false);
    }

    /// <summary>
    /// 刺青の説明テキストをふわっと表示する
    /// </summary>
    public void PlaySkillDescriptionFadeIn()
    {
        // Stops the previous fade so quick selection changes do not stack tweens on the same text
        // colour.
        skillDescriptionSequence.Pause();
        skillDescriptionSequence.Kill();
        skillDescriptionSequence = DOTween.Sequence();
        SkillDescriptionText.color = Color.clear;

        // Fades the description from clear to white over 0.4 seconds after a 0.1-second delay;
        // Restart starts the new sequence from the beginning.
        skillDescriptionSequence.Append(DOTween.To(() => SkillDescriptionText.color
                                                     , x => SkillDescriptionText.color = x
                                                     , Color.white, 0.4f).ChangeStartValue(Color.clear)).PrependInterval(0.1f).Restart();
    }

    //確定せずに抜けるかどうかを聞いて抜ける
    public void DoBack()
    {
        if (isNeedWaiting)
            return;

        ContainerCanvasGroup.blocksRaycasts = false;
        // The discard confirmation appears only when there are pending previews that are
        // affordable, or when FreeToLearn is set; otherwise the modal starts closing at once.
        if (CheckIsCanLearnSkill() || FreeToLearn)
        {
            if (PreviewLeranList.Count > 0)
            {
                YesNoDialogueOption param = new YesNoDialogueOption();
                // Dialogue size depends on the display language; other languages keep the option's
                // default size.
                switch (CommonTextManager.CurrentUseLanguage)
                {
                    case LanguageKey.US:
                        param.UesSizeMockup = YesNoSzieType.X1200_Y500;
                        break;
                    case LanguageKey.JP:
                        param.UesSizeMockup = YesNoSzieType.X1000_Y360;
                        break;
                    case LanguageKey.ZH:
                        param.UesSizeMockup = YesNoSzieType.X1000_Y500;
                        break;
                }
                param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "level_up_error");

                SGPC.LockGamePadInput();
                Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
                .Then(res =>
                {
                    if (res)
                    {
                        this.PlayClose();
                    }
                    else
                    {
                        // Declining replays the intro motion and restores the previous gamepad
                        // selection before input is unlocked.
                        SPSC.AllTopLevelPlay("fl_in");
                        SGPC.UnlockGamePadInput(.15f);
                        SGPC.GetLastSelect();
                        ShowGuide();
                        isNeedWaiting = false;
                        ContainerCanvasGroup.blocksRaycasts = true;
                    }
                });
                return;
            }
        }

        if (SimpleGuideController.Instance) { SimpleGuideController.Instance.HideGuide(); }
        this.PlayClose();
    }

    public void ShowGuide()
    {
        if (SimpleGuideController.Instance)
        {
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange("CharacterSkillModal");
        }
    }

    public void ShowSkipGuideOnce()
    {
        if (SimpleGuideController.Instance)
        {
            SimpleGuideController.Instance.SkipShowGuideOnce();
        }
    }

    public void PlayClose()
    {
        if (isNeedWaiting)
            return;
        // Sets isNeedWaiting, so later PlayClose, DoBack and gamepad actions are ignored while the
        // out motion plays.
        SGPC.LockGamePadInputAndClearSelect(true);
        isNeedWaiting = true;
        SPSC.AllTopLevelPlayOut();
    }

    //UIのOutモーションに所属
    public void DoClose()
    {
        Close();
    }

    public void CheckLearnBtnEnable()
    {
        // The learn button is enabled exactly when at least one preview is pending.
        bool enable = PreviewLeranList.Count > 0;
        SetLearnBtn(enable);
    }

    private void SetLearnBtn(bool enable)
    {
        // Skips unchanged states so the button motion is not replayed on every check.
        if (LearnSkillBtn.interactable == enable)
            return;
        LearnSkillBtn.interactable = enable;
        var motion = enable ? "fl_wait" : "fl_disable";
        // The child image's tint is applied only after the motion finishes, so the colour change
        // does not happen before the animation.
        LearnSkillBtn.GetComponent<UIPlayable>().Play(motion, () => LearnSkillBtn.transform.GetChild(0).GetComponent<Image>().SetColor(enable ? Color.white : LearnSkillBtnDisableColor));
    }
}
