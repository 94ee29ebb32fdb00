/*
 * Runs the command-selection side of a turn-based battle. It walks the player party through
 * choosing actions, fills in actions automatically for auto play, confused characters and enemies,
 * then hands the decided turn to the execution states. Each actor's choice lives in an ActionData
 * whose BattleMessage gathers the action type, skill, target group, target positions and target
 * properties. Player actors move from CharacterUnActionQueue into CurrentActionData and onto
 * CharacterActionedStack, with ActionStepNext driving each hand-off before the enemy queue is
 * filled and decided in one pass. Automatic choices chain CheckCharacterCurrentStatus (which
 * situation applies), PickAction (a weighted draw among that situation's actions) and FinishAction
 * (which skill and which targets). Per-turn claim lists stop later actors from reusing a heal,
 * cleanse or revive target an earlier actor already took, and they are emptied once the whole turn
 * is decided.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static DraCharacterSkill;
using static DraIkuseiEnums;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// MonoBehaviour that owns the per-turn selection state. Other code reaches it through the static
/// Instance. The state object held in state_ moves the battle between phases, and the LastState
/// string it exposes gates which public entry points may run.
/// </summary>
public class BattleSystem : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if a second BattleSystem wakes up, its reference replaces the first one.
    /// </summary>
    public static BattleSystem Instance;
    public BattleModal battleModal;
    public Animator kakuseiTextAnimator;
    public BattleEffectController BattleEffectController;
    public bool isKakuseiPlayerAttacking; //覚醒中の攻撃者が味方か

    /// <summary>
    /// Routines queued during playback; Update starts them on the next frame.
    /// </summary>
    public List<IEnumerator> runtimeCoroutines = new List<IEnumerator>();
    /// <summary>
    /// Update ticks this every frame. Its LastState string is compared with BattleSystemStates
    /// names to decide whether command input and ActionStepNext are allowed.
    /// </summary>
    public BattleSystemState state_;
    /// <summary>
    /// Re-entry guard for ActionStepNext. It is set while a step is running and cleared just before
    /// the switch to the command or action-execution state, so a second call that overlaps the
    /// first is rejected.
    /// </summary>
    bool onDoingNextAction;
    /// <summary>
    /// Incremented once per NewTurn and not reset anywhere in this class.
    /// </summary>
    public int TurnCounter;
    public BattleMissionRecord MissionRecord;
    public BattleAutoPlay AutoPlayState;
    public TextMeshProUGUI DebugLogSpeedText;

    /// <summary>
    /// One actor's pending or decided action. The BattleMessage carries everything execution needs,
    /// and the slot and index identify who acts.
    /// </summary>
    public class ActionData
    {
        /// <summary>
        /// Copied into the message's partyIndex. For enemies it is the slot's Position, and
        /// SetSelectedSkill indexes the slot lists with it.
        /// </summary>
        public PartyIndex ActionIndex;
        public string Name;
        public BattleCharacterSlot CharacterSlot;
        public BattleMessage ActionMessage;
    }

    /// <summary>
    /// Deferred state changes. Update pops at most one per frame, so the most recently pushed state
    /// is applied first.
    /// </summary>
    private Stack<BattleSystemState.BattleSystemStates> changeStateStack = new Stack<BattleSystemState.BattleSystemStates>();

    public Dictionary<int, Queue<ActionData>> TurnLog = new Dictionary<int, Queue<ActionData>>();

    /// <summary>
    /// Player actors still waiting to choose this turn. ActionStepNext dequeues from the front and
    /// ActionStepBack pushes actors back onto the front.
    /// </summary>
    public Queue<ActionData> CharacterUnActionQueue = new Queue<ActionData>();

    /// <summary>
    /// Player actors whose choice is made automatically. ActionStepNext resolves them all with
    /// SKILL_RANDOM once the manual queue is empty.
    /// </summary>
    public Queue<ActionData> CharacterRandomActionQueue = new Queue<ActionData>();
    /// <summary>
    /// Player actions already decided this turn, newest on top. ActionStepBack pops from it to
    /// reopen the previous actor's command.
    /// </summary>
    public Stack<ActionData> CharacterActionedStack = new Stack<ActionData>();
    /// <summary>
    /// Claim lists for uchikeshi, heal, recovery and revive targets. FinishAction adds every slot
    /// it targets and skips slots already present. CheckCharacterCurrentStatus also consults them,
    /// and ActionStepNext empties all four after both sides have decided.
    /// </summary>
    public List<BattleCharacterSlot> UchikeshiList = new List<BattleCharacterSlot>();
    public List<BattleCharacterSlot> HealList = new List<BattleCharacterSlot>();
    public List<BattleCharacterSlot> RecoverList = new List<BattleCharacterSlot>();
    public List<BattleCharacterSlot> ReviveList = new List<BattleCharacterSlot>();

    /// <summary>
    /// Enemy actors queued by CheckEnemyActionCharacter and drained completely by EnemyDoSetAction
    /// within the same call chain.
    /// </summary>
    public Queue<ActionData> EnemyUnActionQueue = new Queue<ActionData>();
    public Stack<ActionData> EnemyActionedStack = new Stack<ActionData>();

    public Queue<ActionData> TurnActionLogQueue = new Queue<ActionData>();

    /// <summary>
    /// The actor being decided. It is null between actors and after NewTurn. APFT and
    /// PushLastActionCharacter push it onto the matching stack and null it.
    /// </summary>
    public ActionData CurrentActionData = new ActionData();

    /// <summary>
    /// Delay in seconds that ActionStepNext waits before moving to the next actor. It is skipped
    /// entirely while auto play is running.
    /// </summary>
    public float ShowLogWaitTime = 0.1f;
    public float OneSecWaitTime = 1;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Hands the state object this system and the shared state manager before the first
        // UpdateState call in Update. It also starts a fresh mission record for this battle.
        state_.Initial(this, BattleSystemSystem.Instance.stateManager_, state_);
        MissionRecord = new BattleMissionRecord();
    }


    // Update is called once per frame
    void Update()
    {
        // Order within a frame: the current state updates first, then routines queued during it
        // start, and only then is one deferred state change applied.
        if (state_ != null)
        {
            state_.UpdateState();
        }
        // Starting and then clearing keeps each queued routine from starting twice. Routines
        // queued later in the frame wait for the next Update.
        runtimeCoroutines.ForEach(routine => StartCoroutine(routine));
        runtimeCoroutines.Clear();
        if (changeStateStack.Count > 0)
        {
            state_.ChangeState(changeStateStack.Pop());
        }
    }
    
    /// <summary>
    /// In a training battle, keeps the training character's HP in the training data after each hit.
    /// </summary>
    public void CheckIkuseiSMDM()
    {
        // Only slot 0 is checked. When it is flagged as the training character, its current battle
        // HP is written back so the training data matches the battle.
        if (battleModal.BattleCharacterSlots[0].isAtIkusei)
        {
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp = battleModal.BattleCharacterSlots[0].Property.GetBP().GetCurrentHp();
        }
    }

    public void AddStateChangeStack(BattleSystemState.BattleSystemStates nextState)
    {
        // The change takes effect on a later Update, not immediately, unlike calling
        // state_.ChangeState directly.
        changeStateStack.Push(nextState);
    }
    
    /// <summary>
    /// Starts a new round by replacing both sides' pending and decided containers with empty ones.
    /// CharacterRandomActionQueue, the claim lists and TurnLog are left untouched here.
    /// </summary>
    public void NewTurn()
    {
        CharacterUnActionQueue = new Queue<ActionData>();
        CharacterActionedStack = new Stack<ActionData>();
        EnemyUnActionQueue = new Queue<ActionData>();
        EnemyActionedStack = new Stack<ActionData>();

        // Each round begins on the player side. CheckEnemyActionCharacter flips this to ENEMY when
        // enemy decisions start.
        CurrentTurnSet = TurnSet.PLAYER;

        CurrentActionData = null;
        TurnCounter++;
    }

    public TurnSet CurrentTurnSet = TurnSet.PLAYER;

    /// <summary>
    /// Makes the given action current and fills its message with this system, the side, the party
    /// index, the actor's property and display name. The action's ActionMessage and CharacterSlot
    /// must already be set, because both are dereferenced.
    /// </summary>
    private void bindNewActionToCurrent(ActionData action, TurnSet group)
    {
        CurrentActionData = action;
        CurrentActionData.ActionMessage.system = this;
        CurrentActionData.ActionMessage.turnSet = group;
        CurrentActionData.ActionMessage.partyIndex = CurrentActionData.ActionIndex;
        CurrentActionData.ActionMessage.currentCharacterProperty = CurrentActionData.CharacterSlot.Property;
        CurrentActionData.ActionMessage.ActionCharacterName = CurrentActionData.CharacterSlot.GetBattleName();
        CurrentActionData.Name = CurrentActionData.CharacterSlot.Name.text;
    }

    public void SetActionCharacter(ActionData actionData)
    {
        bindNewActionToCurrent(actionData, TurnSet.PLAYER);
        var ActiveButtons = new List<Button>();
        // Local helper run per command button. It removes automatic up and down navigation and
        // plays the group's "fl_in" animation if the button is enabled, or "fl_disable" if not.
        // Enabled buttons are collected in ActiveButtons for explicit chaining afterwards.
        void bar(ref Button t, string groupName)
        {
            var navi = t.navigation;
            navi.mode = Navigation.Mode.None;
            navi.selectOnUp = null;
            navi.selectOnDown = null;
            t.navigation = navi;

            if (t.interactable)
            {
                battleModal.SPSC.LowLevelDoPlay(groupName, "fl_in");
                ActiveButtons.Add(t);
            }
            else
            {
                battleModal.SPSC.LowLevelDoPlay(groupName, "fl_disable");
            }
        }
        Debug.Log("CurrentAction:" + CurrentActionData.ActionMessage.ActionCharacterName);

        if (CurrentActionData.CharacterSlot != null)
        {
            // The awakening toggle starts off for every actor's command. SetSelectedKakusei flips
            // it, and pickTargetSkills ignores MP costs while it is on.
            CurrentActionData.ActionMessage.currentCharacterProperty.isKakusei = false;
        }

        // The inclination-skill button follows the slot's flag only in training mode; outside it
        // the button is always disabled. In training mode its label key defaults to the sports
        // text unless the inclination type is Intelligence or Variety.
        battleModal.InclinationSkillBtn.interactable = CurrentActionData.CharacterSlot.isCanUseInclinationSkill;
        if (!battleModal.isIkuseiMode)
        {
            battleModal.InclinationSkillBtn.interactable = false;
        }
        else
        {
            var nameRef = "battle_command_sports";
            switch (CurrentActionData.CharacterSlot.Data.CharacterInfo.InclinationType)
            {
                case InclinationType.Intelligence:
                    nameRef = "battle_command_intelli";
                    break;
                case InclinationType.Variety:
                    nameRef = "battle_command_variety";
                    break;
            }

            battleModal.InclinationSkillBtnText.text = GetIkuseiText(nameRef);
        }

        // Marks the slot as acting, with the second argument telling it whether the battle option
        // is AUTO.
        CurrentActionData.CharacterSlot.SetAction(true, battleModal.CurrentOptionType == BattleOptionType.AUTO);
        // The skill button is enabled only when the character may use skills and has at least one
        // usable skill whose system type is not passive.
        if (!CurrentActionData.CharacterSlot.Property.NoSkill)
        {
            if (CurrentActionData.CharacterSlot.UsableSkillList
                    .Where(item => item.m_SystemType != SkillInclination.SKILL_INCLINATION_PASSIVE).Count() > 0)
            {
                battleModal.SkillBtn.interactable = true;
            }
            else
            {
                battleModal.SkillBtn.interactable = false;
            }
        }
        else
        {
            battleModal.SkillBtn.interactable = false;
        }

        // Awakening gauge, compared against 50 and 100. The button label gets "100％" only at
        // exactly 100; anything from 50 to 99 shows "50％" (for example, 75 shows "50％"). Below 50
        // the button is disabled.
        var kakuseiCompletePercent = CurrentActionData.CharacterSlot.Property.GetBP().GetKakusei();
        battleModal.InclinationSkillImage.sprite = battleModal.CharacterInclinationType[(int)CurrentActionData.CharacterSlot.Data.CharacterInfo.InclinationType];

        battleModal.KakuseiBtnText.color = Color.black;
        battleModal.KakuseiBtnText.text = GetBattleText("battle_menu_kakusei");
        kakuseiTextAnimator.SetBool("OnKakusei", false);
        // Resets the awakening text animation to Idle so that a previous actor's selecting
        // animation does not carry over.
        kakuseiTextAnimator.Play("Idle", -1);
        if (kakuseiCompletePercent >= 50)
        {
            if (kakuseiCompletePercent == 100)
            {
                battleModal.KakuseiBtnText.text += "100％";
            }
            else
            {
                battleModal.KakuseiBtnText.text += "50％";
            }
            battleModal.KakuseiBtn.interactable = true;
        }
        else
        {
            battleModal.KakuseiBtn.interactable = false;
        }

        // A character forced to act randomly gets no usable commands. All four buttons are
        // disabled and its action is filled in automatically instead.
        if (CurrentActionData.CharacterSlot.Property.ForceRandomAction)
        {
            battleModal.NormalAttackBtn.interactable = false;
            battleModal.SkillBtn.interactable = false;
            battleModal.KakuseiBtn.interactable = false;
            battleModal.InclinationSkillBtn.interactable = false;
        }
        else
        {
            battleModal.NormalAttackBtn.interactable = true;
        }

        // Must run after every interactable flag above has been set, because the helper reads
        // interactable to decide which animation to play and which buttons to chain.
        bar(ref battleModal.NormalAttackBtn, "Attack");
        bar(ref battleModal.SkillBtn, "Skill");
        bar(ref battleModal.KakuseiBtn, "SpecialSkill");
        bar(ref battleModal.InclinationSkillBtn, "InclinationSkill");
        // Links consecutive enabled buttons, in Attack, Skill, Special skill, Inclination order,
        // with explicit up and down navigation. For example, if only Attack and Kakusei are
        // enabled, Attack's down goes to Kakusei and Kakusei's up goes to Attack. With one or zero
        // enabled buttons, navigation stays None.
        if (ActiveButtons.Count > 1)
        {
            Button lastB = null;
            foreach (var btn in ActiveButtons)
            {
                if (lastB != null)
                {
                    var lNavi = lastB.navigation;
                    lNavi.mode = Navigation.Mode.Explicit;
                    lNavi.selectOnDown = btn;
                    lastB.navigation = lNavi;
                    var cNavi = btn.navigation;
                    cNavi.mode = Navigation.Mode.Explicit;
                    cNavi.selectOnUp = lastB;
                    btn.navigation = cNavi;
                    lastB = btn;
                }
                else
                {
                    lastB = btn;
                }
            }
        }
        battleModal.CurrentTurnCharacterName.text = CurrentActionData.CharacterSlot.Name.text;
    }

    public void SetActionEnemy(ActionData actionData)
    {
        // Enemies only need the message binding; no command UI is prepared for them.
        bindNewActionToCurrent(actionData, TurnSet.ENEMY);
    }


    #region AUTO MODE Function

    public void StartAUTO_MODE()
    {
        // Only the AUTO option moves to AUTOPLAYING and starts the first automatic choice. Calling
        // this in any other auto-play state does nothing.
        if (AutoPlayState == BattleAutoPlay.AUTO)
        {
            AutoPlayState = BattleAutoPlay.AUTOPLAYING;
            PlayerAutoPlay();
        }
    }

    /// <summary>
    /// Picks the current player actor's action without input, then advances with ActionStepNext.
    /// The order is: check awakening, try the training inclination skill, and otherwise fall
    /// through to the common AI via FinishAction.
    /// </summary>
    public void PlayerAutoPlay()
    {
        Debug.Log("[Auto Setting] Auto");
        // With no current actor there is nothing to decide, so auto play drops back to MANUAL
        // instead of advancing.
        if (CurrentActionData == null)
        {
            AutoPlayState = BattleAutoPlay.MANUAL;
            return;
        }

        if (AutoPlayState != BattleAutoPlay.MANUAL)
        {
            // Reads the current state of the BattleOperation UI group. The switch-to-auto
            // animation is played only if that group is not already in its auto state.
            var state = battleModal.SPSC.topLevelCatch["BattleOperation"].Container.currentState;
            
            if (state == null || state.name != "fl_in_auto")
            {
                battleModal.SPSC.TopLevelDoPlay("BattleOperation", "fl_switch_to_auto");
            }
        }

        var commonAiStatus = CheckCharacterCurrentStatus(CurrentActionData.CharacterSlot);
        // When the status check reports that awakening is available, the flag is toggled on. It
        // was reset to off when the actor was set, so the later skill search can ignore MP costs.
        if (commonAiStatus.AiStatus == CommonAiStatus.CAN_USE_KAKUSEI)
        {
            SetSelectedKakusei(ref CurrentActionData);
        }

        var bP = CurrentActionData.CharacterSlot.Property.GetBP();
        bool TriggerIkuseMode = false;
        
        // In training mode, a character allowed to use its inclination skill tries it with
        // Random.Range(0, 101) < 70, which is 70 of 101 equally likely values.
        if (battleModal.isIkuseiMode && CurrentActionData.CharacterSlot.isCanUseInclinationSkill)
        {
            if (UnityEngine.Random.Range(0, 101) < 70)
            {
                var canUseInclinationSkill = false;
                var playerSkillChange =
                    CurrentActionData.CharacterSlot.Property.GetCurrentSkillEffect_Status();
                // The character's training attack plus its current strength modifier, floored at
                // 0. It is the damage estimate that checkEnemyHp compares against.
                int atk = Mathf.Max(CurrentActionData.CharacterSlot.Property.ikuseiATK + playerSkillChange.GetStr(), 0);
                // Sets canUseInclinationSkill when any living enemy has more current HP than atk,
                // meaning a plain hit would not finish that enemy. It stops at the first such
                // enemy.
                void checkEnemyHp()
                {
                    foreach (var eslot in battleModal.BattleEnemySlots)
                    {
                        if (eslot.IsAlive())
                        {
                            if (eslot.Property.GetBP().GetCurrentHp() > atk)
                            {
                                canUseInclinationSkill = true;
                                return;
                            }
                        }
                    }
                }
                switch (CurrentActionData.CharacterSlot.Data.CharacterInfo.InclinationType)
                {
                    case InclinationType.Sports:
                        // Sports characters run the HP check only when the game master exists and
                        // the player's current stop square type name does not contain
                        // "BattleZako". Otherwise the skill is not used.
                        if (DRAGameMaster.Instance != null && !DRAGameMaster.Instance.Player.currentStopMasu.masuType.ToString().Contains("BattleZako"))
                        {
                            checkEnemyHp();
                        }

                        break;
                    case InclinationType.Intelligence:
                        checkEnemyHp();

                        break;
                    case InclinationType.Variety:
                        // Variety characters use the skill only when current HP is below half of
                        // max HP; the enemy check is not used for them.
                        if (bP.GetCurrentHp() < bP.GetHp() / 2)
                        {
                            canUseInclinationSkill = true;
                        }

                        break;
                }

                if (canUseInclinationSkill)
                {
                    TriggerIkuseMode = true;
                    SetInclinationSkillAction();
                }
            }
        }
        
        // The common AI runs only if the inclination skill was not chosen. Both paths end in the
        // ActionStepNext below.
        if (!TriggerIkuseMode)
        {
            FinishAction(ref CurrentActionData, PickAction(commonAiStatus));
        }

        // Run as a coroutine because ActionStepNext waits on dialogs and timers before moving to
        // the next actor.
        StartCoroutine(ActionStepNext());
    }

    /// <summary>
    /// Turns an abstract AI action into a concrete message on actionData. It filters affordable
    /// skills by AI attribute, picks one, binds targets, and claims them in the per-turn lists.
    /// Whenever no skill or no valid target is left, the message falls back to a normal attack.
    /// </summary>
    void FinishAction(ref ActionData actionData, CommonAiActions action)
    {
        var isEmpty = false;
        // Only skills the actor can pay for are considered, or every usable skill while awakening
        // is on.
        var usableSkillsList = pickTargetSkills(actionData.CharacterSlot);

        DraCharacterSkill.CharacterSkillBase finalSkill = new CharacterSkillBase();
        BattleCharacterSlot finalTarget = null;
        bool isAOESkill = false;

        var forceRandom = actionData.CharacterSlot.Property.ForceRandomAction;
        // Treats action values above NORMAL_ATTACK as skill-type actions. With nothing affordable,
        // the action becomes a normal attack at once, and the final fallback is not triggered a
        // second time.
        if (usableSkillsList.Count == 0 && action > CommonAiActions.NORMAL_ATTACK)
        {
            isEmpty = true;
            action = CommonAiActions.NORMAL_ATTACK;
        }
        List<KeyValuePair<CharacterSkillBase, SkillRating>> result = new List<KeyValuePair<CharacterSkillBase, SkillRating>>();

        switch (action)
        {
            // The five rated skill actions share one path. Each filters the affordable skills to
            // its own AI attributes, rates them with calculSkillValue, and takes the highest-rated
            // skill and target.
            case CommonAiActions.SKILL_ATTACK:
            case CommonAiActions.SKILL_ATTACK_ENCHANT:
            case CommonAiActions.SKILL_BADSTATUS:
            case CommonAiActions.SKILL_DEFENSE:
            case CommonAiActions.SKILL_DEFENSE_WALL:
                List<SkillAIAttribute> pickSkillTypes;
                switch (action)
                {
                    case CommonAiActions.SKILL_ATTACK:
                        // A generic SKILL_ATTACK also accepts attack-enchant, bad-status and
                        // defense-wall skills. The other four cases keep only their single
                        // attribute.
                        pickSkillTypes = new List<SkillAIAttribute>
                        {
                            SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK,
                            SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK_ENCHANT,
                            SkillAIAttribute.SKILL_AI_ATTRIBUTE_BADSTATUS,
                            SkillAIAttribute.SKILL_AI_ATTRIBUTE_DEFENSE_WALL
                        };
                        usableSkillsList.RemoveAll(i => !(pickSkillTypes.Contains(i.m_AIAttribute)));
                        break;
                    case CommonAiActions.SKILL_ATTACK_ENCHANT:
                        usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK_ENCHANT);
                        break;
                    case CommonAiActions.SKILL_BADSTATUS:
                        usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_BADSTATUS);
                        break;
                    case CommonAiActions.SKILL_DEFENSE:
                        usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_GUARD);
                        break;
                    case CommonAiActions.SKILL_DEFENSE_WALL:
                        usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_DEFENSE_WALL);
                        break;
                }
                isEmpty = usableSkillsList.Count == 0;
                
                if(isEmpty)
                    break;
                
                // Each entry is one skill paired with its chosen target and rating. Skills with no
                // positive-rated target are already dropped, so an empty result falls back to a
                // normal attack.
                result = calculSkillValue(actionData, usableSkillsList);
                
                if (result.Count == 0)
                {
                    isEmpty = true;
                    break;
                }
                
                #region CalculateResult
                {
                    // Groups the rated skills by points, then takes a random skill from the
                    // highest-points group. For example, ratings 1, 2 and 2 give groups {1} and
                    // {2}, and one of the two skills rated 2 is picked at random.
                    Dictionary<float, List<KeyValuePair<CharacterSkillBase, SkillRating>>> resultResort =
                        new Dictionary<float, List<KeyValuePair<CharacterSkillBase, SkillRating>>>();
                    foreach (var pair in result)
                    {
                        if (!resultResort.ContainsKey(pair.Value.Points))
                        {
                            resultResort.Add(pair.Value.Points,
                                new List<KeyValuePair<CharacterSkillBase, SkillRating>> {pair});
                        }
                        else
                        {
                            resultResort[pair.Value.Points].Add(pair);
                        }
                    }

                    var nameResorbPointSort = resultResort.Keys.ToList();
                    nameResorbPointSort.Sort((a, b) => a.CompareTo(b));

                    var pickResult = Random.Range(0, resultResort[nameResorbPointSort.Last()].Count);
                    finalSkill = resultResort[nameResorbPointSort.Last()][pickResult].Key;

                    finalTarget = resultResort[nameResorbPointSort.Last()][pickResult].Value.Target;
                    isAOESkill = finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL ||
                                 finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL;
                }
                #endregion
                
                // Whole-side skills keep the targets SetSelectedSkill draws. Single-target skills
                // then have those targets replaced by the rated target, unless the actor is
                // confused, in which case SetSelectedSkill's random pick stands.
                if (finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL ||
                    finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL)
                {
                    SetSelectedSkill(finalSkill, actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                    break;
                }
                else
                {
                    SetSelectedSkill(finalSkill, actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                    if (!forceRandom)
                    {
                        //単体攻撃の場合は、最終的な対象者を再設定する
                        if (!isAOESkill && finalTarget != null)
                        {
                            bindTarget(ref actionData, new List<BattleCharacterSlot> {finalTarget});
                        }
                    }
                }
                break;
            case CommonAiActions.SKILL_UCHIKESHI:
                // Cleansing uses the first affordable uchikeshi skill and then looks for the
                // same-side slot with the most clearable states.
                usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_UCHIKESHI);
                isEmpty = usableSkillsList.Count == 0;
                
                if(isEmpty)
                    break;
                
                SetSelectedSkill(usableSkillsList.First(), actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                
                isAOESkill = usableSkillsList.First().m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL ||
                             usableSkillsList.First().m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL;
                
                List<BattleCharacterSlot> checkList = new List<BattleCharacterSlot>();
                List<KeyValuePair<BattleCharacterSlot, int>> resortResult = new List<KeyValuePair<BattleCharacterSlot, int>>();

                var group = actionData.CharacterSlot.CharacterGroup;
                switch (group)
                {
                    case TurnSet.PLAYER:
                        checkList = battleModal.BattleCharacterSlots.Where(i => i.IsAlive()).ToList();
                        break;
                    case TurnSet.ENEMY:
                        checkList = battleModal.BattleEnemySlots.Where(i => i.IsAlive()).ToList();
                        break;
                }

                foreach (var check in checkList)
                {
                    // Counts states from EXCITE up to, but not including, KIZETSU, plus any
                    // MAHOHANSYA. These are the states this action treats as worth clearing.
                    resortResult.Add(
                        new KeyValuePair<BattleCharacterSlot, int>(
                            check,
                            check.Property.currentSkillStates.Where(i => i.statusEffectKind >= StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE && i.statusEffectKind < StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU || i.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_MAHOHANSYA).ToList().Count
                            )
                        );
                }

                // Ascending sort by count, so Last() is the slot with the most clearable states.
                // Slots already claimed by another actor this turn are removed first.
                if (resortResult.Count > 1)
                    resortResult.Sort((a, b) => a.Value.CompareTo(b.Value));

                resortResult.RemoveAll(i => UchikeshiList.Contains(i.Key));

                // A single-target skill is pointed at the top slot. If even that slot has no
                // clearable state, or no unclaimed slot is left, the skill is dropped and a normal
                // attack follows.
                if (resortResult.Count > 0)
                {
                    if (resortResult.Last().Value > 0)
                    {
                        if (!isAOESkill)
                        {
                            bindTarget(ref actionData, new List<BattleCharacterSlot> {resortResult.Last().Key});
                        }
                    }
                    else
                    {
                        actionData.ActionMessage.skill = null;
                        isEmpty = true;
                    }
                }
                else
                {
                    actionData.ActionMessage.skill = null;
                    isEmpty = true;
                }
                
                if(isEmpty)
                    break;
                List<BattleCharacterSlot> targetResult = new List<BattleCharacterSlot>();
                // Claims every final target in UchikeshiList. Only targets not already claimed
                // remain; if none remain, the skill is dropped.
                foreach (CharacterPropertyBase.BattleProperty target in actionData.ActionMessage.targetsProperty)
                {
                    if (!UchikeshiList.Contains(target.BattleSlot))
                    {
                        targetResult.Add(target.BattleSlot);
                        UchikeshiList.Add(target.BattleSlot);
                    }
                }

                if (targetResult.Count > 0)
                {
                    if (!isAOESkill)
                    {
                        bindTarget(ref actionData, targetResult);
                    }
                }
                else
                {
                    isEmpty = true;
                    actionData.ActionMessage.skill = null;
                }
                break;
            case CommonAiActions.SKILL_HEAL:
                // Healing uses the first affordable heal skill. A single-target heal goes to the
                // living same-side slot with the lowest current HP.
                usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_HEAL);
                isEmpty = usableSkillsList.Count == 0;

                if (isEmpty)
                    break;

                finalSkill = usableSkillsList.First();

                isAOESkill = finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL ||
                             finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL;
                
                if (isAOESkill)
                {
                    SetSelectedSkill(finalSkill, actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                }
                else
                {
                    SetSelectedSkill(finalSkill, actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                    List<BattleCharacterSlot> group2 = new List<BattleCharacterSlot>();
                    var groupHeal = actionData.CharacterSlot.CharacterGroup;
                    switch (groupHeal)
                    {
                        case TurnSet.PLAYER:
                            group2 = battleModal.BattleCharacterSlots.Where(i => i.IsAlive()).ToList();
                            break;
                        case TurnSet.ENEMY:
                            group2 = battleModal.BattleEnemySlots.Where(i => i.IsAlive()).ToList();
                            break;
                    }
                    if (group2.Count > 1)
                    {
                        group2.Sort((a, b) => a.Property.GetBP().GetCurrentHp().CompareTo(b.Property.GetBP().GetCurrentHp()));
                    }
                    bindTarget(ref actionData, new List<BattleCharacterSlot> {group2.First()});
                }
                // Claims the heal targets in HealList. If every target is already claimed by an
                // earlier actor this turn, the heal is dropped and a normal attack follows.
                List<BattleCharacterSlot> healTargetList = new List<BattleCharacterSlot>();
                foreach (CharacterPropertyBase.BattleProperty t in actionData.ActionMessage.targetsProperty)
                {
                    if (!HealList.Contains(t.BattleSlot))
                    {
                        healTargetList.Add(t.BattleSlot);
                        HealList.Add(t.BattleSlot);
                    }
                }

                if (healTargetList.Count > 0)
                {
                    if (!isAOESkill)
                    {
                        bindTarget(ref actionData, healTargetList);
                    }
                }
                else
                {
                    isEmpty = true;
                    actionData.ActionMessage.skill = null;
                }
                healTargetList.Clear();
                break;
            case CommonAiActions.SKILL_RECOVERY:
                // Recovery uses the first affordable recovery skill. A single-target recovery goes
                // to the unclaimed living same-side slot with the most states in the range from
                // POISON up to, but not including, EXCITE.
                usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_RECOVERY);
                isEmpty = usableSkillsList.Count == 0;

                if (isEmpty)
                    break;

                finalSkill = usableSkillsList.First();

                isAOESkill = finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL ||
                             finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL;
                
                if (isAOESkill)
                {
                    SetSelectedSkill(finalSkill, actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                }
                else
                {
                    SetSelectedSkill(finalSkill, actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                    List<BattleCharacterSlot> group2 = new List<BattleCharacterSlot>();
                    List<KeyValuePair<BattleCharacterSlot, int>> recoverResortResult = new List<KeyValuePair<BattleCharacterSlot, int>>();
                    var groupRecovery = actionData.CharacterSlot.CharacterGroup;
                    switch (groupRecovery)
                    {
                        case TurnSet.PLAYER:
                            group2 = battleModal.BattleCharacterSlots.Where(i => i.IsAlive()).ToList();
                            break;
                        case TurnSet.ENEMY:
                            group2 = battleModal.BattleEnemySlots.Where(i => i.IsAlive()).ToList();
                            break;
                    }

                    foreach (var check in group2)
                    {
                        recoverResortResult.Add(
                            new KeyValuePair<BattleCharacterSlot, int>(
                                check,
                                check.Property.currentSkillStates.Where(i => i.statusEffectKind >= StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON &&
                                                                             i.statusEffectKind < StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE).ToList().Count
                            )
                        );
                    }
                    
                    if (recoverResortResult.Count > 1)
                        recoverResortResult.Sort((a, b) => a.Value.CompareTo(b.Value));

                    recoverResortResult.RemoveAll(i => RecoverList.Contains(i.Key));

                    if (recoverResortResult.Count > 0)
                    {
                        // A top count of 0 means no one has such a state, so the skill is dropped
                        // rather than spent on an unaffected target.
                        if (recoverResortResult.Last().Value > 0)
                        {
                            bindTarget(ref actionData, new List<BattleCharacterSlot> {recoverResortResult.Last().Key});
                        }
                        else
                        {
                            isEmpty = true;
                            actionData.ActionMessage.skill = null;
                        }
                    }
                    else
                    {
                        isEmpty = true;
                        actionData.ActionMessage.skill = null;
                    }
                }

                if (isEmpty)
                    break;
                // Claims the recovery targets in RecoverList, following the same
                // drop-if-all-claimed rule as healing.
                List<BattleCharacterSlot> recoverTargetList = new List<BattleCharacterSlot>();
                foreach (CharacterPropertyBase.BattleProperty t in actionData.ActionMessage.targetsProperty)
                {
                    if (!RecoverList.Contains(t.BattleSlot))
                    {
                        recoverTargetList.Add(t.BattleSlot);
                        RecoverList.Add(t.BattleSlot);
                    }
                }

                if (recoverTargetList.Count > 0)
                {
                    if (!isAOESkill)
                    {
                        bindTarget(ref actionData, recoverTargetList);
                    }
                }
                else
                {
                    isEmpty = true;
                    actionData.ActionMessage.skill = null;
                }
                recoverTargetList.Clear();
                break;
            case CommonAiActions.SKILL_REVIVE:
                // Revive keeps the targets SetSelectedSkill drew, and for a player actor a
                // single-target revive draws from player slots at 0 HP. Targets already in
                // ReviveList are skipped.
                usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_REVIVE);
                isEmpty = usableSkillsList.Count == 0;

                if (isEmpty)
                    break;
                finalSkill = usableSkillsList.First();

                isAOESkill = finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL ||
                             finalSkill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL;

                SetSelectedSkill(finalSkill, actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);

                var hasPickTarget = false;
                List<BattleCharacterSlot> reviveTargetList = new List<BattleCharacterSlot>();
                foreach (CharacterPropertyBase.BattleProperty t in actionData.ActionMessage.targetsProperty)
                {
                    if (!ReviveList.Contains(t.BattleSlot))
                    {
                        hasPickTarget = true;
                        reviveTargetList.Add(t.BattleSlot);
                        ReviveList.Add(t.BattleSlot);
                    }
                }
                
                // Every drawn target was already claimed for revival this turn, so the skill is
                // dropped and a normal attack follows.
                if (!hasPickTarget)
                {
                    isEmpty = true;
                    actionData.ActionMessage.skill = null;
                    break;
                }

                if (!isAOESkill)
                {
                    bindTarget(ref actionData, reviveTargetList);
                }
                reviveTargetList.Clear();
                break;
            case CommonAiActions.SKILL_JIBAKU:
                // The first affordable jibaku skill is used with whatever targets SetSelectedSkill
                // chooses. No rating or claiming is done.
                usableSkillsList.RemoveAll(i => i.m_AIAttribute != SkillAIAttribute.SKILL_AI_ATTRIBUTE_JIBAKU);
                isEmpty = usableSkillsList.Count == 0;
                if (isEmpty)
                    break;
                SetSelectedSkill(usableSkillsList.First(), actionData.CharacterSlot.CharacterGroup, actionData.ActionMessage);
                break;
            case CommonAiActions.SKIP_TURN:
                // Marks the actor to skip and records a do-nothing action.
                // CheckCharacterCurrentStatus returns SKIP_TURN while SkipAction is set.
                actionData.CharacterSlot.Property.SkipAction = true;
                actionData.ActionMessage.actionType = ActionType.DONOTHING;
                break;
            case CommonAiActions.NORMAL_ATTACK:
                SetAutoNormalAttack(ref actionData);
                break;
            case CommonAiActions.SKILL_RANDOM:
                // Confused actors draw uniformly among four actions by ordering them by fresh
                // random GUIDs. The draw is resolved by a recursive call, which applies its own
                // fallbacks.
                var randomActionCandidate = new List<CommonAiActions> { CommonAiActions.NORMAL_ATTACK, CommonAiActions.SKILL_ATTACK, CommonAiActions.SKILL_DEFENSE, CommonAiActions.SKIP_TURN };
                FinishAction(ref actionData, randomActionCandidate.OrderBy(a => Guid.NewGuid()).ToList().First());
                break;
            default:
                ErrorLog("!UNKNOW AI ACTION!");
                break;
        }

        // Shared fallback: any skill-type action that ended with no skill or no target becomes a
        // normal attack, so the actor never ends the turn without an action.
        if (isEmpty && action > CommonAiActions.NORMAL_ATTACK)
        {
            SetAutoNormalAttack(ref actionData);
        }
    }

    /// <summary>
    /// Writes targets into the message. The target group comes from the first slot's side, so the
    /// list must not be empty and should not mix sides. Positions and properties are stored in the
    /// same order.
    /// </summary>
    static void bindTarget(ref ActionData actionData, List<BattleCharacterSlot> targets)
    {
        actionData.ActionMessage.targetGroup = targets[0].CharacterGroup == TurnSet.ENEMY ? TargetGroup.ENEMY : TargetGroup.ALLIES;
        actionData.ActionMessage.targets = targets.Select(i => (int) i.Position).ToList();
        actionData.ActionMessage.targetsProperty = targets.Select(i => i.Property).ToList();
    }

    /// <summary>
    /// Returns the base data of each usable skill whose MP cost is within the actor's current CP.
    /// While awakening is on, every usable skill is returned regardless of cost.
    /// </summary>
    List<CharacterSkillBase> pickTargetSkills(BattleCharacterSlot target)
    {
        int currentMp = target.Property.GetBP().GetCp();
        bool isKakuseiOn = target.Property.isKakusei;
        List<CharacterSkillBase> currentSkill = new List<CharacterSkillBase>();


        foreach (var skill in target.UsableSkillList)
        {
            var info = skill.GetBase();
            if (info.m_MpCost <= currentMp || isKakuseiOn)
            {
                currentSkill.Add(info);
            }
        }

        return currentSkill;
    }

    /// <summary>
    /// Rates each skill against each possible target, starting every rating at 1. For each skill it
    /// keeps one random top-rated target with positive points, and returns the pairs sorted by
    /// points ascending, so the last entry is the best.
    /// </summary>
    List<KeyValuePair<CharacterSkillBase, SkillRating>> calculSkillValue(ActionData actionData, List<CharacterSkillBase> skills)
    {
        var result = new Dictionary<CharacterSkillBase, List<SkillRating>>();
        var group = actionData.CharacterSlot.CharacterGroup;
        
        void checkSkillTarget(DraIkuseiEnums.SkillTarget target, float basePoint, StatusEffectKind skillKind,
            CharacterSkillBase skillBase)
        {
            // Adds one rating per living slot to result[skillBase]. Penalties of 999 push unusable
            // combinations below zero, so the positive-points filter later discards them.
            void calculResult(List<BattleCharacterSlot> datas)
            {
                bool hasMahouhansha = false;
                foreach (var data in datas)
                {
                    if (data.IsAlive())
                    {
                        // ID -1 marks "not an enemy". Only enemy-side slots are looked up in the
                        // enemy table, and the resistance checks below run only when that lookup
                        // filled an ID.
                        var enemyData = new EnemyTable.EnemyList { m_ID = -1 };
                        if (data.CharacterGroup == TurnSet.ENEMY)
                        {
                            enemyData = DataConvertBase<EnemyDataManager>.Instance
                                .GetEnemyByAnyID(data.EnemyData.id);
                        }

                        float currentPointInLoop = 0 + basePoint;

                        // A reflecting target blocks any all-enemy skill outright. The loop stops,
                        // and the whole skill's ratings are replaced by a single -999 entry with
                        // no target.
                        if (data.Property.currentSkillStates.Where(i =>
                            i.statusEffectKind == DraIkuseiEnums.StatusEffectKind
                                .STATUS_EFFECT_KIND_ID_MAHOHANSYA).ToList().Count > 0)
                        {
                            if(skillBase.m_SkillTarget == SkillTarget.SKILL_TARGET_ENEMY_ALL)
                            {
                                hasMahouhansha = true;
                               break;                                     
                            }
                        }

                        // Bad-status skills add the enemy's resistance value for that status, or
                        // are penalised 999 if it is 0. Non-enemy targets get +1 instead. A target
                        // that already has the status is penalised 999, so an enemy with
                        // resistance 0.5 rates 1.5, or 1.5 − 999 if it is already afflicted.
                        if (skillBase.m_AIAttribute == SkillAIAttribute.SKILL_AI_ATTRIBUTE_BADSTATUS)
                        {
                            if (enemyData.m_ID != -1)
                            {
                                var statsus =
                                    CharacterPropertyBase.GetEnemyBadState_Resistance(enemyData, skillKind);
                                if (statsus == 0)
                                {
                                    currentPointInLoop -= 999;
                                }
                                else
                                {
                                    currentPointInLoop += statsus;
                                }
                            }
                            else
                            {
                                currentPointInLoop++;
                            }

                            if (data.Property.currentSkillStates.Where(i => i.statusEffectKind == skillKind)
                                    .ToList().Count > 0)
                            {
                                currentPointInLoop -= 999;
                            }
                        }

                        if (skillBase.m_AIAttribute == SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK)
                        {
                            // Instant-kill attacks gain 0.5, but drop by 999 against an enemy
                            // whose SOKUSHI resistance is 0.
                            if (skillBase.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_INSTANT_KILL)
                            {
                                currentPointInLoop += 0.5f;
                                if (enemyData.m_ID != -1)
                                {
                                    if (CharacterPropertyBase.GetEnemyBadState_Resistance(enemyData,
                                            DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI) == 0f)
                                    {
                                        currentPointInLoop -= 999;
                                    }
                                }
                            }

                            // Attack skills add the enemy's resistance for the skill's attribute,
                            // or +1 against non-enemy targets.
                            if (enemyData.m_ID != -1)
                            {
                                currentPointInLoop +=
                                    CharacterPropertyBase.GetEnemyAttribute_Resistance(enemyData,
                                        skillBase.m_Attribute);
                            }
                            else
                            {
                                currentPointInLoop++;
                            }
                        }

                        // Enchant, guard and NETSUITAME-type skills are penalised 999 on a target
                        // that already holds a NETSUITAME state, and again if it already has the
                        // same effect kind, so buffs are not stacked.
                        if (skillBase.m_AIAttribute == SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK_ENCHANT ||
                            skillBase.m_AIAttribute == SkillAIAttribute.SKILL_AI_ATTRIBUTE_GUARD_ENCHANT ||
                            skillBase.m_AIAttribute == SkillAIAttribute.SKILL_AI_ATTRIBUTE_GUARD ||
                            skillBase.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_NETSUITAME
                           )
                        {
                            //Attack Enchant Logic
                            if (data.Property.currentSkillStates.Where(i => i.skillId.ToString().Contains("NETSUITAME"))
                                    .ToList().Count > 0)
                            {
                                currentPointInLoop -= 999;
                            }

                            if (data.Property.currentSkillStates.Where(i => i.statusEffectKind == skillKind).ToList()
                                    .Count > 0)
                            {
                                currentPointInLoop -= 999;
                            }
                        }
                        result[skillBase].Add(new SkillRating { Target = data,Points = currentPointInLoop });
                    }
                }

                if (hasMahouhansha)
                {
                    result[skillBase] = new List<SkillRating>() { new SkillRating() { Target = null, Points = -999 } };
                }
            }
            // FRIEND and FRIEND_ALL rate the player slots and ENEMY and ENEMY_ALL the enemy slots,
            // whichever side acts. An enemy's target is reversed first, so its enemy-targeting
            // skills end up rating player slots.
            switch (target)
            {
                case SkillTarget.SKILL_TARGET_ENEMY:
                    // For a single enemy target, the acting slot itself is excluded from the enemy
                    // list.
                    calculResult(battleModal.BattleEnemySlots
                        .Where(i => i != actionData.CharacterSlot).ToList());
                    break;
                case SkillTarget.SKILL_TARGET_ENEMY_ALL:
                    calculResult(battleModal.BattleEnemySlots);
                    break;
                case SkillTarget.SKILL_TARGET_FRIEND:
                    // For a friend target, GetTargetFriendLegalGroup decides whether the actor may
                    // target itself.
                    var t = GetTargetFriendLegalGroup(actionData,skillBase);
                    calculResult(t);
                    break;
                case SkillTarget.SKILL_TARGET_FRIEND_ALL:
                    calculResult(battleModal.BattleCharacterSlots);
                    break;
                case SkillTarget.SKILL_TARGET_SELF:
                    calculResult(new List<BattleCharacterSlot> { actionData.CharacterSlot});
                    break;
            }
        }
        
        foreach (var skill in skills)
        {
            var kind = CharacterPropertyBase.FindStatusEffectKind(skill.Operation);
            float currentPoint = 1;

            if (!result.ContainsKey(skill))
            {
                result.Add(skill, new List<SkillRating>());
            }

            // Enemy actors rate against the reversed target, so "enemy" in an enemy's skill data
            // maps to the player slots here.
            switch (group)
            {
                case TurnSet.PLAYER:
                    checkSkillTarget(skill.m_SkillTarget, currentPoint, kind, skill);
                    break;
                case TurnSet.ENEMY:
                    var reverseTarget =  ReverseTarget(skill);
                    checkSkillTarget(reverseTarget, currentPoint, kind, skill);
                    break;
            }
            
            // Ratings are kept in ascending order, which GetRandomInMaxPoint relies on to read the
            // top score from the last element.
            if (result[skill].Count > 1)
            {
                result[skill].Sort((a, b) => a.Points.CompareTo(b.Points));
            }
        }

        List<KeyValuePair<CharacterSkillBase, SkillRating>> returnData = new List<KeyValuePair<CharacterSkillBase, SkillRating>>();
        foreach (var skill in result)
        {
            // Keeps only positive ratings. A skill with none left is dropped entirely, so
            // FinishAction sees only skills that have at least one sensible target.
            var resortResult = skill.Value.Where(i => i.Points > 0).ToList();
            if (resortResult.Count == 0)
                continue;
            returnData.Add(new KeyValuePair<CharacterSkillBase, SkillRating>(skill.Key, GetRandomInMaxPoint(resortResult)));
        }

        if (returnData.Count > 1)
        {
            // Ascending order by the chosen rating's points. FinishAction regroups by points, so
            // ties among the top skills are still broken at random there.
            returnData.Sort((a, b) =>
            {
                var aRate = a.Value;
                return aRate.Points.CompareTo(b.Value.Points);
            });
        }
        
        return returnData;
    }

    /// <summary>
    /// Returns the player slots a friend-targeted skill may rate. Skills whose ID name contains
    /// "SKILL_ID_MIGAWARI" exclude the actor; all others include every player slot.
    /// </summary>
    List<BattleCharacterSlot> GetTargetFriendLegalGroup(ActionData actionData, CharacterSkillBase skillBase)
    {
        if (skillBase.m_SkillID.ToString().Contains("SKILL_ID_MIGAWARI"))
        {
            return battleModal.BattleCharacterSlots.Where(i => i != actionData.CharacterSlot).ToList();
        }
        else
        {
            return battleModal.BattleCharacterSlots;
        }
    }
    
    /// <summary>
    /// Expects a non-empty list sorted by points ascending. It returns a random rating among those
    /// tied with the last, highest, score; for points 1, 3, 3 it picks one of the two 3s.
    /// </summary>
    SkillRating GetRandomInMaxPoint(List<SkillRating> oriList)
    {
        if (oriList.Count == 1)
            return oriList.Last();
        
        var orderedList = oriList.Where(i => i.Points == oriList.Last().Points).ToList();
        int randomPick = Random.Range(0, orderedList.Count);
        return orderedList[randomPick];
    }

    #endregion
    

    #region Check Skill Use Count And Dead Character Function
    /// <summary>
    /// Makes repeating a skill less likely. If skillId is at index 0 of lastTwoUsedSkill, it is
    /// rejected 70% of the time (Random.Range(0, 100) &lt; 70); at index 1, 50% of the time. The
    /// skill is always appended, and on rejection the oldest entry is removed before returning
    /// false.
    /// </summary>
    public bool CheckLastUsedSkills(BattleCharacterSlot targetSlot, SkillId skillId)
    {
        bool result = true;
        if (targetSlot.Property.lastTwoUsedSkill.Count > 0)
        {
            switch (targetSlot.Property.lastTwoUsedSkill.IndexOf(skillId))
            {
                case 0:
                    if (Random.Range(0, 100) < 70)
                        result = false;
                    break;
                case 1:
                    if (Random.Range(0, 100) < 50)
                        result = false;
                    break;
            }
        }
        targetSlot.Property.lastTwoUsedSkill.Add(skillId);
        if (!result)
        {
            if (targetSlot.Property.lastTwoUsedSkill.Count > 0)
                targetSlot.Property.lastTwoUsedSkill.RemoveAt(0);
            return false;
        }
        return true;
    }

    /// <summary>
    /// True as soon as any other player slot with a property is not alive. Empty slots, those with
    /// a null property, and the actor itself are ignored, and only player slots are checked.
    /// </summary>
    public bool CheckHasDeadAllie(BattleCharacterSlot currentSelf){
        foreach (var i in battleModal.BattleCharacterSlots)
        {
            if (i != currentSelf)
            {
                if (i.Property != null)
                {
                    if (!i.IsAlive())
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Lists the other player slots that have a property but are not alive. It applies the same
    /// filters as CheckHasDeadAllie.
    /// </summary>
    public List<BattleCharacterSlot> GetDeadAllie(BattleCharacterSlot currentSelf)
    {
        var temp = new List<BattleCharacterSlot>();
        foreach (var i in battleModal.BattleCharacterSlots)
        {
            if (i != currentSelf)
            {
                if (i.Property != null)
                {
                    if (!i.IsAlive())
                    {
                        temp.Add(i);
                    }
                }
            }
        }
        return temp;
    }
    #endregion


    public bool IsAllowSelectCommandAction()
    { 
        // Player commands are accepted only in manual mode, with an actor set, while the last
        // state is command input and no wave modal is open. This blocks clicks during transitions
        // or automatic play.
        if(battleModal.CurrentOptionType != BattleOptionType.MANUAL || CurrentActionData == null || state_.LastState != BattleSystemState.BattleSystemStates.BattleSystemGetCommand.ToString() || Browser.ExistModal("BattleWaveModal"))
            return false;

        return true;
    }
    public void SetSelectedNormalAttack()
    {
        if(!IsAllowSelectCommandAction())
            return;
        
        // Locks the command canvas and remembers the pressed button, which back navigation can
        // return to, before switching to target selection for a single enemy.
        battleModal.CommandCanvasGroup.interactable = false;
        battleModal.LastInputCommandBtn = battleModal.NormalAttackBtn;
        CurrentActionData.ActionMessage.actionType = ActionType.ATTACK;
        CurrentActionData.ActionMessage.targetGroup = TargetGroup.ENEMY;
        state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemSelectTarget);
    }

    /// <summary>
    /// Automatic normal attack for any actor. A confused actor hits its own player side when
    /// Random.Range(0, 100) &lt;= 70, which is 71 of 100 values. Otherwise it picks one random
    /// living enemy slot.
    /// </summary>
    public void SetAutoNormalAttack(ref ActionData Data)
    {
        Data.ActionMessage.actionType = ActionType.ATTACK;
        Data.ActionMessage.targetGroup = TargetGroup.ENEMY;

        if (Data.CharacterSlot.Property.ForceRandomAction && Random.Range(0, 100) <= 70)
        {
            Data.ActionMessage.targetGroup = TargetGroup.ALLIES;
            EnemyRandomPickPlayer(ref Data.ActionMessage);
            return;
        }

        EnemyRandomPickAllie(ref Data.ActionMessage);
    }
    /// <summary>
    /// Sets a skill action on CurrentActionData, optionally adopting message as its message, and
    /// chooses targets. A manual, unconfused player in command input goes to target selection
    /// instead. Enemy calls must pass a message, because the acting slot is looked up by its
    /// partyIndex.
    /// </summary>
    public void SetSelectedSkill(CharacterSkillBase skill,TurnSet currentTurn, BattleMessage message = null)
    {   
        bool isChangeCurrentActionData = false;
        
        // When a message is given but no actor is current, a temporary ActionData carries it and
        // is cleared again at the end, so CurrentActionData is left as it was.
        if (message != null)
        {
            if (CurrentActionData == null)
            {
                isChangeCurrentActionData = true;
                CurrentActionData = new ActionData();
            }
            CurrentActionData.ActionMessage = message;
        }
        
        CurrentActionData.ActionMessage.actionType = ActionType.SKILL;
        CurrentActionData.ActionMessage.skill = skill;
        var isAOESkill = CurrentActionData.ActionMessage.skill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL ||
                           CurrentActionData.ActionMessage.skill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL;
        var finalTarget = skill.m_SkillTarget;
        bool forceRandomFlag = false;
        if (currentTurn == TurnSet.ENEMY)
        {
            forceRandomFlag = battleModal.BattleEnemySlots[(int)message.partyIndex].Property.ForceRandomAction;
        }
        else
        {
            if (message != null)
            {
                forceRandomFlag = battleModal.BattleCharacterSlots[(int)message.partyIndex].Property.ForceRandomAction;
            }
            else if(CurrentActionData != null)
            {
                forceRandomFlag = CurrentActionData.CharacterSlot.Property.ForceRandomAction;
            }
           
        }

        // Confusion may flip a skill's target. For attack, status, cleanse and elemental behaviors
        // the flip happens when Random.Range(0, 100) > 70, which is 29 of 100 values. Every other
        // behavior is always flipped.
        if (forceRandomFlag)
        {
            switch (message.skill.m_BehaviorType)
            {
                case SkillBehaviorType.SKILL_BEHAVIOR_NORMAL_ATK:
                case SkillBehaviorType.SKILL_BEHAVIOR_INSTANT_KILL:
                case SkillBehaviorType.SKILL_BEHAVIOR_GRANT_BAD_STATUS:
                case SkillBehaviorType.SKILL_BEHAVIOR_SHUCHUKYUSHU:
                case SkillBehaviorType.SKILL_BEHAVIOR_GRANT_GOOD_STATUS:
                case SkillBehaviorType.SKILL_BEHAVIOR_JOTAIUCHIKESHI:
                case SkillBehaviorType.SKILL_BEHAVIOR_ELEMENTAL_ATK:
                    if (Random.Range(0, 100) > 70)
                    {
                        finalTarget = ReverseTarget(message.skill);
                    }

                    break;
                default:
                    finalTarget = ReverseTarget(message.skill);
                    break;
            }
        }
        else if (currentTurn == TurnSet.ENEMY)
        {
            finalTarget = ReverseTarget(message.skill);
        }

        UnityEngine.Debug.Log("Skill Target =>" + finalTarget.ToString());
         
        switch (finalTarget)
        {
            case SkillTarget.SKILL_TARGET_ENEMY:
            case SkillTarget.SKILL_TARGET_ENEMY_ALL:
                CurrentActionData.ActionMessage.targetGroup = TargetGroup.ENEMY;
                break;
            case SkillTarget.SKILL_TARGET_FRIEND:
            case SkillTarget.SKILL_TARGET_FRIEND_ALL:
                CurrentActionData.ActionMessage.targetGroup = TargetGroup.ALLIES;
                break;
            // A self target uses the actor's own side. The party index added here is replaced when
            // PickSelf runs below through SetTarget.
            case SkillTarget.SKILL_TARGET_SELF:
                if (currentTurn == TurnSet.ENEMY)
                {
                    CurrentActionData.ActionMessage.targetGroup = TargetGroup.ENEMY;
                }
                else
                {
                    CurrentActionData.ActionMessage.targetGroup = TargetGroup.ALLIES;       
                }  
                CurrentActionData.ActionMessage.targets.Add((int)CurrentActionData.ActionMessage.partyIndex);
                
                UnityEngine.Debug.Log(string.Format("Skill Target =>{0} | {1}", CurrentActionData.ActionMessage.targets.Count,CurrentActionData.ActionMessage.targetsProperty.Count));
                break;
        }

        // A player turn skips target selection when auto play is on, when the actor is confused,
        // or when the call did not come from command input. In those cases targets are drawn at
        // random from the group chosen above.
        if (currentTurn == TurnSet.PLAYER)
        {
            bool skipTurn = true;
            if (AutoPlayState == BattleAutoPlay.MANUAL && !forceRandomFlag)
            {
                if(state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemGetCommand.ToString()){
                    skipTurn = false;
                    state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemSelectTarget);
                }
            }

            if (skipTurn)
            {
                if (finalTarget == SkillTarget.SKILL_TARGET_SELF)
                {
                    CurrentActionData.ActionMessage.targetGroup = TargetGroup.ALLIES;
                    PickSelf(ref CurrentActionData.ActionMessage);
                }
                else
                {
                    switch (CurrentActionData.ActionMessage.targetGroup)
                    {
                        case TargetGroup.ENEMY:
                            EnemyRandomPickAllie(ref CurrentActionData.ActionMessage, isAOESkill);
                            break;
                        case TargetGroup.ALLIES:
                            // A player-side revive draws from player slots at 0 HP. Every other
                            // ally-group skill draws from living player slots.
                            if (CurrentActionData.ActionMessage.skill.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_REVIVE)
                            {
                                RandomPickDeadPlayer(ref CurrentActionData.ActionMessage, isAOESkill);
                            }
                            else
                            {
                                EnemyRandomPickPlayer(ref CurrentActionData.ActionMessage, isAOESkill);
                            }
                            break;
                    }
                }
            }
            
        }
        else
        {
            // An enemy's self skill selects its own slot in the enemy group. Other enemy skills
            // pick randomly from the enemy or player slots according to the group set above.
            if (finalTarget == SkillTarget.SKILL_TARGET_SELF)
            {
                CurrentActionData.ActionMessage.targetGroup = TargetGroup.ENEMY;
                PickSelf(ref CurrentActionData.ActionMessage);
            }
            else
            {
                switch (CurrentActionData.ActionMessage.targetGroup)
                {
                    case TargetGroup.ENEMY:
                        //targetDataが敵なら、
                            EnemyRandomPickAllie(ref CurrentActionData.ActionMessage, isAOESkill);
                        break;
                    case TargetGroup.ALLIES:
                        //targetData敵の味方を取る
                            EnemyRandomPickPlayer(ref CurrentActionData.ActionMessage, isAOESkill);
                        break;
                }
            }
            
        }

        // Copies the chosen group and targets back onto the caller's message, which matters when
        // the temporary ActionData above was used.
        if (message != null)
        {
            message.targetGroup = CurrentActionData.ActionMessage.targetGroup;
            message.targets = CurrentActionData.ActionMessage.targets;
        }

        if (isChangeCurrentActionData)
        {
            CurrentActionData = null;
            return;
        }
    }

    /// <summary>
    /// Marks the current action as an inclination skill. Intelligence types need an enemy target:
    /// chosen at random during auto play, or through target selection otherwise. Other types need
    /// no target, so manual play advances right away, while auto play leaves advancing to
    /// PlayerAutoPlay.
    /// </summary>
    public void SetInclinationSkillAction()
    {
        CurrentActionData.ActionMessage.actionType = ActionType.INCLINATIONSKILL;
        battleModal.CommandCanvasGroup.interactable = false;
        if (CurrentActionData.CharacterSlot.Data.CharacterInfo.InclinationType ==
            InclinationType.Intelligence)
        {
            if (AutoPlayState == BattleAutoPlay.AUTOPLAYING)
            {
                EnemyRandomPickAllie(ref CurrentActionData.ActionMessage);
            }
            else
            {
                battleModal.LastInputCommandBtn = battleModal.InclinationSkillBtn;
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemSelectTarget);
            }
        }
        else
        {
            if (AutoPlayState != BattleAutoPlay.AUTOPLAYING)
            {
                battleModal.LastInputCommandBtn = battleModal.InclinationSkillBtn;
                StartCoroutine(ActionStepNext());
            }
        }
    }

    /// <summary>
    /// Swaps the enemy and friend sides while keeping single versus whole-side scope. Self and any
    /// other target value are returned unchanged.
    /// </summary>
    public SkillTarget ReverseTarget(CharacterSkillBase skill)
    {
        switch (skill.m_SkillTarget)
        {
            case SkillTarget.SKILL_TARGET_ENEMY:
                return SkillTarget.SKILL_TARGET_FRIEND;
            case SkillTarget.SKILL_TARGET_ENEMY_ALL:
                return SkillTarget.SKILL_TARGET_FRIEND_ALL;
            case SkillTarget.SKILL_TARGET_FRIEND:
                return SkillTarget.SKILL_TARGET_ENEMY;
            case SkillTarget.SKILL_TARGET_FRIEND_ALL:
                return SkillTarget.SKILL_TARGET_ENEMY_ALL;
            default:
                return skill.m_SkillTarget;
        }
    }
    
    /// <summary>
    /// Target selection result for the current actor. Properties are appended to the existing list
    /// without clearing it, and the flow then advances with ActionStepNext.
    /// </summary>
    public void SetTarget(List<int> selectedTarget)
    {
        selectedTarget.ForEach(item => { UnityEngine.Debug.Log("Select:" + item); });
        CurrentActionData.ActionMessage.targets = selectedTarget;
        switch (CurrentActionData.ActionMessage.targetGroup)
        {
            case TargetGroup.ENEMY:
                foreach (var t in selectedTarget)
                {
                    CurrentActionData.ActionMessage.targetsProperty.Add(battleModal.BattleEnemySlots[t].Property);
                }

                break;
            case TargetGroup.ALLIES:
                foreach (var t in selectedTarget)
                {
                    CurrentActionData.ActionMessage.targetsProperty.Add(battleModal.BattleCharacterSlots[t].Property);
                }

                break;
        }

        StartCoroutine(ActionStepNext());
    }

    /// <summary>
    /// Writes positions and a freshly built property list to the given message. Indexes into enemy
    /// or player slots come from its target group. Automatic pickers pass skipStepNext so choosing
    /// a target does not advance the flow.
    /// </summary>
    public void SetTarget(List<int> selectedTarget, ref BattleMessage message, bool skipStepNext = false)
    {
        selectedTarget.ForEach(item => { UnityEngine.Debug.Log("Select:" + item); });
        message.targets = selectedTarget;
        message.targetsProperty = new List<CharacterPropertyBase.BattleProperty>();
        switch (message.targetGroup)
        {
            case TargetGroup.ENEMY:
                foreach (var t in selectedTarget)
                {
                    message.targetsProperty.Add(battleModal.BattleEnemySlots[t].Property);
                }

                break;
            case TargetGroup.ALLIES:
                foreach (var t in selectedTarget)
                {
                    message.targetsProperty.Add(battleModal.BattleCharacterSlots[t].Property);
                }

                break;
        }

        if (!skipStepNext)
        {
            StartCoroutine(ActionStepNext());
        }
    }
    
    public void SetSelectedKakusei()
    {
        SetSelectedKakusei(ref CurrentActionData);
    }
    /// <summary>
    /// Toggles awakening on the actor's property and crossfades the awakening text animation over
    /// 0.25 s between its selecting and idle states, unless noAnimation is set.
    /// </summary>
    public void SetSelectedKakusei(ref ActionData data, bool noAnimation = false)
    {
        if (!data.ActionMessage.currentCharacterProperty.isKakusei)
        {
            data.ActionMessage.currentCharacterProperty.isKakusei = true;
            if(!noAnimation) kakuseiTextAnimator.CrossFade("KakuseiSelecting", 0.25f);
        }
        else
        {
            data.ActionMessage.currentCharacterProperty.isKakusei = false;
            if (!noAnimation)
            {
                kakuseiTextAnimator.CrossFade("Idle", 0.25f);
            }
        }
    }

    /// <summary>
    /// Advances from one player actor to the next, or, once the queue is empty, finishes the player
    /// phase and decides every enemy action. It runs only from the player-turn, command or
    /// target-selection states and only once at a time.
    /// </summary>
    public IEnumerator ActionStepNext()
    {
        
        // The turn result has already been reached. The guard flag is left set, which rejects any
        // further step.
        if (state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemActionCommandResult.ToString())
        {
            Log($"戦闘もう終わったなのに、ActionStepNextを呼んだ");
            onDoingNextAction = true;
            yield break;
        }
        
        if (state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemPlayerTurn.ToString()
            || state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemGetCommand.ToString()
            || state_.LastState == BattleSystemState.BattleSystemStates.BattleSystemSelectTarget.ToString()
           )
        {
            Log("ActionStepNextを呼んだ => "+ state_.LastState);
        }
        else
        {
            Log("正し出はない経由で、ActionStepNextを呼んだ => "+ state_.LastState);
            yield break;
        }
        
        if (onDoingNextAction)
        {
            ErrorLog($"ActionStepNextがまだ終わってない際、新たなActionStepNextが発生している");
            yield break;
        }
        
        onDoingNextAction = true;
        
        // Waits for any confirmation dialog to close, and stops if the battle was escaped
        // meanwhile.
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
        
        if (battleModal.IsBattleEscape)
            yield break;

        // Clears the acting highlight on every player slot before the next actor or the enemy
        // phase is shown.
        foreach (var slot in battleModal.BattleCharacterSlots)
        {
            slot.SetAction(false, state_.host_.battleModal.CurrentOptionType == BattleOptionType.AUTO);
        }
        
        if (battleModal.SGPC.IsOnLockInput)
        {
            battleModal.SGPC.UnlockGamePadInput(0.15f);
        }

        // More player actors remain. The finished actor is pushed onto the decided stack, then
        // after the short delay the next one is dequeued and command input starts.
        if (CharacterUnActionQueue.Count > 0)
        {
            APFT();
            
            if (AutoPlayState != BattleAutoPlay.AUTOPLAYING)
            {
                yield return new WaitForSeconds(ShowLogWaitTime);
            }

            // Rechecked after the delay because the queue may have been emptied while waiting.
            if (CharacterUnActionQueue.Count == 0)
            {
                Debug.Log("Error");
                yield break;
            }
            
            SetActionCharacter(CharacterUnActionQueue.Dequeue());

            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
            
            if (battleModal.IsBattleEscape)
                yield break;
            
            onDoingNextAction = false;
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
        }
        else
        {
            // All manual choices are made. The last actor is pushed, then each automatically
            // acting character gets a fresh message resolved with SKILL_RANDOM and is stacked as
            // decided.
            APFT();
            if (CharacterRandomActionQueue.Count > 0)
            {
                foreach (var actionData in CharacterRandomActionQueue)
                {
                    ActionData newData = new ActionData();
                    newData.ActionIndex = actionData.ActionIndex;
                    newData.Name = actionData.CharacterSlot.Name.text;
                    newData.CharacterSlot = actionData.CharacterSlot;
                    
                    newData.ActionMessage = new BattleMessage();
                    newData.ActionMessage.system = this;
                    newData.ActionMessage.turnSet = TurnSet.PLAYER;
                    newData.ActionMessage.partyIndex = newData.ActionIndex;
                    newData.ActionMessage.currentCharacterProperty = newData.CharacterSlot.Property;
                    newData.ActionMessage.ActionCharacterName = newData.CharacterSlot.GetBattleName();
                    
                    FinishAction(ref newData, CommonAiActions.SKILL_RANDOM);
                    CharacterActionedStack.Push(newData);
                }
                CharacterRandomActionQueue = new Queue<ActionData>();
            }

            // Hides the command UI and the back button, since step-back is no longer possible once
            // enemies start deciding.
            battleModal.SGPC.ClearSelectButton();
            battleModal.ConnandGroupPlayOut();
            battleModal.BackToLastBtn.gameObject.SetActive(false);
            battleModal.ClearBattleLogMessage(false);
            if (AutoPlayState != BattleAutoPlay.AUTOPLAYING)
            {
                yield return new WaitForSeconds(ShowLogWaitTime);
            }
            // Queues enemies, then decides all their actions in one pass before execution begins.
            CheckEnemyActionCharacter();
            EnemyDoSetAction();
            battleModal.BattleLogContainer.SetActive(true);

            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
            
            if (battleModal.IsBattleEscape)
                yield break;
            
            // Claim lists are emptied only after both sides have decided, so within one turn every
            // actor sees the claims of those who chose before it.
            UchikeshiList.Clear();
            HealList.Clear();
            RecoverList.Clear();
            ReviveList.Clear();
            onDoingNextAction = false;
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemActionCommand);
        }
    }

    /// <summary>
    /// Switches to the enemy side and runs each living enemy's turn-start check and status update.
    /// Enemies left with HP above zero and not skipping are queued; skipping enemies still advance
    /// their turn counter, so their AI turn pattern keeps moving.
    /// </summary>
    public void CheckEnemyActionCharacter()
    {
        CurrentTurnSet = TurnSet.ENEMY;
        for (int i = 0; i < battleModal.BattleEnemySlots.Count; i++)
        {
            var slot = state_.host_.battleModal.BattleEnemySlots[i];
            if (slot.IsAlive())
            {
                slot.Property.DoTurnStartCheck(state_, slot.Name.text);
                slot.UpdateStatus(null);
                if (slot.Property.GetBP().GetCurrentHp() != 0 && !slot.Property.SkipAction)
                {
                    EnemyUnActionQueue.Enqueue(new ActionData{ActionIndex =  slot.Position, CharacterSlot = slot, ActionMessage = new BattleMessage()});
                }
                else
                {
                    if (slot.Property.SkipAction)
                    {
                        slot.TurnCounter++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Decides every queued enemy in order. Enemies with an AI table entry follow the table's
    /// action for their turn counter when their status is the plain TURN case; otherwise they use
    /// the common AI. Each decided action is pushed onto EnemyActionedStack unless confusion chose
    /// to do nothing.
    /// </summary>
    public void EnemyDoSetAction()
    {
        var skipPushAction = false;
        // Pushes the current enemy action and clears CurrentActionData. When skipPushAction is
        // set, the action is discarded instead and the flag is reset.
        void PushLastActionCharacter()
        {
            if (CurrentActionData != null)
            {
                if (skipPushAction)
                {
                    skipPushAction = false;
                    CurrentActionData = null;
                    return;
                }
                
                EnemyActionedStack.Push(CurrentActionData);
                CurrentActionData = null;
            }
        }
        
        while (EnemyUnActionQueue.Count > 0)
        {
            SetActionEnemy(EnemyUnActionQueue.Dequeue());
            var commonData = CheckCharacterCurrentStatus(CurrentActionData.CharacterSlot);
            
            var AIData = DataConvertBase<EnemyAIDataManager>.Instance.HasAIActionState(CurrentActionData.CharacterSlot.EnemyData.id);
            if (AIData != null)
            {
                Log($"======== {CurrentActionData.Name} | Trun Count=> {CurrentActionData.CharacterSlot.TurnCounter}");
                // The table action's SkillId is overridden with -1 for a normal attack when the
                // enemy cannot use skills, or when confusion left the type at NOMAL. It is set to
                // -2 when the confusion roll chose to do nothing.
                var action = AIData.PickAction(CurrentActionData.CharacterSlot.TurnCounter);
                //もし、通常ならば、AIからの命令でもなるわけだ
                if (action != null && commonData.AiStatus == CommonAiStatus.TURN)
                {
                    if (CurrentActionData.CharacterSlot.Property.NoSkill)
                    {
                        action.SkillId = -1;
                    }

                    if (IsOn_CONFUSE_State(CurrentActionData.CharacterSlot, ref CurrentActionData.ActionMessage))
                    {
                        action.SkillId = -2;
                    }

                    if (CurrentActionData.CharacterSlot.Property.ForceRandomAction)
                    {
                        if (CurrentActionData.ActionMessage.actionType == ActionType.NOMAL)
                            action.SkillId = -1;
                    }
                    switch (action.SkillId)
                    {
                        // AIからは直接攻撃命令
                        case -1:
                            CurrentActionData.ActionMessage.actionType = ActionType.ATTACK;
                            break;
                        case -2:
                            skipPushAction = true;
                            break;
                        default:
                            // The table's skill is used only if it is in the slot's usable list
                            // and affordable with current CP. If it is unaffordable the enemy
                            // attacks; if no usable skill matches, the message is left unchanged.
                            foreach (var usableSkill in CurrentActionData.CharacterSlot.UsableSkillList)
                            {
                                if (usableSkill.m_ID == action.SkillId)
                                {
                                    int currentMp = CurrentActionData.CharacterSlot.Property.GetBP().GetCp();
                                    var skillBase = usableSkill.GetBase();
                                    if (skillBase.m_MpCost <= currentMp)
                                    {
                                        SetSelectedSkill(skillBase, TurnSet.ENEMY, CurrentActionData.ActionMessage);
                                    }
                                    else
                                    {
                                        CurrentActionData.ActionMessage.actionType = ActionType.ATTACK;
                                    }

                                    break;
                                }
                            }

                            break;
                    }
                }
                else
                {
                    FinishAction(ref CurrentActionData, PickAction(commonData));
                }
            }

            // Each processed enemy advances its own turn counter, which the AI table uses to pick
            // the next turn's action.
            CurrentActionData.CharacterSlot.TurnCounter++;
            PushLastActionCharacter();
        }
        PushLastActionCharacter();
    }

    /// <summary>
    /// Only for actors forced to act randomly: draws 0, 1 or 2 with equal odds. 0 sets an attack, 1
    /// sets a skill (or an attack if the actor cannot use skills), and 2 returns true to mean the
    /// actor does nothing.
    /// </summary>
    public bool IsOn_CONFUSE_State(BattleCharacterSlot actionCharacter, ref BattleMessage message)
    {
        if (actionCharacter.Property.ForceRandomAction)
        {
            switch (Random.Range(0,3))
            {
                case 0:
                    message.actionType = ActionType.ATTACK;
                    break;
                case 1:
                    if (actionCharacter.Property.NoSkill)
                    {
                        message.actionType = ActionType.ATTACK;
                    }
                    else
                    {
                        message.actionType = ActionType.SKILL;
                    }
                    
                    break;
                case 2:
                    return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Rechecks a prepared enemy message. An attack is (re)targeted through EnemyDoNormalAttack. An
    /// unaffordable skill becomes a normal attack. A skill whose only target is a player-side slot
    /// at 0 HP has its targets cleared and redrawn through SetSelectedSkill.
    /// </summary>
    public void EnemyAttackAction(ref BattleMessage message)
    {
        switch (message.actionType)
        {
            case ActionType.ATTACK:
                EnemyDoNormalAttack(ref message);
                break;
            case ActionType.SKILL:
                int mp = message.currentCharacterProperty.GetBP().GetCp();
                if (mp >= message.skill.m_MpCost)
                {
                    if (message.targetsProperty.Count == 1 && message.targetsProperty[0].GetBP().GetCurrentHp() == 0 && message.targetGroup == TargetGroup.ALLIES)
                    {
                        message.targets = new List<int>();
                        message.targetsProperty = new List<CharacterPropertyBase.BattleProperty>();
                        SetSelectedSkill(message.skill,TurnSet.ENEMY, message);
                    }
                }
                else
                {
                    EnemyDoNormalAttack(ref message);
                }
                break;
        }
    }

    /// <summary>
    /// Enemy normal attack on a random living player slot. A confused enemy instead hits a random
    /// living enemy slot when Random.Range(0, 100) &lt;= 70, which is 71 of 100 values.
    /// </summary>
    void EnemyDoNormalAttack(ref BattleMessage message)
    {
        message.actionType = ActionType.ATTACK;
        message.targetGroup = TargetGroup.ALLIES;
        
        if (message.currentCharacterProperty.BattleSlot.Property.ForceRandomAction && Random.Range(0,100) <= 70)
        {
            message.targetGroup = TargetGroup.ENEMY;
            EnemyRandomPickAllie(ref message);
        }
        else
        {
            EnemyRandomPickPlayer(ref message);
        }
    }

    /// <summary>
    /// 対象は「自分自身」を選択する
    /// </summary>
    /// <param name="message"></param>
    public void PickSelf(ref BattleMessage message, bool pickAll = false)
    {
        // A one-element array holding the actor's own party index, so pickAll makes no difference
        // here.
        int[] tArray = new List<int>(){(int) message.partyIndex}.ToArray();
        SetTargetByTargetArray(tArray, ref message, pickAll);
    }
    
    public void EnemyRandomPickAllie(ref BattleMessage message, bool pickAll = false)
    {
        // Positions of living enemy slots, one of which (or all of which, with pickAll) becomes
        // the target.
        var targetArray = battleModal.BattleEnemySlots.Where(item => item.IsAlive()).Select(item => (int) item.Position).ToArray();
        SetTargetByTargetArray(targetArray, ref message, pickAll);
    }

    public void RandomPickDeadPlayer(ref BattleMessage message, bool pickAll = false)
    {
        // Player slots that have a property and exactly 0 current HP, which are the candidates for
        // revival.
        var targetArray = battleModal.BattleCharacterSlots.Where(item => item.Property != null && item.Property.GetBP().GetCurrentHp() == 0).Select(item => (int) item.Position).ToArray();
        SetTargetByTargetArray(targetArray, ref message, pickAll);
    }

    public void EnemyRandomPickPlayer(ref BattleMessage message, bool pickAll = false)
    {
        // Positions of living player slots.
        var targetArray = battleModal.BattleCharacterSlots.Where(item => item.IsAlive()).Select(item => (int) item.Position).ToArray();
        SetTargetByTargetArray(targetArray, ref message, pickAll);
    }

    /// <summary>
    /// Sets the message's targets without advancing the flow. An empty candidate array gives an
    /// empty target list; otherwise one uniformly random candidate is chosen, or all of them when
    /// pickAll is set.
    /// </summary>
    void SetTargetByTargetArray(int[] tArray, ref BattleMessage msg, bool pickAll = false)
    {
        if (tArray.Length == 0)
        {
            SetTarget(new List<int>(), ref msg, true);
        }
        else
        {
            
            if (!pickAll)
            {
                var result = new List<int>{tArray[UnityEngine.Random.Range(0, tArray.Length)]};
                var picked = msg;
                try
                {
                    // Writes the pick to the debug menu log for ally-group targets. If building
                    // that line throws, identifying details are logged and the exception is
                    // rethrown.
                    switch (msg.targetGroup)
                    {
                        case TargetGroup.ALLIES:
                            result.ForEach(t=>DebugMenu.PutTMPLog("[スキル目標選択] " +picked.ActionCharacterName+" の "+picked.actionType.ToString()+" は "+ battleModal.BattleCharacterSlots[t].Name.text +" に使用"));
                            break;
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(msg.ActionCharacterName);
                    Debug.Log(msg.actionType.ToString());
                    Debug.Log(battleModal.BattleCharacterSlots.Count);
                    throw;
                }
                
                SetTarget(result, ref msg,true);
            }
            else
            {
                SetTarget(tArray.ToList(), ref msg, true);
            }
        }
    }

    public string GetIkuseiText(string key)
    {
        return DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, key);
    }

    public string GetBattleText(string key)
    {
        return DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Battle, key);
    }

    /// <summary>
    /// Returns to the previous player actor. The current actor, with its message reset, goes back
    /// to the front of the pending queue, and the last decided actor is popped with a fresh message
    /// and its commands shown again. Nothing happens without a decided actor or a current one.
    /// </summary>
    public void ActionStepBack()
    {
        if (CharacterActionedStack.Count > 0)
        {
            if (CurrentActionData == null) return;
            if (CurrentActionData.CharacterSlot != null)
            {
                CurrentActionData.CharacterSlot.SetAction(false, battleModal.CurrentOptionType == BattleOptionType.AUTO);
            }

            CurrentActionData.ActionMessage = new BattleMessage();
            Queue<BattleSystem.ActionData> temp = new Queue<ActionData>();
            temp.Enqueue(CurrentActionData);
            while (CharacterUnActionQueue.Count > 0)
            {
                temp.Enqueue(CharacterUnActionQueue.Dequeue());
            }

            CharacterUnActionQueue = temp;
            var lastAction = CharacterActionedStack.Pop();
            lastAction.ActionMessage = new BattleMessage();
            SetActionCharacter(lastAction);
            if (battleModal.SGPC.enabled)
            {
                battleModal.SGPC.BindDefaultButtonAndAutoSelect(battleModal.NormalAttackBtn, 0.1f, false);
            }

            AudioSystem.PlaySe("DRA_SE_153");
        }

        // Once no decided actor remains there is nothing to go back to, so the back button is
        // hidden.
        if (CharacterActionedStack.Count == 0)
        {
            battleModal.BackToLastBtn.gameObject.SetActive(false);
        }
    }

    private void Log(object o)
    {
        Debug.Log(o);
    }

    private void ErrorLog(object o)
    {
        Debug.LogError(o);
    }

    /// <summary>
    /// Chooses which common-AI situation applies, checking in priority order: skip, confusion,
    /// reviving dead allies, own low HP, allies' low HP, own bad status, allies' bad status,
    /// temporary power-up, awakening, then the side's default. Skill availability is based only on
    /// affordable skills from pickTargetSkills.
    /// </summary>
    public CommonAiList.CommonAiData CheckCharacterCurrentStatus(BattleCharacterSlot character)
    {
        CommonAiList.CommonAiData result = new CommonAiList.CommonAiData {Id = -1};
        var characterSkills =  pickTargetSkills(character);
        var hasHealSkill = characterSkills.Where(i => i.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_HEAL).ToList().Count >0;
        var hasRecoverySkill = characterSkills.Where(i => i.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_RECOVERY).ToList().Count >0;
        var hasReviveSkill = characterSkills.Where(i => i.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_REVIVE).ToList().Count >0;

        if (!character.IsAlive() || character.Property.SkipAction)
        {
            return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.SKIP_TURN);
        }

        if (character.Property.ForceRandomAction)
        {
            return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.BADSTATUS_CONFUSE);
        }
        
        var hasDeadAllie = CheckHasDeadAllie(character);
        var allies = GetDeadAllie(character);
        // Reviving is chosen only if at least one dead other player slot is not yet claimed in
        // ReviveList this turn.
        if (hasDeadAllie && hasReviveSkill && !character.Property.NoSkill)
        {
            var hasHealAble = false;
            foreach (var i in allies)
            {
                if (!ReviveList.Contains(i))
                {
                    hasHealAble = true;
                }
            }
            
            if(hasHealAble)
                return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.DEAD_ALLIES);
        }
        var aliveAllies = (character.CharacterGroup == TurnSet.PLAYER ? battleModal.BattleCharacterSlots : battleModal.BattleEnemySlots)
            .Where(i => i != character && i.IsAlive()).ToList();


        // True when current HP is at most the given fraction of max HP, with the fraction clamped
        // to 0.1–1. For example, a slot with 100 of 200 HP at 0.5 gives 100 <= 100, which is true.
        bool IsHpBelow(BattleCharacterSlot battleSlot, float hpDownBelow)
        {
            hpDownBelow = Mathf.Clamp(hpDownBelow, 0.1f, 1f);
            return battleSlot.Property.GetBP().GetCurrentHp() <= battleSlot.Property.GetBP().GetHp() * hpDownBelow;
        }

        // Counts states in the range from POISON up to, but not including, EXCITE, the same range
        // FinishAction uses when choosing recovery targets.
        int BadStatusCounter(BattleCharacterSlot battleSlot)
        {
            return battleSlot.Property.currentSkillStates
                .Where(i => i.statusEffectKind >= StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON &&
                            i.statusEffectKind < StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE).ToList().Count;
        }

        var hasNoCondition = character.Property.NoSkill;

        // At or below half HP, a player with an affordable heal that is not already claimed on
        // itself heals itself. An enemy always reports low HP without any skill check. Characters
        // that cannot use skills or that are in ZETSUBO skip this step.
        if (IsHpBelow(character, 0.5f) && !hasNoCondition && !IsCharacterZetsubo(character)) //ゼツボウ時は回復しない
        {
            switch (character.CharacterGroup)
            {
                case TurnSet.PLAYER:
                    if (hasHealSkill && !HealList.Contains(character))
                    {
                        return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.LOW_HP_SELF);
                    }

                    break;
                case TurnSet.ENEMY:
                    return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.LOW_HP_ENEMY);
            }
        }
        
        // Returns at the first living other same-side slot at or below half HP that is unclaimed
        // and not in ZETSUBO, provided the actor has a heal.
        if (aliveAllies.Count > 0 && hasHealSkill && !hasNoCondition)
        {
            foreach (var a in aliveAllies)
            {
                if (IsHpBelow(a, 0.5f) && !HealList.Contains(a) && !IsCharacterZetsubo(a)) //ゼツボウ時は回復しない
                {
                    result = DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.LOW_HP_ALLIES);
                    return result;
                }
            }
        }


        if (BadStatusCounter(character) > 0 && hasRecoverySkill && !hasNoCondition &&
            !RecoverList.Contains(character))
        {
            return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.BADSTATUS_OTHER);
        }

        if (aliveAllies.Count > 0 && hasRecoverySkill && !hasNoCondition)
        {
            foreach (var a in aliveAllies)
            {
                if (BadStatusCounter(a) > 0 && !RecoverList.Contains(a))
                {
                    result = DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.BADSTATUS_ALLIES);
                    return result;
                }
            }
        }
        
        {
            // Compares the third underscore-separated part of each current state's skill ID name
            // with the given string exactly. An empty string always gives false.
            bool hasTmpSkill(BattleCharacterSlot battleSlot, string skillName)
            {
                if (skillName.Length <= 0) return false;
                return character.Property.currentSkillStates
                    .Where(i => i.skillId.ToString().Split('_')[2] == skillName).ToList().Count >
                       0;
            }
            
            if (hasTmpSkill(character, "NETSUITAME"))
            {
                return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.TMP_POWER_UP);
            }
        }
        
        // A player with at least 50 awakening gauge reports awakening as available. If it cannot
        // use skills, the returned data's actions are replaced with a single certain normal
        // attack.
        if (character.CharacterGroup == TurnSet.PLAYER && character.Property.GetBP().GetKakusei() >= 50)
        {
            var kakuseStatus =
                DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.CAN_USE_KAKUSEI);
            if (hasNoCondition)
            {
                kakuseStatus.Actions = new List<CommonAiList.AiActionInfo> { new CommonAiList.AiActionInfo {Action = CommonAiActions.NORMAL_ATTACK, ActionProbability = 100 } };
            }

            return kakuseStatus;
        }

        // Players that reach this point use the NORMAL situation, limited to normal attacks when
        // they cannot use skills. Enemies fall through to TURN, which lets EnemyDoSetAction follow
        // the AI table.
        if (character.CharacterGroup == TurnSet.PLAYER)
        {
            if (hasNoCondition)
            {
                var no_cond_note =
                    DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.NORMAL);
                no_cond_note.Actions = new List<CommonAiList.AiActionInfo>
                {
                    new CommonAiList.AiActionInfo
                        { Action = CommonAiActions.NORMAL_ATTACK, ActionProbability = 100 }
                };
                return no_cond_note;
            }
            else
            {
                return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.NORMAL);
            }
        }

        return DataConvertBase<CommonAIDataManager>.Instance.GetAIActionState(CommonAiStatus.TURN);
    }
    
    /// <summary>
    /// 前定義を事前計算するのではなく、実行中に決めるように変更
    /// </summary>
    /// <param name="character"></param>
    /// <returns></returns>
    bool IsCharacterZetsubo(BattleCharacterSlot character)
    {
        // True if any current state on the character is ZETSUBO.
        return character.Property.currentSkillStates
                   .Where(i => i.statusEffectKind == DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO).ToList()
                   .Count > 0;    
    }

    /// <summary>
    /// Weighted draw over the situation's actions. The roll is Random.Range(0, sum) and each weight
    /// is subtracted in turn until the remainder is at most 0. With weights 60 and 40, rolls 0–60
    /// give the first action and 61–99 the second. No actions means skip the turn.
    /// </summary>
    public CommonAiActions PickAction(CommonAiList.CommonAiData commonAiData)
    {
        Log(commonAiData.AiStatus);
        
        if (commonAiData.Actions.Count == 0)
        {
            return CommonAiActions.SKIP_TURN;
        }
        
        List<int> actionProbability = commonAiData.Actions.Select(i => i.ActionProbability).ToList();
        var hasChance = Random.Range(0, actionProbability.Sum());
        int count = actionProbability.Count;
        int actionIndex = 0;
        for (int i = 0; i < count; i++)
        {
            hasChance -= actionProbability[i];
            if (hasChance <= 0)
            {
                actionIndex = i;
                break;
            }
        }

        return commonAiData.Actions[actionIndex].Action;
    }
    
    /// <summary>
    /// One candidate target with its rating for a skill. Target is null for the single -999 entry a
    /// reflected all-enemy skill receives.
    /// </summary>
    public struct SkillRating
    {
        public BattleCharacterSlot Target;
        public float Points;
    }

    /// <summary>
    /// Moves the finished player action onto the decided stack so ActionStepBack can reopen it,
    /// then clears the current actor. It does nothing when no actor is current.
    /// </summary>
    void APFT()
    {
        if (CurrentActionData != null)
        {
            CharacterActionedStack.Push(CurrentActionData);
            CurrentActionData = null;
        }
    }
}
