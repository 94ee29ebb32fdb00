/*
 * Runs the battle screen as a modal. On activation it reads a BattleData parameter, lays out enemy
 * and ally slots, preloads effect textures, fades the screen in and pushes the initialize state
 * onto the BattleSystem held in stateMachine. From then on the state machine drives the turns and
 * calls back into this class to show or hide target-selection areas, open the skill list, post log
 * lines and switch between manual and auto play. Player input arrives both from UI buttons and
 * from gamepad handlers registered on SGPC. A shared named timer debounces most inputs, and many
 * handlers check the state machine's last state before acting, so they respond only during the
 * phase they belong to. The outcome is kept in BattleResultData, whose setter mirrors it into
 * ModalResult.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using RSG;
using TMPro;

public class BattleModal : Modal
{
    /// <summary>
    /// State machine that owns the turn flow; this modal reads its CurrentTurnSet, state_.LastState
    /// and CurrentActionData to decide which inputs are accepted.
    /// </summary>
    public BattleSystem stateMachine;
    /// <summary>
    /// Enemy slots placed in the scene; SetEnemySlot reuses them by index 0 to 2 and never creates
    /// new ones.
    /// </summary>
    public List<BattleCharacterSlot> BattleEnemySlots;
    /// <summary>
    /// Pool that supplies ally slot objects in OnActivateWidget; each one it supplies is appended
    /// to BattleCharacterSlots.
    /// </summary>
    public PoolBehaviour CharacterSlotObj;
    public List<BattleCharacterSlot> BattleCharacterSlots;
    public RectTransform CharacterAOESkillCenterMark;

    /// <summary>
    /// Horizontal step between ally slots; OnActivateWidget sets it to 480 before laying out slots,
    /// so the inspector value is replaced.
    /// </summary>
    [Header("キャラSlotの作成のX間隔")]
    public float perSpace;

    public GameObject GiveUpGuide;
    public GameObject MissionGuide;
    
    public GameObject MissionBtn;
    public Button AutoButton;
    public Button ManualButton;
    public Button[] OptionButtons;
    public GameObject ConnandOptionGroup;
    public GameObject SkillGroup;

    /// <summary>
    /// Tracks which dialogue UIPlayable is highlighted, so only one plays its selected animation at
    /// a time.
    /// </summary>
    public SkillDialogueAnimationWizard SkillDialogueAnimationManager =
        new SkillDialogueAnimationWizard();

    public class SkillDialogueAnimationWizard
    {
        private UIPlayable currentSelectingUiPlayable;
        
        /// <summary>
        /// Returns the previous playable to "fl_wait" and plays "fl_wait_on" on the new one; either
        /// may be null, so passing null only un-highlights the previous one and clears the
        /// reference.
        /// </summary>
        public void SetCurrentSelectingUiPlayable(UIPlayable uiPlayable)
        {
            currentSelectingUiPlayable?.Play("fl_wait");
            uiPlayable?.Play("fl_wait_on");
            currentSelectingUiPlayable = uiPlayable;
        }
    }

    /// <summary>
    /// One set of command widgets for one input layout; SetCommandGroup copies either the touch or
    /// the console instance into the flat fields below.
    /// </summary>
    [System.Serializable]
    public struct CommandGroupTarget
    {
        public Button NormalAttackBtn;
        public Button SkillBtn;
        public Button KakuseiBtn;
        public Button InclinationSkillBtn;
        public Image InclinationSkillImage;
        public TextMeshProUGUI InclinationSkillBtnText;
        public TextMeshProUGUI KakuseiBtnText;
        public TextMeshProUGUI CurrentCharacterNameText;
        public Animator KakuseiTextAnimator;
        public Button BackToLastBtn;
    }
    
    public CommandGroupTarget ConsoleCommandGroup;
    public CommandGroupTarget TouchCommandGroup;
    
    public CanvasGroup CommandCanvasGroup;
    public Button NormalAttackBtn;
    public Button SkillBtn;
    public Button KakuseiBtn;
    public Button InclinationSkillBtn;
    public Image InclinationSkillImage;
    public TextMeshProUGUI InclinationSkillBtnText;
    public TextMeshProUGUI KakuseiBtnText;
    public Button BackToLastBtn;
    [HideInInspector]
    public Button LastInputCommandBtn;
    public TextMeshProUGUI CurrentTurnCharacterName;

    public Sprite[] CharacterTypeSprites;
    public Sprite[] CharacterInclinationType;

    public Sprite[] StatusChangeIcons;
    /// <summary>
    /// Paired by index with StatusChangeIcons in setUpCache, so both lists must keep the same order
    /// and StatusChangeIcons must be at least as long.
    /// </summary>
    public List<DraIkuseiEnums.StatusEffectKind> effectKinds = new List<DraIkuseiEnums.StatusEffectKind>();
    /// <summary>
    /// Lookup from status kind to icon, filled by setUpCache and read by CreateStatus.
    /// </summary>
    [HideInInspector] public Dictionary<DraIkuseiEnums.StatusEffectKind, Sprite> statusSpriteCatche =
        new Dictionary<DraIkuseiEnums.StatusEffectKind, Sprite>();

    public PoolBehaviour StatusObj;

    public PoolBehaviour SkillSlotObj;
    public List<BattleCharacterSkillInfo> CharacterSkills = new List<BattleCharacterSkillInfo>();
    public GameObject SkillDescriptionContainer;
    public TextMeshProUGUI SkillDescriptionText;

    public GameObject BattleLogContainer;
    /// <summary>
    /// Full text history of messages; unlike BattleLog it is never trimmed and is reset only on
    /// activation or by ClearBattleLogMessage(true).
    /// </summary>
    public Queue<string> BattleLogMessage = new Queue<string>();
    /// <summary>
    /// Log line objects currently on screen, oldest first; AddBattleMessage keeps at most two.
    /// </summary>
    public Queue<GameObject> BattleLog = new Queue<GameObject>();
    public PoolBehaviour BattleLogObj;

    public Image BattleBackground;
    public Image BattleBackgroundView;
    public BattleCharacterSlot BattleCharacter;//覚醒カットインのキャラクター
    public Image CharacterKakuseiCutInBattleTopBlackLight;
    public Image BattleScene;
    public Sprite[] BattleBackgroundSprites;
    /// <summary>
    /// Sprites from BattleBackgroundSprites keyed by sprite name; CheckScene looks scene names up
    /// here.
    /// </summary>
    public Dictionary<string, Sprite> BattleBackgroundCache = new Dictionary<string, Sprite>();
    public Material NpcEnemyMaterial;

    /// <summary>
    /// Skill entries filled for the acting character by OpenSkill; a subset of CharacterSkills,
    /// which also holds pooled entries not in use.
    /// </summary>
    private List<BattleCharacterSkillInfo> currentActiveSkillInfo =
        new List<BattleCharacterSkillInfo>();
    public BattleData BattleData;
    public bool IsBattleEscape;
    public bool IsBossBattle;

    public bool GetDebugWin
    {
        get
        {
            return useDebugWin;
        }
    }

    /// <summary>
    /// Manual or auto input mode as last chosen; ChangeOptionType applies it to the state machine.
    /// </summary>
    public BattleOptionType CurrentOptionType = BattleOptionType.MANUAL;

    /// <summary>
    /// True only on the player's turn while the state machine's last state is
    /// BattleSystemGetCommand, that is, while a command can be entered.
    /// </summary>
    public bool AllowChangeOptionType
    {
        get
        {
            return stateMachine.CurrentTurnSet == TurnSet.PLAYER && stateMachine.state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemGetCommand.ToString();
        }
    }

    public BattleAutoStrategy CurrentAutoStrategy;
    public BattleAutoSystemSettng battleAutoSystemSettng;
    public bool BattleAutoContinueCheck = true;
    private bool useDebugWin;
    public bool ShowEnemyStatus;
    /// <summary>
    /// Set true when the fade-in tween at the end of BattleFade completes.
    /// </summary>
    public bool isLoadEnd = false;

    /// <summary>
    /// Key into BattleWaveEnemyDatas for the wave to show; it starts at 1 and OnActivateWidget only
    /// reads it.
    /// </summary>
    public int waveIndex = 1;

    /// <summary>
    /// Name of the BGM clip playing when the battle opened; DebugWin switches back to it.
    /// </summary>
    public string lastBgm;

    private BattleResultData _battleResultData;
    public BattleResultData BattleResultData
    {
        get => _battleResultData;
        set
        {
            _battleResultData = value;
            // Modal標準の ModalResult と連動させることで、BattleModalが閉じると自動的に結果を返却するようにしている
            ModalResult = value;
        }
    }
    /// <summary>
    /// Ikusei mode depends only on having Ikusei allies; it selects the speed key, the fade path,
    /// the inclination button and the mission restriction.
    /// </summary>
    public bool isIkuseiMode
    {
        get
        {
            return BattleData.IkuseiAllieDatas.Count > 0;
        }
    }
    /// <summary>
    /// Returns one of two curtain keys: the first when the battle data asks for the event curtain
    /// or the battle is in Ikusei mode, the second otherwise.
    /// </summary>
    public string CurtainKey
    {
        get
        {
            return BattleData.UseEventCurtain || isIkuseiMode ? "Ikusei" : "Monokuma";
        }
    }

    /// <summary>
    /// Sets up the whole battle from the ModalOption. Order matters: SetCommandGroup must fill the
    /// flat button fields before SettingInclinationSkillText and SetupGamePad use them, and
    /// setUpCache must fill BattleBackgroundCache before CheckScene reads it.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        // Appends the effect name of each enemy skill to willUseSkills, skipping duplicates, so
        // WaitLoadEffects loads each texture once; does nothing when effect bundles are not in
        // use.
        void GetSkillNames(List<EnemyTable.EnemyList> datas)
        {
            if (!GameSetting.UseEffectAbFile) return;
            foreach (var enemy in datas)
            {
                if (enemy.m_Skills.Count == 0) continue;
                foreach (var skillId in enemy.m_Skills)
                {
                    string effectName = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skillId).Effect_Name;
                    if (!willUseSkills.Contains(effectName))
                    {
                        willUseSkills.Add(effectName);
                    }
                }
            }
        }

        // Same as GetSkillNames for allies' learned skills; it has no UseEffectAbFile check, but
        // WaitLoadEffects ignores the list in that case.
        void GetCharacterSkillNames(List<DRAUserData.CharacterIkuseiData> datas)
        {
            foreach (var chara in datas)
            {
                if (chara.LearnedSkills.LeranedSkills.Count == 0) continue;
                foreach (var skill in chara.LearnedSkills.LeranedSkills)
                {
                    string effectName = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skill.m_SkillID).Effect_Name;
                    if (!willUseSkills.Contains(effectName))
                    {
                        willUseSkills.Add(effectName);
                    }
                }
            }
        }

        SetCommandGroup();

        // Starts at normal speed whatever scale was left before; the stored speed preference is
        // not applied in this method.
        Time.timeScale = 1f;

        // Keeps the battle UI invisible until the tween at the end of BattleFade raises alpha to
        // 1.
        canvasGroup.alpha = 0f;
        lastBgm = AudioSystem.Instance.Bgm.clip.name;
        // Assigning through the property also replaces ModalResult, so a result from an earlier
        // activation is not returned.
        BattleResultData = new BattleResultData();
        perSpace = 480f;
        bool isNullError = false;
        BattleLogMessage = new Queue<string>();
        BattleLog = new Queue<GameObject>();
        // DebugWin feeds GetDebugWin; DebugDetial makes SetEnemySlot show enemy status containers.
        useDebugWin = Option.GetBoolParam("DebugWin", false);
        ShowEnemyStatus = Option.GetBoolParam("DebugDetial" ,false);

        #region 状態が無かったら、デフォルト
        // On first run AutoSystemSetting becomes Troop, and the Ikusei copy takes InstInit only
        // when the main setting is InstInit, otherwise Troop; existing values are never
        // overwritten.
        if (!DRAOptionDataManager.Instance.HasKey("AutoSystemSetting"))
        {
            DRAOptionDataManager.Instance.SetInt("AutoSystemSetting", (int)BattleAutoSystemSettng.Troop, true);
        }
        if (!DRAOptionDataManager.Instance.HasKey("LastIkuseiBattleAutoSystemSetting"))
        {
            if (DRAOptionDataManager.Instance.GetInt("AutoSystemSetting", 0) == (int) BattleAutoSystemSettng.InstInit)
            {
                DRAOptionDataManager.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", (int)BattleAutoSystemSettng.InstInit, true);
            }
            else
            {
                DRAOptionDataManager.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", (int)BattleAutoSystemSettng.Troop, true);
            }
        }
        #endregion
   
        // Read after seeding, so the key exists here and the fallback of 0 is not used.
        battleAutoSystemSettng = (BattleAutoSystemSettng) DRAOptionDataManager.Instance.GetInt("AutoSystemSetting", 0);
        
        setUpCache();

        // Everything below treats the parameter as BattleData; a parameter of another type makes
        // this cast throw.
        if (Option.Param != null)
        {
            BattleData = (BattleData)Option.Param;
            GiveUpGuide.SetActive(BattleData.canUseGiveUp);
            MissionGuide.SetActive(BattleData.havingMission);
            BattleResultData.IsDoubleResult = BattleData.isDoubleResult;

            Debug.Log("Current Scene:" + BattleData.BattleScene);
            // Runs before the validity check, so the scene sprite is set even when the data is
            // then rejected.
            CheckScene(BattleData.BattleScene);
            //エネミーない||PCない場合
            bool EnemyChk = BattleData.EnemyDatas.Count == 0 && BattleData.IkuseiEnemyDatas.Count == 0;
            bool PlayerChk = BattleData.IkuseiAllieDatas.Count == 0
                                && BattleData.BattleAllieDatas.Count == 0;
            // Rejected data skips all slot building and falls through to the error dialog below.
            if (EnemyChk || PlayerChk)
            {
                isNullError = true;
             
            }
            else
            {

                if (GameSetting.UseEffectAbFile)
                {
                    // Drops textures held from an earlier battle before new effect names are
                    // collected.
                    MonoSingleton<EffectSpawnManager>.Instance.ClearHoldTextures();
                }
                //エネミースロットを追加
                if (BattleData.BattleWaveEnemyDatas.Count > 0)
                {
                    // With wave data, EnemyDatas is replaced by the wave stored under waveIndex,
                    // and skill names from every wave are gathered so effects for later waves are
                    // loaded up front as well.
                    BattleData.EnemyDatas = BattleData.BattleWaveEnemyDatas[waveIndex];
                    if (GameSetting.UseEffectAbFile)
                    {
                        foreach (var item in BattleData.BattleWaveEnemyDatas)
                        {
                            GetSkillNames(item.Value);
                        }
                    }
                }

                if (BattleData.EnemyDatas.Count > 0)
                {
                    // Regular enemies are mapped with the NPC flag false; this branch also hides
                    // the background image, which useDrakBackground may turn back on further down.
                    SetEnemySlot(BattleData.EnemyDatas.Select(item => item.GetBattleUiData(false)).ToList());
                    BattleBackground.enabled = false;
                    GetSkillNames(BattleData.EnemyDatas);
                }

                if (BattleData.IkuseiEnemyDatas.Count > 0)
                {
                    // If both enemy lists are non-empty, this second call wins, since SetEnemySlot
                    // clears every slot before filling.
                    SetEnemySlot(BattleData.IkuseiEnemyDatas.Select(item => item.GetBattleUiData(BattleData.isNPCBattle)).ToList());
                    GetSkillNames(BattleData.IkuseiEnemyDatas);
                }
                
                //キャラスロットを追加
                List<DRAUserData.CharacterIkuseiData> charaDatas = new List<DRAUserData.CharacterIkuseiData>();
                if (BattleData.IkuseiAllieDatas.Count > 0)
                {
                    charaDatas = BattleData.IkuseiAllieDatas;
                }

                // When both ally lists are non-empty, BattleAllieDatas is used because it is
                // assigned last.
                if (BattleData.BattleAllieDatas.Count > 0)
                {
                    charaDatas = BattleData.BattleAllieDatas;
                }

                if (charaDatas.Count > 0)
                {
                    GetCharacterSkillNames(charaDatas);
                    for (int i = 0; i < charaDatas.Count; i++)
                    {
                        GameObject character = CharacterSlotObj.LoadOrCreate();
                        // Slots are spaced perSpace apart starting at x = -16; with 480 the first
                        // three sit at -16, 464 and 944.
                        character.GetComponent<RectTransform>().anchoredPosition = new Vector2(-16f + i * perSpace, 0);
                        BattleCharacterSlots.Add(character.GetComponent<BattleCharacterSlot>());
                    }

                    for (int i = 0; i < BattleCharacterSlots.Count; i++)
                    {
                        // CharacterTypeSprites is indexed by the inclination enum value, so its
                        // order must match that enum.
                        BattleCharacterSlots[i].SetData(charaDatas[i],CharacterTypeSprites[(int)charaDatas[i].CharacterInfo.InclinationType], i, isIkuseiMode, TurnSet.PLAYER);
                        // A new list per slot, captured by the click handler, so each handler
                        // targets its own slot's Position.
                        List<int> tmpSelect = new List<int>() { (int)BattleCharacterSlots[i].Position };
                        BattleCharacterSlots[i].SelectArea.onClick.AddListener(() =>
                        {
                            // Clicks outside target selection or inside the debounce window are
                            // ignored; an accepted click restarts the debounce, hides the ally
                            // select areas and hands the target to the state machine.
                            if (!allowSelectTarget()) return;
                            timer.SetTimerWithSeconds(UpButtonTimerName, UpButtonWaitTime);
                            AudioSystem.PlaySe("DRA_SE_141");
                            ControlCharacterSelectArea(false, false);
                            stateMachine.SetTarget(tmpSelect);
                        });
                    }
                }
                // Command buttons are configured from the first ally before the fade starts;
                // BattleFade runs as a coroutine, so the lines after it execute before it
                // finishes.
                SetupUi();
                SettingInclinationSkillText();
                StartCoroutine(BattleFade());

                if (BattleData.useDrakBackground)
                {
                    BattleBackground.enabled = true;
                    // Same 0.63 alpha the Ikusei fade path applies to this image.
                    BattleBackground.SetAlpha(0.63f);
                }

                AudioSystem.SwitchBgm(BattleData.bgmName, true);
                // Queues the initialize state; the state machine drives the turn flow from here.
                stateMachine.AddStateChangeStack(BattleSystemState.BattleSystemStates.BattleSystemInitialize);
                // Bound last because the bindings read BattleData.havingMission and canUseGiveUp.
                SetupGamePad();
            }
        }

        // Error path: the dialog is shown without waiting for an answer, and the modal closes at
        // once with an empty result.
        if (isNullError)
        {
            //yesnoウィンドウで戦闘モーダルがNULLを返すことを表示
            YesNoDialogueOption yesNoOption = new YesNoDialogueOption();
            yesNoOption.UesSizeMockup = YesNoSzieType.X800_Y360;
            yesNoOption.OnlyYes = true;
            yesNoOption.UseFullScreenButton = true;
            yesNoOption.Message = "バトルデータ異常！";
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = yesNoOption });
            ModalResult = BattleResultData;
            Close(null);

        }
    }

    /// <summary>
    /// Copies the widgets of the active input layout into the flat fields the rest of the class
    /// uses, and hands the kakusei text animator to BattleSystem; any method touching those fields
    /// needs this to have run first.
    /// </summary>
    private void SetCommandGroup()
    {
        var commandGroup = GameSetting.IsTouchMode ? TouchCommandGroup : ConsoleCommandGroup;
        NormalAttackBtn = commandGroup.NormalAttackBtn;
        SkillBtn = commandGroup.SkillBtn;
        KakuseiBtn = commandGroup.KakuseiBtn;
        InclinationSkillBtn = commandGroup.InclinationSkillBtn;
        InclinationSkillImage = commandGroup.InclinationSkillImage;
        InclinationSkillBtnText = commandGroup.InclinationSkillBtnText;
        KakuseiBtnText = commandGroup.KakuseiBtnText;
        BackToLastBtn = commandGroup.BackToLastBtn;
        CurrentTurnCharacterName = commandGroup.CurrentCharacterNameText;
        BattleSystem.Instance.kakuseiTextAnimator = commandGroup.KakuseiTextAnimator;
    }

    /// <summary>
    /// Presents the battle once effects are loaded, by one of two paths depending on Ikusei mode;
    /// both end by fading the battle canvas in.
    /// </summary>
    IEnumerator BattleFade()
    {
        //出演者モードで専用のアニメーションを流す
        if (isIkuseiMode)
        {
            // Ikusei path: the encounter modal is opened in loading-effect mode only when the
            // battle data enables it.
            BattleBackground.SetAlpha(0.63f);
            if (BattleData.IkuseiEffectEnable)
            {
                Browser.ShowModal("EncounterModal?loadingEffect=true");
            }
            // Gives the encounter modal half a second before waiting on effect loading.
            yield return new WaitForSeconds(0.5f); 
            yield return WaitLoadEffects();
            // After loading, clears the encounter modal's loading flag and ends its loop if it is
            // still looping, so its exit follows the load.
            if (Browser.ExistModal("EncounterModal"))
            {
                EncounterModal ec =  FindObjectOfType<EncounterModal>();
                ec.IsBattleModalLoadingEffect = false;
                if (ec.IsLooping)
                {
                    ec.GoAnimationEnd();
                }
            }
            CheckBackground(BattleData.BackgroundBgAbFilePath);
            Browser.FadeIn(0.5f);
            if (PixelateEffect.Instance != null)
            {
                PixelateEffect.Instance.enabled = true;
                PixelateEffect.Instance.DoPlayCurveAnimation();
            }
        }
        else
        {
            // Outside Ikusei mode the screen fades out fully before effects load and then fades
            // in; the background load starts after the fade-in begins.
            yield return Browser.FadeOut(1f).AsCoroutine();
            yield return WaitLoadEffects();
            Browser.FadeIn(0.75f);
            CheckBackground(BattleData.BackgroundBgAbFilePath);
        }
        Debug.Log("DOTween fade alpha");
        // Fades the battle canvas from 0 to 1 over half a second; isLoadEnd flips only when that
        // tween completes.
        DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1f, 0.5f).OnComplete(() => isLoadEnd = true);
    }

    /// <summary>
    /// Null or unknown scene names leave BattleScene's sprite unchanged.
    /// </summary>
    public void CheckScene(string scene)
    {
        if (scene == null)
        {
            return;
        }
        if (BattleBackgroundCache.ContainsKey(scene))
        {
            BattleScene.sprite = BattleBackgroundCache[scene];
        }
    }

    /// <summary>
    /// Loads the background texture asynchronously from an asset bundle whose path and asset key
    /// both come from the name; an empty name skips loading. The sprite covers the whole texture
    /// with a centred pivot, and the view is tweened to white over 0.1 seconds once the bundle
    /// resolves.
    /// </summary>
    public void CheckBackground(string background)
    {
        if (background.Length > 0)
        {
           ResourceCache.LoadBundle($"all/minigame/rsc/bg/{background}/{background}").Then
               (
                   ab =>
                   {
                       var abKey = background;
                       Texture2D tex = ab.LoadAsset<Texture2D>(abKey);
                       Sprite spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height),
                           new Vector2(0.5f, 0.5f));
                       BattleBackgroundView.enabled = true;
                       BattleBackgroundView.sprite = spr;
                       DOTween.To(() => BattleBackgroundView.color, x => BattleBackgroundView.color = x,
                           Color.white, 0.1f);
                   }
               );
        }
    }

    public void SetupUi()
    {
        // The inclination skill button is shown only in Ikusei mode; the mission button follows
        // havingMission.
        InclinationSkillBtn.gameObject.SetActive(isIkuseiMode);
        MissionBtn.SetActive(BattleData.havingMission);
    }

    /// <summary>
    /// Configures the command buttons for the first ally (slot 0) at battle start. It sets
    /// interactability from that character's skills and state and labels the inclination button. It
    /// then links vertical gamepad navigation among the buttons that end up interactable.
    /// </summary>
    void SettingInclinationSkillText()
    {
        List<Button> ActiveButtons = new List<Button>();
        InclinationSkillBtn.interactable = BattleCharacterSlots[0].isCanUseInclinationSkill;
        if (!isIkuseiMode)
        {
            InclinationSkillBtn.interactable = false;
        }
        else
        {
            string langName = "battle_command_sports";
            // The label key defaults to the sports entry; only Intelligence and Variety pick
            // another key.
            switch (BattleCharacterSlots[0].Data.CharacterInfo.InclinationType)
            {
                case DraIkuseiEnums.InclinationType.Intelligence:
                    langName = "battle_command_intelli";
                    break;
                case DraIkuseiEnums.InclinationType.Variety:
                    langName = "battle_command_variety";
                    break;
            }
            InclinationSkillBtnText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, langName);
        }
        //動的スキル数はアクションのキャラクターlistからシュータイプはパッシブじゃない
        if (BattleCharacterSlots[0].Property.NoSkill)
        {
            SkillBtn.interactable = false;
        }
        else
        {
            // The skill button is enabled only if at least one usable skill is not passive,
            // matching the filter OpenSkill uses to build the list.
            if (BattleCharacterSlots[0].UsableSkillList.Where(item => item.m_SystemType != DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_PASSIVE).Count() > 0)
            {
                SkillBtn.interactable = true;
            }
            else
            {
                SkillBtn.interactable = false;
            }
        }

        BattleCharacterSlots[0].Property.GetBP().GetKakusei();
        InclinationSkillImage.sprite = CharacterInclinationType[(int)BattleCharacterSlots[0].Data.CharacterInfo.InclinationType];
        KakuseiBtnText.color = Color.black;
        KakuseiBtnText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Battle, "battle_menu_kakusei");

        //状態が混乱の場合の処理
        if (BattleCharacterSlots[0].Property.ForceRandomAction)
        {
            NormalAttackBtn.interactable = false;
            SkillBtn.interactable = false;
            KakuseiBtn.interactable = false;
            InclinationSkillBtn.interactable = false;
        }
        else
        {
            NormalAttackBtn.interactable = true;
        }

        #region NAVIGATIO
        // Each call resets the button's navigation, plays its group's in or disabled animation,
        // and collects the button only if it is interactable.
        checkCommandNav(ref NormalAttackBtn, "Attack", ActiveButtons);
        checkCommandNav(ref SkillBtn, "Skill", ActiveButtons);
        checkCommandNav(ref KakuseiBtn, "SpecialSkill", ActiveButtons);
        checkCommandNav(ref InclinationSkillBtn, "InclinationSkill", ActiveButtons);

        // Links the collected buttons top to bottom in call order with explicit navigation,
        // without wrap-around; with Attack and SpecialSkill active, Attack's down goes to
        // SpecialSkill and SpecialSkill's up to Attack.
        if (ActiveButtons.Count > 1)
        {
            Button last = null;
            foreach (var item in ActiveButtons)
            {
                if (last != null)
                {
                    var lastNav = last.navigation;
                    lastNav.mode = Navigation.Mode.Explicit;
                    lastNav.selectOnDown = item;
                    last.navigation = lastNav;
                    var itemNav = item.navigation;
                    itemNav.mode = Navigation.Mode.Explicit;
                    itemNav.selectOnUp = last;
                    item.navigation = itemNav;
                    last = item;
                }
                else
                {
                    last = item;
                }
            }
        }
        #endregion
        CurrentTurnCharacterName.text = BattleCharacterSlots[0].Name.text;
    }

    /// <summary>
    /// Hidden by SetupGamePad when the battle does not allow giving up.
    /// </summary>
    public GameObject TouchModeGiveUpButton;
    /// <summary>
    /// One indicator per speed; UpdateSpeedOnObjects shows only the one at BattleSpeedIndex, so it
    /// must line up with BattleSpeed.
    /// </summary>
    public GameObject[] SpeedOnObjs;
    /// <summary>
    /// Index into BattleSpeed, saved per mode in PlayerPrefs.
    /// </summary>
    public int BattleSpeedIndex = 0;
    public float CurrentBattleSpeed;
    /// <summary>
    /// Multipliers written to Time.timeScale.
    /// </summary>
    public float[] BattleSpeed = { 1f, 2f, 3f };
    public Sprite[] jinkiCutingSprites;
    public SimpleGamePadCatcher SGPC;
    public SimplePlatformSubUiController SPSC;
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Shared debounce: the cancel, up, give-up and target-click handlers check UpButtonTimerName,
    /// and each accepted press restarts it for UpButtonWaitTime seconds, so one press locks out the
    /// others for that long.
    /// </summary>
    public Timer<string> timer = new Timer<string>();
    public float UpButtonWaitTime = 1f;
    private const string UpButtonTimerName = "OperationSwitch";
    /// <summary>
    /// True while the skill list plays its out animation; Cancel presses are ignored until it ends.
    /// </summary>
    private bool onUiPlayableAnimation;
    /// <summary>
    /// Set once the player gives up; later give-up presses and speed changes are then ignored.
    /// </summary>
    public bool BattleFinished;

    /// <summary>
    /// Binds the gamepad handlers on SGPC; the mission and give-up bindings depend on BattleData,
    /// so this must run after BattleData is set.
    /// </summary>
    public void SetupGamePad()
    {
        #region ゲームパッドのコントロールセット
        // Cancel acts only while the back button is visible and outside the debounce and the
        // skill-list animation; the select sound is cleared around DoBack and rebound to the
        // battle cursor sound afterwards.
        SGPC.Cancel_ButtonDownAction = () =>
        {
            if (onUiPlayableAnimation) return;
            if (!timer.IsEndTime(UpButtonTimerName)) return;
            if (BackToLastBtn.gameObject.activeInHierarchy)
            {
                timer.SetTimerWithSeconds(UpButtonTimerName, UpButtonWaitTime);
                SPSC.ResetSelectSeToNoneAndAutoRebind();
                DoBack();
                SPSC.BindNewSelectSe(() => AudioSystem.BattleCursorSelectSe());
            }
        };

        // Up toggles auto and manual by invoking the button for the current mode and playing the
        // matching switch animation.
        SGPC.Up_ButtonDownAction = () =>
        {
            if (!timer.IsEndTime(UpButtonTimerName)) return;
            timer.SetTimerWithSeconds(UpButtonTimerName, UpButtonWaitTime);
            AudioSystem.PlaySe("DRA_SE_141");

            if (CurrentOptionType == BattleOptionType.MANUAL)
            {
                ManualButton.onClick.Invoke();
                SPSC.TopLevelDoPlay("BattleOperation", "fl_switch_to_auto");
            }
            else if (CurrentOptionType == BattleOptionType.AUTO)
            {
                AutoButton.onClick.Invoke();
                SPSC.TopLevelDoPlay("BattleOperation", "fl_switch_to_manual");
            }
        }; 

        #region Option Type
        SGPC.ShoulderCanDoWaitTime = 0.7f;
        // LS steps the speed down and RS steps it up, wrapping at both ends.
        SGPC.LS_ButtonAction = () =>
        {
            ChangeBattleSpeed(-1);
        };
        SGPC.RS_ButtonAction = () =>
        {
            ChangeBattleSpeed(1);
        };
        #endregion

        #region 失敗報酬
        if (BattleData.havingMission)
        {
            // Left opens the mission check, bound only when the battle has a mission.
            SGPC.Left_ButtonDownAction = () =>
            {
                CheckMission();
            };
        }
        #endregion

        #region メニュー項目
        if (BattleData.canUseGiveUp)
        {
            // Start opens the give-up dialog; it is refused with an error sound while a yes/no
            // dialog is open, and gamepad input stays locked until the answer arrives.
            SGPC.Option_Start_ButtonDownUpAction = () =>
            {
                if (!timer.IsEndTime(UpButtonTimerName)) return;
                if (BattleFinished) return;
                if (Browser.ExistModal("YesNoDialogueModal"))
                {
                    AudioSystem.Common_ErrorSe();
                    return;
                }
                timer.SetTimerWithSeconds(UpButtonTimerName, UpButtonWaitTime);
                AudioSystem.Common_DecideSe();
                YesNoDialogueOption option = new YesNoDialogueOption();
                option.yesNoWindowType = YesNoWindowType.Square;
                option.UesSizeMockup = YesNoSzieType.X1000_Y360;
                option.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll,
                    "battle_escape");
                SGPC.LockGamePadInputAndClearSelect(false);
                Browser.ShowModal<bool>("YesNoDialogueModal",
                        new ModalOption { Param = option })
                    .Then(res =>
                    {
                        // On yes the battle is recorded as an escape and a loss, speed returns to
                        // 1, running state coroutines stop and the state machine jumps to the
                        // result state; on no, input unlocks after 0.15 seconds.
                        if (res)
                        {
                            IsBattleEscape = true;
                            this.BattleResultData.IsBattleWin = false;
                            BattleFinished = true;
                            Time.timeScale = 1;
                            stateMachine.state_.StopAllCoroutines();
                            stateMachine.state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
                            return;
                        }

                        SGPC.UnlockGamePadInput(0.15f);
                    });
            };
        }
        else
        {
            TouchModeGiveUpButton.SetActive(false);
        }
        #endregion
        
        // A zero-length timer, so the first press after setup is accepted.
        timer.SetTimerWithSeconds(UpButtonTimerName, 0);
        #endregion

    }

    #region キャッシュをロードする
    /// <summary>
    /// Builds the lookup caches without overwriting existing keys, so with duplicate kinds or
    /// sprite names the first entry wins and repeated activation does not throw.
    /// </summary>
    public void setUpCache()
    {
        //ImageLoad
        for (int i = 0; i < effectKinds.Count; i++)
        {
            if (!statusSpriteCatche.ContainsKey(effectKinds[i]))
            {
                statusSpriteCatche.Add(effectKinds[i], StatusChangeIcons[i]);
            }
        }

        foreach (var sprite in BattleBackgroundSprites)
        {
            if (!BattleBackgroundCache.ContainsKey(sprite.name))
            {
                BattleBackgroundCache.Add(sprite.name, sprite);
            }
        }
    }
    #endregion

    #region キャラとエネミースロットを作る
    /// <summary>
    /// Lays out the enemies: posArr maps the count to slot indices, so one enemy takes the middle
    /// slot 1, two take the outer slots 0 and 2, and three fill 0, 1 and 2. The list must hold one
    /// to three entries, the only counts posArr covers.
    /// </summary>
    public void SetEnemySlot(List<BattleUiEnemyData> enemyDatas)
    {
        //部屋データのポジションに合わせる
        int[][] posArr = {
            new int[] { 1 },             //1人
            new int[] { 0, 2 },          //2人
            new int[] { 0, 1, 2 }        //3人
        };
        int dataLength = enemyDatas.Count;

        //リセットと非表示
        for (int i = 0; i < BattleEnemySlots.Count; i++)
        {
            // Every slot is cleared and hidden first, so slots not used by this call stay empty;
            // status containers follow the DebugDetial flag.
            BattleEnemySlots[i].SetClear();
            BattleEnemySlots[i].SetVisiable(false);
            BattleEnemySlots[i].StatusContainer.SetActive(ShowEnemyStatus);
        }

        //アバター
        for (int i = 0; i < dataLength; i++)
        {
            int index = posArr[dataLength - 1][i];
            ReplaceNewEnemy(enemyDatas[i], index);
        }
    }

    /// <summary>
    /// Fills one enemy slot and positions its image, status and shadow by the sprite's native
    /// height.
    /// </summary>
    public void ReplaceNewEnemy(BattleUiEnemyData data, int index)
    {
        int show_index = index;

        {
            Debug.Log("index => " + show_index);
            BattleEnemySlots[show_index].SetVisiable(true);
            BattleEnemySlots[show_index].CharacterImage.sprite = data.Sprite;
            // SetNativeSize makes sizeDelta the sprite's pixel size, which the height checks below
            // read; the NPC localScale does not change sizeDelta, so the thresholds use the
            // unscaled size.
            BattleEnemySlots[show_index].CharacterImage.SetNativeSize();
            RectTransform rt = BattleEnemySlots[show_index].CharacterImage.GetComponent<RectTransform>();
            RectTransform shadowRt = BattleEnemySlots[show_index].Shadow.GetComponent<RectTransform>();
            RectTransform statusRt = BattleEnemySlots[show_index].statusContainer;
            if (BattleData.isNPCBattle)
            {
                rt.localScale = Vector3.one * 7.2f;
                BattleEnemySlots[show_index].CharacterImage.material = NpcEnemyMaterial;
            }
            else
            {
                rt.localScale = Vector3.one;
            }

            // Sprites taller than 512 are raised to y=120 with status at y=240 and a 480-wide
            // shadow; a status container above its anchor is moved down to y=-240.
            if (rt.sizeDelta.y > 512)
            {
                RectTransform enemyStatusRt = BattleEnemySlots[show_index].StatusContainer.GetComponent<RectTransform>();
                if (enemyStatusRt.anchoredPosition.y > 0)
                {
                    setUiPosition(enemyStatusRt, enemyStatusRt.anchoredPosition.x, -240f);
                }
                setUiPosition(rt, 0, 120f);
                setUiPosition(statusRt, 0, 240f);
                setUiSize(shadowRt, 480, shadowRt.sizeDelta.y);
            }
            else if (rt.sizeDelta.y > 256)
            {
                // Heights from 257 to 512 sit at y=80 and grow 1.2 times, so a 300-high sprite
                // becomes 360; the shadow is 576 wide.
                setUiPosition(rt, 0, 80f);
                setUiSizeMultiple(rt, 1.2f);
                setUiPosition(statusRt, 0, 240f);
                setUiSize(shadowRt, 576, shadowRt.sizeDelta.y);
            }
            else
            {
                // Sprites 256 or shorter drop to y=-30 and grow 1.4 times, so 200 becomes 280,
                // with a 288-wide shadow; status position is left unchanged.
                setUiPosition(rt, 0, -30f);
                setUiSizeMultiple(rt, 1.4f);
                setUiSize(shadowRt, 288, shadowRt.sizeDelta.y);
            }

            void setUiPosition(RectTransform t, float x, float y)
            {
                t.anchoredPosition = new Vector2(x, y);
            }

            void setUiSize(RectTransform t, float x, float y)
            {
                t.sizeDelta = new Vector2(x, y);
            }

            void setUiSizeMultiple(RectTransform t, float multiple)
            {
                t.sizeDelta =
                    new Vector2(t.sizeDelta.x * multiple, t.sizeDelta.y * multiple);
            }

            BattleEnemySlots[show_index].SetData(data, TurnSet.ENEMY);
            // HP is reset after the new data is set on the reused slot.
            BattleEnemySlots[show_index].Property.GetBP().ReSetCurrentHp();
            List<int> tmpSelect = new List<int>() { (int)BattleEnemySlots[show_index].Position };
            // Slots are reused across calls, so old listeners are removed before the new one is
            // added; ally slots come fresh from the pool in OnActivateWidget and skip this.
            BattleEnemySlots[show_index].SelectArea.onClick.RemoveAllListeners();
            BattleEnemySlots[show_index].SelectArea.onClick.AddListener(() =>
            {
                // Same gating as ally clicks; the enemy handler also locks gamepad input and
                // clears its selection before passing the target on.
                if (!allowSelectTarget()) return;
                timer.SetTimerWithSeconds(UpButtonTimerName, UpButtonWaitTime);
                AudioSystem.PlaySe("DRA_SE_141");
                SGPC.LockGamePadInputAndClearSelect(false);
                SGPC.ClearLastSelect();
                ControlEnemySelectArea(false);
                stateMachine.SetTarget(tmpSelect);
            });
        }
    }
    #endregion

    #region UIコントロール

    /// <summary>
    /// A target click counts only in the target-selection state, with a current action that has an
    /// action message, and after the debounce window.
    /// </summary>
    public bool allowSelectTarget()
    {
        if (stateMachine.state_.LastState != BattleSystemState.BattleSystemStates.BattleSystemSelectTarget.ToString()) return false;
        if (stateMachine.CurrentActionData == null) return false;
        if (stateMachine.CurrentActionData.ActionMessage == null) return false;
        if (!timer.IsEndTime(UpButtonTimerName)) return false;
        return true;
    }
    public enum SelectAreaType
    {
        NormalSelect,
        SelectWithOutSelf,
        SelectOnlyDead
    }

    public void ControlEnemySelectArea(bool isShow)
    {
        ShowSelectArea(BattleEnemySlots, SelectAreaType.NormalSelect, isShow);
    }
    public void ControlCharacterSelectAreaDeadOnly()
    {
        ShowSelectArea(BattleCharacterSlots, SelectAreaType.SelectOnlyDead, true);
    }
    public void ControlCharacterSelectArea(bool isShow, bool withOutSelf)
    {
        ShowSelectArea(BattleCharacterSlots, withOutSelf ? SelectAreaType.SelectWithOutSelf : SelectAreaType.NormalSelect, isShow);
    }

    public void ControlAllSelectAreaForceHide()
    {
        foreach (var item in BattleCharacterSlots)
        {
            item.SetSelectAbleAreaHide();
        }
        foreach (var item in BattleEnemySlots)
        {
            item.SetSelectAbleAreaHide();
        }
    }

    /// <summary>
    /// Shows or hides each slot's select area according to type, gives gamepad focus to the first
    /// visible area when showing, and chains the visible areas left to right in list order. Slots
    /// with no Property are always hidden. For SelectWithOutSelf and SelectOnlyDead the acting
    /// character's slot is skipped: its area is not touched and it joins no chain.
    /// </summary>
    public void ShowSelectArea(List<BattleCharacterSlot> selectAreaList, SelectAreaType type, bool isShow)
    {
        bool gotSelect = false;
        List<Button> selectAbleButtons = new List<Button>();
        void clearLeftAndRightNav(Button target)
        {
            if (target == null)
            {
                return;
            }
            var targetNav = target.navigation;
            targetNav.selectOnLeft = null;
            targetNav.selectOnRight = null;
            target.navigation = targetNav;
        }
        void setPevLeftAndNextRightNav(Button pev, Button next)
        {
            if (pev == null || pev == null)
            {
                return;
            }

            var pevNav = pev.navigation;
            pevNav.selectOnRight = next;
            pev.navigation = pevNav;
            
            var nextNav = next.navigation;
            nextNav.selectOnLeft = pev;
            next.navigation = nextNav;
        }
        for (int i = 0; i < selectAreaList.Count; i++)
        {
            if (selectAreaList[i].Property == null)
                selectAreaList[i].SetSelectAbleAreaHide();
            else
            {
                switch (type)
                {
                    case SelectAreaType.NormalSelect:
                        selectAreaList[i].SetSelectAbleAreaVisiable(isShow);
                        break;
                    case SelectAreaType.SelectWithOutSelf:
                        if (selectAreaList[i].Position == stateMachine.CurrentActionData.ActionIndex)
                            continue;
                        selectAreaList[i].SetSelectAbleAreaVisiable(isShow);
                        break;
                    case SelectAreaType.SelectOnlyDead:
                        if (selectAreaList[i].Position == stateMachine.CurrentActionData.ActionIndex)
                            continue;
                        selectAreaList[i].SetSelectAbleAreaVisiableOnlyDead();
                        break;
                    default:
                        break;
                }

                // Collects every area active after the switch, even one left visible earlier, as a
                // navigation candidate.
                if (selectAreaList[i].SelectArea.gameObject.activeInHierarchy)
                {
                    selectAbleButtons.Add(selectAreaList[i].SelectArea);
                    if (isShow && !gotSelect)
                    {
                        gotSelect = true;
                        // Input locked by an earlier step is released after 0.15 seconds before
                        // focus moves to the first area.
                        if (SGPC.IsOnLockInput)
                        {
                            SGPC.ClearLastSelect();
                            SGPC.ClearSelectButton();
                            SGPC.UnlockGamePadInput(0.15f);
                        }
                        SGPC.BindDefaultButtonAndAutoSelect(selectAreaList[i].SelectArea);
                    }
                }
            }
        }

        if (selectAbleButtons.Count == 1)
        {
            clearLeftAndRightNav(selectAbleButtons[0]);
        }
        
        // Old left/right links are cleared first so chains from a previous call do not carry over.
        foreach (var item in selectAbleButtons)
        {
            clearLeftAndRightNav(item);
        }

        // Chains each area to the next without wrap-around: with areas A, B and C, A's right is B,
        // B's left is A and right is C, and C's left is B.
        Button tmpLast = null;
        for (int i = 0; i < selectAbleButtons.Count; i++)
        {
            if (tmpLast == null)
            {
                tmpLast =selectAbleButtons[i];
            }
            else
            {
                setPevLeftAndNextRightNav(tmpLast, selectAbleButtons[i]);
                tmpLast =selectAbleButtons[i];
            }
        }
    }

    #endregion

    #region オプションタイプを変更
    /// <summary>
    /// Applies the chosen mode. Manual sets the state machine to manual and, only during command
    /// input, brings the command group back with focus on attack, restores the back button if
    /// earlier characters have acted, and plays the group out again under forced random action;
    /// outside command input the group is played out. Auto takes effect only during command input
    /// when not already AUTOPLAYING. It hides the back button and starts auto mode. The skill list
    /// is hidden in every case.
    /// </summary>
    public void ChangeOptionType(int newOption)
    {
        CurrentOptionType = (BattleOptionType)newOption;
        Debug.Log("[Auto Setting] Change Option type " + CurrentOptionType.ToString());
        switch (CurrentOptionType)
        {
            case BattleOptionType.MANUAL:
                stateMachine.AutoPlayState = BattleAutoPlay.MANUAL;
                if (AllowChangeOptionType)
                {

                    SPSC.TopLevelDoPlay("ConnandGroup", "fl_in"); 
                    ConnandOptionGroup.GetComponent<CanvasGroup>().interactable = true;
                    
                    SGPC.lastSelect = NormalAttackBtn;
                    SGPC.BindDefaultButtonAndAutoSelect(NormalAttackBtn);
                    
                    if (!BackToLastBtn.gameObject.activeInHierarchy)
                    {
                        if (stateMachine.CharacterActionedStack.Count != 0)
                        {
                            BackToLastBtn.gameObject.SetActive(true);
                            CheckBackBtnPosition();
                        }
                    }
                    if (stateMachine.CurrentActionData != null)
                    {
                        stateMachine.CurrentActionData.CharacterSlot.SetAction(true);
                        if (stateMachine.CurrentActionData.CharacterSlot.Property.ForceRandomAction)
                        {
                            SPSC.TopLevelDoPlay("ConnandGroup", "fl_Out");
                            SGPC.BindDefaultButtonAndAutoSelect(null);
                        }
                    }
                }
                else
                {
                    ConnandGroupPlayOut();
                }
                break;
            case BattleOptionType.AUTO:
                if (AllowChangeOptionType && stateMachine.AutoPlayState != BattleAutoPlay.AUTOPLAYING)
                {
                    if ((stateMachine.state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemShowResult.ToString()))
                    {
                        break;
                    }
                    // Only MANUAL is promoted to AUTO; any other state that passed the check above
                    // is kept as it is.
                    if (stateMachine.AutoPlayState == BattleAutoPlay.MANUAL)
                    {
                        stateMachine.AutoPlayState = BattleAutoPlay.AUTO;
                    }

                    if (BackToLastBtn.gameObject.activeInHierarchy)
                    {
                        BackToLastBtn.gameObject.SetActive(false);
                    }

                    ConnandGroupPlayOut();
                    stateMachine.StartAUTO_MODE();
                }
                break;
            default:
                break;
        }
        SkillGroup.SetActive(false);
    }

    /// <summary>
    /// Disables the command group and plays its out animation unless the group's current state is
    /// already "fl_stop".
    /// </summary>
    public void ConnandGroupPlayOut()
    {
        var playOutOrFlStop = false;
        ConnandOptionGroup.GetComponent<CanvasGroup>().interactable = false;
        if (SPSC.topLevelCatch.ContainsKey("ConnandGroup") &&
            SPSC.topLevelCatch["ConnandGroup"].Container.currentState != null)
        {
            if (SPSC.topLevelCatch["ConnandGroup"].Container.currentState.name == "fl_stop")
            {
                playOutOrFlStop = true;
            }
        }
        if (!playOutOrFlStop)
            SPSC.TopLevelDoPlay("ConnandGroup", "fl_out");
    }

    /// <summary>
    /// Re-applies the current mode; DoBack uses it to restore the command group after the skill
    /// list closes.
    /// </summary>
    public void UpdateOptionType()
    {
        ChangeOptionType((int)CurrentOptionType);
    }
    #endregion

    #region バトルのAIの状態を変更する
    /// <summary>
    /// The argument is not read; the strategy is set to STRATEGY_POWER on every call.
    /// </summary>
    public void ChangeBattleStrategy(int newStrategy)
    {
        Debug.LogWarning("BattleAutoStrategyはSTRATEGY_POWERだけから、現在強制STRATEGY_POWERを設定している。\nもし新しい戦略タイプがあったらここを修正してください");
        CurrentAutoStrategy = BattleAutoStrategy.STRATEGY_POWER;
    }
    #endregion

    #region バトルスキルを呼び出す
    /// <summary>
    /// Opens the skill list for the acting character. It hides the log, plays the command group out
    /// and reuses pooled skill entries, creating more only when this character has more skills than
    /// the pool holds. It marks unaffordable costs, links gamepad navigation and shows the back
    /// button.
    /// </summary>
    public void OpenSkill()
    {
        if (BattleLogContainer.activeInHierarchy)
            BattleLogContainer.SetActive(false);
        LastInputCommandBtn = SkillBtn;
        void clearUpAndDownNav(Button target)
        {
            var targetNav = target.navigation;
            targetNav.selectOnUp = null;
            targetNav.selectOnDown = null;
            target.navigation = targetNav;
        }

        void setPevAndNextNav(Button pev, Button next)
        {
            var pevNav = pev.navigation;
            pevNav.selectOnDown = next;
            pev.navigation = pevNav;
            
            var nextNav = next.navigation;
            nextNav.selectOnUp = pev;
            next.navigation = nextNav;
        }
        
        // All pooled entries are closed first; the ones needed are refilled below.
        if (CharacterSkills.Count > 0)
        {
            foreach (var item in CharacterSkills)
            {
                item.DoClose();
            }
        }
        SPSC.TopLevelDoPlay("ConnandGroup", "fl_out");
        CommandCanvasGroup.interactable = false;
        SkillBtn.interactable = false;
        // Rebuilt on each open so SetAllSkillUnSelect touches only the entries shown now.
        currentActiveSkillInfo = new List<BattleCharacterSkillInfo>();
        BattleCharacterSlot characterSlot = stateMachine.CurrentActionData.CharacterSlot;
        List<DraCharacterSkill.SkillNamePack> skillData = characterSlot.UsableSkillList.Where(item => item.m_SystemType != DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_PASSIVE).ToList();

        var isKakusei = stateMachine.CurrentActionData.CharacterSlot.Property.isKakusei;
        for (int i = 0; i < skillData.Count; i++)
        {
            BattleCharacterSkillInfo skillInfo = null;
            if (i >= CharacterSkills.Count)
            {
                GameObject g = SkillSlotObj.LoadOrCreate();
                skillInfo = g.GetComponent<BattleCharacterSkillInfo>();
                CharacterSkills.Add(skillInfo);
            }

            if (skillInfo == null)
            {
                skillInfo = CharacterSkills[i].GetComponent<BattleCharacterSkillInfo>();
            }
            currentActiveSkillInfo.Add(skillInfo);

            // Choosing an entry unselects every shown entry and displays that skill's localized
            // description.
            skillInfo.SetData(skillData[i], () => { SetAllSkillUnSelect(); ShowSkillDescription(CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillInfo, skillInfo.SkillDescription)); });
            // Outside kakusei, a cost above the character's CP turns red, so CP 5 against a cost
            // text of 8 is red; in kakusei the cost is shown as 0 and stays white. The cost text
            // must parse as an integer.
            if (!isKakusei && characterSlot.Property.GetBP().GetCp() < int.Parse(skillInfo.MpCost.text))
            {
                skillInfo.MpCost.color = Color.red;
            }
            else
            {
                if (isKakusei)
                {
                    skillInfo.MpCost.text = "0";
                }
                skillInfo.MpCost.color = Color.white;
            }

            if (i == 0)
            {
                // The first skill receives default gamepad focus.
                SGPC.BindDefaultButtonAndAutoSelect(skillInfo.Self);
            }
        }

        // Clears old up/down links, then chains the main buttons and the detail buttons as two
        // separate columns in list order.
        foreach (var item in currentActiveSkillInfo)
        {
            clearUpAndDownNav(item.Self);
            clearUpAndDownNav(item.DetialBtn);
        }

        Button tmpSelfLast = null;
        Button tmpDetialLast = null;
        foreach (var item in currentActiveSkillInfo)
        {
            if (tmpSelfLast == null && tmpDetialLast == null)
            {
                tmpSelfLast = item.Self;
                tmpDetialLast = item.DetialBtn;
            }
            else
            {
                setPevAndNextNav(tmpSelfLast, item.Self);
                setPevAndNextNav(tmpDetialLast, item.DetialBtn);
                tmpSelfLast = item.Self;
                tmpDetialLast = item.DetialBtn;
            }
        }
        
        SkillGroup.SetActive(true);
        BackToLastBtn.gameObject.SetActive(true);
        CheckBackBtnPosition();
    }

    public void SetAllSkillUnSelect()
    {
        if (currentActiveSkillInfo.Count > 0)
        {
            for (int i = 0; i < currentActiveSkillInfo.Count; i++)
            {
                currentActiveSkillInfo[i].UnSelect();
            }
        }
    }

    public void ShowSkillDescription(string skillDescription)
    {
        AudioSystem.PlaySe("DRA_SE_141");
        SkillDescriptionContainer.SetActive(true);
        // Descriptions hold line breaks as a literal backslash-n, turned into real newlines here.
        SkillDescriptionText.text = skillDescription.Replace("\\n", "\n");
    }
    #endregion

    #region バトルのメッセージ制御
    /// <summary>
    /// Ignores empty messages. Otherwise it records the message in the history and shows it as a
    /// pooled log line with the given icon. When the third line is queued the oldest is released,
    /// so two lines stay visible.
    /// </summary>
    public void AddBattleMessage(string message, int iconIndex = -1)
    {
        if (message.Length < 1)
        {
            return;
        }
        Debug.Log("Got Message:" + message);
        BattleLogMessage.Enqueue(message);
        GameObject logInfo = BattleLogObj.LoadOrCreate();
        logInfo.GetComponent<BattleMessageInfo>().SetIcon(iconIndex);
        AudioSystem.PlaySe("V3_SE_212");
        logInfo.GetComponent<TextMeshProUGUI>().text = message;
        BattleLog.Enqueue(logInfo);
        if (BattleLog.Count >= 3)
        {
            BattleLogObj.Release(BattleLog.Dequeue());
        }
        if (!BattleLogContainer.activeInHierarchy)
        {
            BattleLogContainer.SetActive(true);
        }
    }

    /// <summary>
    /// Releases all visible log lines back to the pool; the text history is kept unless
    /// clearHistory is true.
    /// </summary>
    public void ClearBattleLogMessage(bool clearHistory = false)
    {
        if (clearHistory)
        {
            BattleLogMessage = new Queue<string>();
        }
        if (BattleLog.Count == 0) return;
        foreach (var item in BattleLog)
        {
            BattleLogObj.Release(item);
        }
        BattleLog = new Queue<GameObject>();
    }

    /// <summary>
    /// Steps through BattleSpeed with wrap-around: from index 2, +1 gives 0, and from 0, -1 gives
    /// 2. The index is saved under separate keys for Ikusei and other battles and applied through
    /// Time.timeScale. Does nothing once BattleFinished is set.
    /// </summary>
    public void ChangeBattleSpeed(int value)
    {
        if (BattleFinished) return;
        AudioSystem.PlaySe("DRA_SE_141");
        BattleSpeedIndex += value;
        if (BattleSpeedIndex >= BattleSpeed.Length)
            BattleSpeedIndex = 0;
        if (BattleSpeedIndex < 0)
            BattleSpeedIndex = BattleSpeed.Length - 1;
        if (isIkuseiMode)
            PlayerPrefs.SetInt("IkuseiBattleSpeed", BattleSpeedIndex);
        else
            PlayerPrefs.SetInt("OutGameBattleSpeed", BattleSpeedIndex);

        CurrentBattleSpeed = BattleSpeed[BattleSpeedIndex];
        Time.timeScale = CurrentBattleSpeed;

        UpdateSpeedOnObjects();
    }

    /// <summary>
    /// Restores the saved speed for the current mode, writing 0 first when no value exists; the
    /// stored index must lie within BattleSpeed, which ChangeBattleSpeed keeps true when it saves.
    /// </summary>
    public void UpdateBattleSpeed()
    {
        int CheckPlayerPrefsKey(string keyName, int defaultValue)
        {
            if (!PlayerPrefs.HasKey(keyName))
            {
                PlayerPrefs.SetInt(keyName, defaultValue);
            }

            return PlayerPrefs.GetInt(keyName);
        }
        BattleSpeedIndex = CheckPlayerPrefsKey(isIkuseiMode ? "IkuseiBattleSpeed" : "OutGameBattleSpeed", 0);
        CurrentBattleSpeed = BattleSpeed[BattleSpeedIndex];
        Time.timeScale = CurrentBattleSpeed;

        UpdateSpeedOnObjects();
    }

    void UpdateSpeedOnObjects()
    {
        for (int i = 0; i < SpeedOnObjs.Length; i++)
        {
            // Only the indicator matching the current index stays active.
            SpeedOnObjs[i].SetActive(i == BattleSpeedIndex);
        }
    }
    #endregion

    #region ステータスUIの制御
    /// <summary>
    /// Shows the black-light image and starts the given animator state at the given layer and time.
    /// </summary>
    public void PlayKakuseiCutInBattleTopBlackLight(string stateName, int layer, float normalizedTime)
    {
        CharacterKakuseiCutInBattleTopBlackLight.gameObject.SetActive(true);
        CharacterKakuseiCutInBattleTopBlackLight.GetComponent<Animator>().Play(stateName, layer, normalizedTime);
    }

    /// <summary>
    /// Returns a pooled image carrying the icon for effectKind, or null for a kind with no cached
    /// icon, so callers must handle null.
    /// </summary>
    public Image CreateStatus(DraIkuseiEnums.StatusEffectKind effectKind)
    {
        if (statusSpriteCatche.ContainsKey(effectKind))
        {
            var img = StatusObj.LoadOrCreate().GetComponent<Image>();
            img.sprite = statusSpriteCatche[effectKind];
            return img;
        }

        return null;
    }
    #endregion
    #region 失敗報酬の制御

    void CheckMission()
    {
        // The mission check opens only for hierarchy IDs up to 200, outside Ikusei mode, and while
        // the confirmation modal is not already open.
        if (BattleData.hierarchyID > 200 || isIkuseiMode || Browser.ExistModal("DraBattleConfirmModal"))
        {
            return;
        }

        SGPC.LockGamePadInputAndClearSelect(false);
        StartCoroutine(CheckingMissionProcess());
    }

    /// <summary>
    /// Blocks clicks on the battle canvas while the confirmation modal is up and restores them
    /// after it closes; in auto mode the last gamepad selection is cleared before input unlocks.
    /// </summary>
    IEnumerator CheckingMissionProcess()
    {
        canvasGroup.blocksRaycasts = false;
        var battleName = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(BattleData.hierarchyID);
        var option = new BattleConfirmModalOption();
        option.hierarchy_id = BattleData.hierarchyID;
        option.OKBtnCouldClick = true;
        option.LevelName = battleName.battle_Name;

        // The mission data is filled in by the DraBattleMenu found in the scene, writing into the
        // option passed by ref.
        FindObjectOfType<DraBattleMenu>().SetMissionData(ref option, BattleData.hierarchyID);
        option.confirmModalType = ConfirmModalType.CheckMission;
        yield return Browser.ShowModal<bool>("DraBattleConfirmModal",
            new ModalOption { Param = option }).AsCoroutine();
        canvasGroup.blocksRaycasts = true;
        if (CurrentOptionType == BattleOptionType.AUTO)
        {
            SGPC.lastSelect = null;
        }

        SGPC.UnlockGamePadInput(0.15f);
    }

    public void OnCheckMissionBtnClick()
    {
        // Touch mode only; on a gamepad the Left button reaches CheckMission instead.
        if (GameSetting.IsTouchMode)
        {
            AudioSystem.Common_DecideSe();
            CheckMission();
        }
    }
    
    #endregion

  

    /// <summary>
    /// Forces a win: marks the result, jumps the state machine to the result state, sets
    /// ModalResult to a new winning result and switches back to the BGM recorded at activation.
    /// </summary>
    public void DebugWin()
    {
        //勝利条件
        BattleResultData.IsBattleWin = true;
        stateMachine.state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
        ModalResult = new BattleResultData() { IsBattleWin = true };
        AudioSystem.SetBgm(lastBgm);
    }
    #region バトル操作
    //SkillGroupが開いてるか
    //キャラク3ション選択かどうか
    public void DoBack()
    {
        // Handles back in priority order. From target selection it returns to command input.
        // Otherwise it closes an open skill list with its out animation. Otherwise, on the
        // player's turn, it steps back to the previous character's action, or hides the back
        // button when none has acted yet.
        var allowBackToSelectCommand = stateMachine.state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemSelectTarget.ToString();
        var SkillGroupShow = SkillGroup.activeInHierarchy;
        var manual = stateMachine.CurrentTurnSet == TurnSet.PLAYER;
        // Read before the skill-list animation starts, so its callback uses the value from the
        // moment of the press.
        var IsAtDefaultActionIndex = stateMachine.CharacterActionedStack.Count == 0;
        if (allowBackToSelectCommand)
        {
            AudioSystem.Common_CancelSe();
            stateMachine.state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
            if (IsAtDefaultActionIndex)
            {
                BackToLastBtn.gameObject.SetActive(false);
            }
            DoSelectLastInputCommand();
            return;
        }

        if (SkillGroupShow && !onUiPlayableAnimation)
        {
            // The flag blocks further Cancel presses until the out animation's end event runs.
            onUiPlayableAnimation = true;
            AudioSystem.Common_CancelSe();
            SGPC.LockGamePadInputAndClearSelect(false);
            SGPC.ClearLastSelect();
            SPSC.TopLevelDoPlayWithEndEvent("SkillsContainer", "fl_out", false, () =>
            {
                onUiPlayableAnimation = false;
                SGPC.UnlockGamePadInput(0f);
                SkillGroup.SetActive(false);
                SkillDescriptionContainer.SetActive(false);               
                SkillBtn.interactable = true;
                UpdateOptionType();
                
                if (IsAtDefaultActionIndex)
                {
                    BackToLastBtn.gameObject.SetActive(false);
                }
                DoSelectLastInputCommand();
            });
            return;
        }

        if (manual)
        {
            if (!IsAtDefaultActionIndex)
            {
                AudioSystem.Common_CancelSe();
                stateMachine.ActionStepBack();
            }
            else
            {
                BackToLastBtn.gameObject.SetActive(false);
            }
        }
    }

    public void DoSelectLastInputCommand()
    {
        // Refocuses the last command button after a 0.1 second delay, only if the pad catcher is
        // enabled and the button is interactable.
        if (SGPC.enabled && LastInputCommandBtn != null && LastInputCommandBtn.interactable)
        {
            SGPC.BindDefaultButtonAndAutoSelect(LastInputCommandBtn, 0.1f);
        }
    }
    public void OnManualBtnclickAnimation()
    {
        SetAutoAndManualBtnAnimation(ManualButton);
    }
    public void OnAutoBtnClickAnimation()
    {
        SetAutoAndManualBtnAnimation(AutoButton);
    }

    /// <summary>
    /// Disables the pressed button during its "fl_ok" animation, then swaps which of the two
    /// buttons is shown and re-enables the pressed one for the next time it appears.
    /// </summary>
    void SetAutoAndManualBtnAnimation(Button oriBtn)
    {
        var anotherBtn = oriBtn == AutoButton ? ManualButton : AutoButton;
        oriBtn.interactable = false;
        oriBtn.gameObject.GetComponent<UIPlayable>().Play("fl_ok", () =>
        {
            anotherBtn.gameObject.SetActive(true);
            oriBtn.gameObject.SetActive(false);
            oriBtn.interactable = true;
        });
    }

    /// <summary>
    /// Touch mode only: the back button sits at y=428 while the first ally's select area is visible
    /// and at 328 otherwise.
    /// </summary>
    public void CheckBackBtnPosition()
    {
        if (GameSetting.IsTouchMode)
        {
            var needMove = BattleCharacterSlots[0].SelectArea.gameObject.activeInHierarchy;
            var newY = needMove ? 428f : 328f;
            BackToLastBtn.rectTransform().SetAnchoredPositionY(newY);
        }
    }

    public void OnGiveUpBtnClick()
    {
        // Touch buttons go through the gamepad handlers, so both inputs share the same checks.
        SGPC.Option_Start_ButtonDownUpAction();
    }

    public void OnBackBtnClick()
    {
        SGPC.Cancel_ButtonDownAction();
    }
    #endregion

    public void DoHideBattleModal()
    {

        // Fades the battle canvas out over half a second without closing the modal.
        DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 0f, 0.5f);
    }

    /// <summary>
    /// Releases effect textures held for this battle, clears the browser's skip-curtain flag, then
    /// closes at once or after a half-second fade.
    /// </summary>
    public void DOCLOSE(bool fade = false)
    {
        //解放中のテクスチャを消す
        if (GameSetting.UseEffectAbFile)
        {
            MonoSingleton<EffectSpawnManager>.Instance.ReleaseAllCacheTextures();
        }

        if (Browser.SkipCheckCurtain)
        {
            Browser.SkipCheckCurtain = false;
        }

        if (fade)
        {
            DOTween.To(() => canvasGroup.alpha, (x) => canvasGroup.alpha = x, 0f, 0.5f)
                .OnComplete(
                    () => Close()
                );
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// Command clicks are ignored unless BattleSystem allows command selection. An accepted click
    /// locks gamepad input, plays the button's "fl_ok" animation and clears the last selection.
    /// Attack also disables the command group and reports the normal attack to BattleSystem. The
    /// skill and special handlers send no choice to BattleSystem here, and the special handler
    /// leaves the command group interactable.
    /// </summary>
    public void OnAttackActionClick(UIPlayable uIPlayable)
    {
        // ゲームコントローラー操作をロックしている場合（リトライボタンと同じタイミング）はボタン操作を行わない
        if (!BattleSystem.Instance.IsAllowSelectCommandAction()) return;
        
        SGPC.LockGamePadInputAndClearSelect(false);
        AudioSystem.PlaySe("V3_SE_207");
        CommandCanvasGroup.interactable = false;
        uIPlayable.Play("fl_ok");
        SGPC.ClearLastSelect();
        BattleSystem.Instance.SetSelectedNormalAttack();
    }
    public void OnSkillActionClick(UIPlayable uIPlayable)
    {
        // ゲームコントローラー操作をロックしている場合（リトライボタンと同じタイミング）はボタン操作を行わない
        if (!BattleSystem.Instance.IsAllowSelectCommandAction()) return;
        
        SGPC.LockGamePadInputAndClearSelect(false);
        AudioSystem.PlaySe("V3_SE_207");
        CommandCanvasGroup.interactable = false;
        uIPlayable.Play("fl_ok");
        SGPC.ClearLastSelect();
    }
    public void OnSpecialSkillActionClick(UIPlayable uIPlayable)
    {
        // ゲームコントローラー操作をロックしている場合（リトライボタンと同じタイミング）はボタン操作を行わない
        if (!BattleSystem.Instance.IsAllowSelectCommandAction()) return;
        
        SGPC.LockGamePadInputAndClearSelect(false);
        AudioSystem.PlaySe("V3_SE_207");
        uIPlayable.Play("fl_ok");
        SGPC.ClearLastSelect();
    }

    #region Amb
    /// <summary>
    /// Preloads textures for every name in willUseSkills, sub-particles included, and waits until
    /// all loads settle. Names without particle data are skipped, with a warning only when the name
    /// is not empty. A rejected load also ends the wait, so one failure does not stall the fade.
    /// Without effect bundles it only yields one frame.
    /// </summary>
    IEnumerator WaitLoadEffects()
    {
        Debug.Log("Wait Load Effect");
        if (GameSetting.UseEffectAbFile)
        {
            List<IPromise<bool>> useEffects = new List<IPromise<bool>>();
            for (int i = 0; i < willUseSkills.Count; i++)
            {
                Promise<bool> promise = new Promise<bool>();
                EffectData.ParticleData data = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleName(willUseSkills[i]);
                if (data == null)
                {
                    if (willUseSkills[i].Length > 0)
                    {
                        Debug.LogWarning("Not Found Particle Data:" + willUseSkills[i]);
                    }
                    continue;
                }
                Debug.Log("Load Battle Effect Texture => " + data.TextureName);
                MonoSingleton<EffectSpawnManager>.Instance.LoadTempEffectTextureFromAbFile(promise, data.TextureName).AsPromise();
                useEffects.Add(promise);
                if (data.SubParticleIdList.Count > 0)
                {
                    foreach (var subId in data.SubParticleIdList)
                    {
                        Promise<bool> subPromise = new Promise<bool>();
                        EffectData.ParticleData subData =
                            DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleId(subId);
                        Debug.Log("Load Battle Effect Sub Texture => " + subData.TextureName);
                        MonoSingleton<EffectSpawnManager>.Instance
                            .LoadTempEffectTextureFromAbFile(subPromise, subData.TextureName).AsPromise();
                        useEffects.Add(subPromise);
                    }
                }
            }

            bool isLoadEffectDown = false;
            Promise<bool>.All(useEffects).Then(res =>
            {
                isLoadEffectDown = true;
            }).Catch(e =>
            {
                Debug.Log("Load Effect Reject Exception");
                isLoadEffectDown = true;
            })
            ;
            yield return new WaitUntil(() => isLoadEffectDown);

        }

        yield return null;
        Debug.Log("End Load Effect");
    }

    /// <summary>
    /// Effect names loaded in every battle; GetSkillNames and GetCharacterSkillNames append to it,
    /// and nothing in this class removes entries, so names collected in one activation remain for
    /// later ones on the same instance.
    /// </summary>
    List<string> willUseSkills = new List<string>
    {
        "effect_001",
        "effect_002",
        "effect_003",
        "effect_004",
        "effect_053",
        "effect_008",
        "effect_010"
    };
    

    /// <summary>
    /// Resets a command button's navigation to mode None with no up/down links, so only the buttons
    /// collected as active are relinked by SettingInclinationSkillText.
    /// </summary>
    private void checkCommandNav(ref Button t, string groupName, List<Button> activeButtons)
    {
        var nav = t.navigation;
        nav.mode = Navigation.Mode.None;
        nav.selectOnUp = null;
        nav.selectOnDown = null;
        t.navigation = nav;
        if (t.interactable)
        {
            SPSC.LowLevelDoPlay(groupName, "fl_in");
            activeButtons.Add(t);
            return;
        }
        SPSC.LowLevelDoPlay(groupName, "fl_disable");
    }
    #endregion
}
