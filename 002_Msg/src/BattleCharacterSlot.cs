/*
 * Drives one combatant's slot in the battle screen, for either a player character or an enemy. A
 * SetData overload fills the slot and builds its BattleProperty. UpdateStatus, DoDamageAnimation
 * and CheckIsDead then turn changes in that property into tweened HP/MP numbers, floating value
 * pop-ups, shakes, tints and the dead state. Status-effect icons are tracked in two collections
 * and, when there are more than fit, cycled by a method that reschedules itself through Invoke. A
 * SetData overload has to run before most other members, because they read Property without a null
 * check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour for a single battle slot; which SetData overload is called decides whether it
/// behaves as a PLAYER or ENEMY slot through CharacterGroup.
/// </summary>
public class BattleCharacterSlot : MonoBehaviour
{
    public RectTransform selfRectTransform;//自分のRectTransform、N3DSモードの前
    
    public GameObject OnSelect;//ターン中です
    public Button SelectArea;//消滅
    public Image CharacterImage;//キャラクター画像
    /// <summary>
    /// Second slot for the awakening image; SetData gives it its own BattleProperty, and
    /// SetCurrentImage turns it on only for awakening poses.
    /// </summary>
    public BattleCharacterSlot KakuseiImage;//覚醒画像
    public BattleSpriteAnimation BattleSystemActingSpriteAnimation;//被弾・回避
    public BattleSpriteAnimation NormalSkillSpriteAttack;//攻撃
    public BattleSpriteAnimation KakuseiSkillSpriteAttack;//覚醒攻撃
    public CanvasGroup CharacterImageCanvasGroup;
    public Image Shadow;
    public List<DraCharacterSkill.SkillNamePack> UsableSkillList;//使用可能のスキル
    public CharacterPropertyBase.BattleProperty Property; //ステータス情報（バトル中）
    public Image Type;//種類

    public GameObject StatusContainer;//状態異常表示
    /// <summary>
    /// Maps each status kind to the icon Image placed under statusContainer; only kinds that
    /// arrived with an icon are stored here.
    /// </summary>
    public Dictionary<DraIkuseiEnums.StatusEffectKind, Image> statusIcons = new Dictionary<DraIkuseiEnums.StatusEffectKind, Image>();
    /// <summary>
    /// Every status kind currently applied, including kinds added without an icon; CheckHasStatus
    /// reads this list rather than statusIcons.
    /// </summary>
    public List<DraIkuseiEnums.StatusEffectKind> statusLog = new List<DraIkuseiEnums.StatusEffectKind>();

    public TextMeshProUGUI Name; //名前
    public TextMeshProUGUI Lv;//レベル
    public TextMeshProUGUI Hp;//HP表示
    public TextMeshProUGUI Mp;//MP表示
    public TextMeshProUGUI ValueChangeValue;//ステータス変化表示
    public Animator ValueChangeValueAnimator;
    public TextMeshProUGUI MaxHp;//MAXのHP
    public TextMeshProUGUI MaxMp;//MAXのMP
    public TextMeshProUGUI DebugKakuseiAddValue;//デバック表示：カクセイ変化
    public Color HpUpColor;//体力回復後変化色
    public Color MpUpColor;//特技使用後変化色
    public Color HpDownColor;//ダメージ受けた後の変化色
    public Image SpecialSkillProcess;//特技ゲージ
    public RectTransform statusContainer;//ステータス変化用コンテーナ
    public bool isCanUseInclinationSkill = true;//本当に使えるかどうかのため
    /// <summary>
    /// Index of the one icon shown on an enemy slot during rotation; it wraps to 0 once it reaches
    /// the icon count.
    /// </summary>
    private int statusRotationCounter;//ステータス回転用
    private bool isOnStatusRotation;

    //IKUSEI--------------
    public DRAUserData.CharacterIkuseiData Data;
    //Data nullはエネミーのこと
    //--------------------
    [SerializeField]
    public BattleUiEnemyData EnemyData;//エネミーデータ、使い方は「SetData(BattleUIEnemyData data" 方法中
    /// <summary>
    /// Party index given to the player SetData; GetBattleName uses its integer value.
    /// </summary>
    public DraIkuseiEnums.PartyIndex Position;
    /// <summary>
    /// PLAYER or ENEMY; it chooses the branch taken by SetAction, CheckIsDead, AddNewStatus,
    /// removeStatus and statusRotation.
    /// </summary>
    public TurnSet CharacterGroup;

    public bool isAtIkusei ;
    
    /// <summary>
    /// Image position captured at the end of SetData; every shake tween snaps the image back here
    /// when it finishes.
    /// </summary>
    public Vector3 defaultCharacterPosition;
    public float ValueChangeYOffset = 50;//使われていないステージ変化位置オフセット

    /// <summary>
    /// Reset to 0 by both SetData overloads and by ClearAllStatus.
    /// </summary>
    public int TurnCounter;
    public void Start()
    {
        // Cached because SetAction moves the whole slot through this RectTransform.
        selfRectTransform = GetComponent<RectTransform>();
        SetTouchAreaNormalColor();
    }

    /// <summary>
    /// In touch mode, forces the alpha of the button's normal and highlighted colours to 1 and
    /// keeps their RGB, so the touch area stays fully drawn even without hovering.
    /// </summary>
    private void SetTouchAreaNormalColor()
    {
        if (GameSetting.IsTouchMode)
        {
            var colors = SelectArea.colors;
            var normalColor = colors.normalColor;
            var highlightedColor = colors.highlightedColor;
            highlightedColor.a = normalColor.a = 1;
            colors.normalColor = normalColor;
            colors.highlightedColor = highlightedColor;
            SelectArea.colors = colors;
        }
    }

    public string GetCharacterName()
    {
        return Name.text;
    }

    /// <summary>
    /// Drops every data reference; IsAlive, IsOnKakuseiMode and IsOnFullKakuseiMode then return
    /// false, but methods that read Property directly need SetData to run again first.
    /// </summary>
    public void SetClear()
    {
        EnemyData = null;
        Data = null;
        Property = null;
    }
    
    /// <summary>
    /// Sets up an enemy slot from BattleUiEnemyData: it restores the enemy's current HP, wraps the
    /// stats in a new BattleProperty and resolves the display name.
    /// </summary>
    public void SetData(BattleUiEnemyData data,TurnSet characterGroup = TurnSet.ENEMY)
    {
        TurnCounter = 0;
        EnemyData = data;
        this.CharacterGroup = characterGroup;  //PLAYER or ENEMY

        // Restore current HP before the BattleProperty is built, so the battle starts from the
        // value ReSetCurrentHp sets.
        data.newProperty.ReSetCurrentHp();
        Property =
            new CharacterPropertyBase.BattleProperty(this, data.newProperty , data.newUsableSkillList);//キャラクターステータス（バトル中）
        // An empty LanguageKey makes the name come from the character whose sprite id matches; any
        // other key is looked up in the enemy name group.
        if (data.LanguageKey == "")
            Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort, CharacterDataManager.Instance.GetCharacterBySpriteId(data.spriteId.ToString()).Name);
        else
            Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.EnemyName, data.LanguageKey);

        UsableSkillList = data.newUsableSkillList;
        // Passing null only refreshes the UI from Property; UpdateStatus parses Hp.text and
        // Mp.text with int.Parse, so those labels must already hold whole numbers.
        UpdateStatus(null);

        defaultCharacterPosition = CharacterImage.rectTransform.anchoredPosition3D;
    }

    /// <summary>
    /// Sets up a player slot from育成 data; when isIkusei is true it also works out ikuseiATK and
    /// ikuseiDef from stats, equipment and temporary boosts.
    /// </summary>
    public void SetData(
        DRAUserData.CharacterIkuseiData data,
        Sprite charaType,
        int position,
        bool isIkusei,
        TurnSet characterGroup = TurnSet.PLAYER)
    {
        TurnCounter = 0;
        this.CharacterGroup = characterGroup;
        // Give missing equipment info an empty part object, so the Armor and Weapon checks below
        // can read it without a null check.
        if (data.EquipmentInfo == null)
        {
            data.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
       }
        
        Data = data;
        isAtIkusei = isIkusei;
        this.Position = (DraIkuseiEnums.PartyIndex)position;
        UsableSkillList = data.LearnedSkills.LeranedSkills;
        //バトル中で設定するStatus:CurrentHP

        CharacterPropertyBase.CharacterBaseProperty property = data.GetFullPropertyWithoutEquipment(isIkusei);
        // The starting values only matter in the isIkusei branch, the only place they are written
        // to Property; attack stays 1 if no stat is above 0.
        int attack = 1;
        int defence = -1;
        if (isIkusei)
        {
            //装備
            if (data.EquipmentInfo.Armor != null)
            {
                defence = data.EquipmentInfo.Armor.property.GetEquipmentPropertySum();
            }
            else
            {
                defence = 0;
            }
            //装備からストーリー―ト最高
            var properties = property.GetPropertys();
            // Finds the largest stat using a strict greater-than that starts from 0; for example,
            // stats of 30, 45 and 20 give attack 45, and a tie keeps the first one found.
            var maxProperty = new KeyValuePair<string, int>("none", 0);
            foreach (var p in properties)
            {
                if (p.Value > maxProperty.Value)
                {
                    attack = p.Value;
                    maxProperty = p;
                }
            }
            //装備ATK
            if (data.EquipmentInfo.Weapon != null)
            {
                var property1 = new CharacterPropertyBase.CharacterBaseProperty();
                // The weapon's stats go into a fresh property with a limit argument of 99999, are
                // scaled by DoMultiply with EquipmentPower and 100, and the sum of the result is
                // added to attack.
                property1.AddPropertyWithLimitValue(data.EquipmentInfo.Weapon.property.CaculateIkuseiStatus(), 99999);
                var attackWithSkill 
                    = property1.DoMultiply(data.CharacterWakuwakuEffect.EquipmentPower ,100);
                attack += attackWithSkill.GetPropertySum();
            }

            //がって体育を開花中：ATKx1.5
            if (data.InclinationSkill.isActiveInclination
                && data.CharacterInfo.InclinationType == DraIkuseiEnums.InclinationType.Sports)
            {
                // The int casts drop fractions at each step: 45 becomes 67 here, and if the
                // temporary ATK boost also applies, 67 × 1.5 = 100.5 becomes 100.
                attack = (int)(attack * 1.5f);
            }
            //規制スキルがここに入ります＠ATK,DEF
            if (data.CharacterCardStatusInfo.UseTmpATKPowerUp)
            {
                attack = (int)(attack * 1.5f);
            }
            if (data.CharacterCardStatusInfo.UseTmpDEFPowerUp)
            {
                defence = (int)(defence * 1.5f);
            }

            // A saved current HP other than the -1 sentinel replaces the current HP in the
            // property; with -1 the property keeps whatever GetFullPropertyWithoutEquipment
            // returned.
            if (DRAUserData.Instance.IkuseiData.CurrentHp != -1)//-1なら、初期値
            {
                property.SetCurrentHp(DRAUserData.Instance.IkuseiData.CurrentHp);//HP復活は暴走を終わらせるだけ
            }
        }
        else
        {
            // Outside育成, the stats are rebuilt with GetFullProperty(false) and current HP is set
            // to max, so the slot starts at full health.
            property = data.GetFullProperty(false);
            property.SetCurrentHp(property.GetHp());
        }
        
        Property = new CharacterPropertyBase.BattleProperty(this,property, UsableSkillList);
        // The awakening image plays its own poses in a full awakening.
        if (KakuseiImage != null)
            KakuseiImage.Property = new CharacterPropertyBase.BattleProperty(KakuseiImage, property, UsableSkillList);
        // These are written after the BattleProperty exists, so the attack and defence from
        // equipment and boosts replace whatever it set up.
        if (isIkusei)
        {
            Property.ikuseiATK = attack;
            Property.ikuseiDef = defence;
        }
        
        if (Name != null)
            Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort, data.CharacterInfo.Name);//キャラクター名
        if (Lv != null)
            Lv.text = Property.GetBP().GetLv().ToString();//キャラクターレベル
        if (Hp != null)
            Hp.text = $"{Property.GetBP().GetCurrentHp()}";//キャラクターHP
        if (MaxHp != null)
            MaxHp.text = $"{Property.GetBP().GetHp()}";//キャラクターレベルアップ時HP上がり
        if (Mp != null)
            Mp.text = Property.GetBP().GetCp().ToString();//キャラクターMP
        if (MaxMp != null)
            MaxMp.text = $"{Property.GetBP().GetMaxCp()}";//キャラクターレベルアップ時MP上がり
        // Kakusei is read on a 0–100 scale, so 40 fills 0.4 of the gauge; UpdateStatus later
        // clamps the same value to 1.
        SpecialSkillProcess.fillAmount = Property.GetBP().GetKakusei()/100f;
        if (Type != null)//キャラクター種類表示
            Type.sprite = charaType;

        // SpriteId is padded to three digits before the lookup, so "7" is looked up as "007".
        CharacterImage.sprite = CharacterDataManager.Instance.GetCharacterByRareAndId(data.CharacterInfo.CardRarity,
            data.CharacterInfo.SpriteId.PadLeft(3, '0'));
        
        
        // Per-rarity face placement: x and y become the anchored position, and z is used as a
        // uniform scale for x and y.
        var position1 = CharacterDataManager.Instance.GetCharacterById(data.CharacterInfo.m_ID).BattleModeFacePositions[(int)data.CharacterInfo.CardRarity];
        var anli = new Vector2(position1.x,position1.y);
        CharacterImage.rectTransform.anchoredPosition = anli;//設定位置
        var s = CharacterImage.rectTransform.localScale;
        s.x = s.y = position1.z;
        CharacterImage.rectTransform.localScale = s;
        // Recorded after placement and scaling, so the shakes in CheckIsDead and DoDamageAnimation
        // return the image to this framed spot.
        defaultCharacterPosition = CharacterImage.rectTransform.anchoredPosition3D;
    }
    //カクセイ設定
    public void AddSkillProcess(float value)
    {
        // Adds straight to the gauge fill with no scaling, so value is already a fraction where 1
        // is a full gauge.
        SpecialSkillProcess.fillAmount += value;
    }

    //最新ターン枠表示：CP消費しない
    public void ShowAction(bool selectAble)
    {
        if (OnSelect != null)
        {
            OnSelect.SetActive(selectAble);
        }
    }

    //最新ターン枠、枠上表示：TurnSetting時のみ使用。CP消費する
    public void SetAction(bool selectAble,bool skipUpDown = false)
    {
        if (OnSelect != null)
        {
            // Local variable captured by the tween closures; the tween drives it and OnUpdate
            // copies it into the slot's y position.
            float lastFloat = 0;
            if (CharacterGroup == TurnSet.PLAYER)//TurnSet.Player
            {
                if (!skipUpDown)//スワップした場合は、OnSelect表示しない
                {
                    if (selectAble)
                    {
                        DOTween.To(()=> lastFloat, x=> lastFloat = x, 45, 0.35f).SetEase(Ease.InOutQuart)
                            .OnUpdate(() =>
                            {
                                selfRectTransform.anchoredPosition =
                                    new Vector2(selfRectTransform.anchoredPosition.x, lastFloat);
                            });
                    ;
                    }
                    else if(selfRectTransform.anchoredPosition.y > 0)
                    {
                        lastFloat = 45;
                        DOTween.To(()=> lastFloat, x=> lastFloat = x, 0, 0.25f).SetEase(Ease.InOutQuart)
                            .OnUpdate(() =>
                            {
                                selfRectTransform.anchoredPosition =
                                    new Vector2(selfRectTransform.anchoredPosition.x, lastFloat);
                            });
                        ;
                    }
                }
                else
                {
                    // After a swap the frame is hidden whatever was requested, and the slot eases
                    // from its current y back to 0.
                    selectAble = false;
                    if (selfRectTransform.anchoredPosition.y != 0)
                    {
                        lastFloat = selfRectTransform.anchoredPosition.y;
                        DOTween.To(()=> lastFloat, x=> lastFloat = x, 0, 0.25f).SetEase(Ease.InOutQuart)
                            .OnUpdate(() =>
                            {
                                selfRectTransform.anchoredPosition =
                                    new Vector2(selfRectTransform.anchoredPosition.x, lastFloat);
                            });
                    ;
                    }
                }
            }
            
            OnSelect.SetActive(selectAble);
        }
    }

    public void SetVisiable(bool isVisiable)
    {
        CharacterImage.gameObject.SetActive(isVisiable);
        Shadow.gameObject.SetActive(isVisiable);
    }

    /// <summary>
    /// Main UI refresh: it copies any new values into Property, then tweens the HP and MP labels
    /// and the awakening gauge, starts floating pop-ups and passes skill states on to Property.
    /// </summary>
    public void UpdateStatus(CharacterPropertyBase.BattleProperty newBattleProperty = null)//ダメージ受け時とか、HP、MP、カクセイ更新
    {
        Debug.Log("currentSkillStates:"+Property.currentSkillStates.Count);
        if (newBattleProperty != null)//新しい値受け入れる
        {
            Property.GetBP().Set(newBattleProperty.GetBP());
        }

        
        var delay = 0f;
        if (Hp != null && !Property.skipCheckHp)
        {
            // The label's current number is the old value; hpChange is old minus new, so 120 → 90
            // gives 30 (damage) and 90 → 120 gives -30 (healing).
            var oldHp = int.Parse(Hp.text);
            var hpChange = oldHp - Property.GetBP().GetCurrentHp();
            // A slot that stayed at 0 HP is tinted grey, and a slot going up from 0 is tinted back
            // to white below.
            if (oldHp == 0)
            {
                if (hpChange == 0)
                {
                    DOTween.To(()=> CharacterImage.color,
                        x=> CharacterImage.color = x,
                        new Color(0.3529412f, 0.3529412f, 0.3529412f),0.35f);
                }
            }
            else if(oldHp < Property.GetBP().GetCurrentHp())
            {
                AudioSystem.PlaySe("DRA_SE_165");
            }
            
            if (oldHp == 0 && hpChange < 0)
            {
                DOTween.To(()=> CharacterImage.color,
                    x=> CharacterImage.color = x,
                    new Color(1,1,1),0.35f);
            }
            // On a killing blow the pop-up shows the recorded damage instead of the HP lost; for
            // example, 50 HP left and a 200 hit shows 200, then GotDamageValue is reset to 0 so it
            // is not shown again.
            if (Property.GetBP().GetCurrentHp() == 0 && newBattleProperty != null  && newBattleProperty.GotDamageValue > 0)//死亡、ダメージ記録更新
            {
                this.StartCoroutine(ShowPropertyChange(newBattleProperty.GotDamageValue, HpDownColor, delay));
                newBattleProperty.GotDamageValue = 0;
            }
            else
            {
                this.StartCoroutine(ShowPropertyChange(hpChange, hpChange >= 0 ? HpDownColor : HpUpColor, delay));//ダメージ、回復値の表示
            }

            if (hpChange != 0)
            {
                // Any HP change pushes the MP pop-up back by 0.75 s, so the two numbers do not
                // overlap.
                delay += 0.75f;//次の表示モデル延期
            }

            if (Property.GetBP().GetCurrentHp() > 0)//HP０以上→生存
            {
                // Clearing isDead here lets CheckIsDead run its death handling again after a
                // revive.
                Property.isDead = false;
            }
            DOTween.To(() => oldHp,
                    x => oldHp = x,
                    Property.GetBP().GetCurrentHp(), 0.45f).SetEase(Ease.InQuart)
                .OnUpdate(() =>
                {
                    Hp.text = $"{oldHp}";
                });
        }

        if (Mp != null)
        {
            var oldMp = int.Parse(Mp.text);
            DOTween.To(() => oldMp,
                    x => oldMp = x,
                    Property.GetBP().GetCp(), 0.45f).SetEase(Ease.InQuart)
                .OnUpdate(() =>
                {
                    Mp.text = $"{oldMp}";
                });
            // mpChange is old minus new, so a pop-up is only shown when MP goes up, for example 10
            // → 25 gives -15 and shows 15.
            var mpChange = oldMp - Property.GetBP().GetCp();
            if (mpChange < 0)//MP消費のみ表記
            {
                StartCoroutine(ShowPropertyChange(mpChange, MpUpColor, delay));//MP消費表示
            }
        }

        if (SpecialSkillProcess != null)//カクセイゲージ表示更新
        {
            // Kakusei is divided by 100 and kept within 0–1, so 150 fills the gauge and -10
            // empties it.
            var newValue = Property.GetBP().GetKakusei() > 0
                ? Mathf.Min(Property.GetBP().GetKakusei() / 100f, 1.0f)
                : 0;
            DOTween.To(() => SpecialSkillProcess.fillAmount,
                    x => SpecialSkillProcess.fillAmount = x,
                    newValue, 0.45f)
                .SetEase(Ease.InQuart);
        }

        //skillによるキャラクター変化
        if (newBattleProperty != null)
        {
            Debug.Log("Update Property");
            Property.UpdateCurrentSkillStates(newBattleProperty);
        }
    }

    //ステータス表示
    public IEnumerator ShowPropertyChange(int newValue,Color targetColor,float delay = 0  )
    {
        if (ValueChangeValue == null || ValueChangeValueAnimator == null)
        {
            yield break;
        }
        if (newValue == 0)
        {
            yield break;
        }
        
        yield return new WaitForSeconds(delay);
        
        var sliderValueDelta = Instantiate(ValueChangeValue, ValueChangeValue.transform.parent);
        var valueDeltaText = sliderValueDelta.GetComponent<TextMeshProUGUI>();
        valueDeltaText.text = Mathf.Abs(newValue).ToString();
        valueDeltaText.color = targetColor;
        sliderValueDelta.GetComponent<Animator>().SetTrigger("ValueChange");
        Destroy(sliderValueDelta.gameObject, 1.5f);
    }

    /// <summary>
    /// Runs death handling once when current HP is 0 or below, using isDead as the guard;
    /// otherwise, for player slots only, it tints the image back to white.
    /// </summary>
    public void CheckIsDead()//attackDataを使用する
    {
        switch (Property.GetBP().GetCurrentHp())//死亡表示
        {
            case <= 0:
            {
                //死亡状態設定
                //onceの目的:DEATHを通過しない限り、この判定を行わない
                if (Property.isDead == false)
                {
                    Property.isDead = true;
                    // Death removes every status icon and resets the skill states and battle
                    // flags.
                    ClearAllStatus();

                    switch (CharacterGroup)
                    {
                        case TurnSet.PLAYER:
                            // Shows the level label again, since status icons hide it on player
                            // slots.
                            Lv.enabled = true;

                            DOTween.Kill(CharacterImage.color);
                            DOTween.To(()=> CharacterImage.color,
                                x=> CharacterImage.color = x,
                                new Color(0.3529412f, 0.3529412f, 0.3529412f),0.35f);
                            CharacterImage.transform.DOShakePosition(0.45f, 40.0f, 180, 90.0f, false)
                                .OnComplete(() =>
                                {
                                    CharacterImage.rectTransform.anchoredPosition3D
                                            = defaultCharacterPosition;
                                });
                            break;
                        case TurnSet.ENEMY:
                            // Enemies are hidden instead of being greyed out.
                            SetVisiable(false);
                            break;
                    }
                }
                break;
            }
            default:
            {
                //死血晴らす
                switch (CharacterGroup)
                {
                    case TurnSet.PLAYER:
                        DOTween.Kill(CharacterImage.color);
                        DOTween.To(()=> CharacterImage.color,
                            x=> CharacterImage.color = x,
                            new Color(1,1,1),0.35f);
                        break;
                }
                break;
            }
        }
    }

    //全部状態リセット
    public void ClearAllStatus()
    {
        TurnCounter = 0;
        //消すのアニメーション使わない
        if (statusIcons.Count > 0)
        {
            CancelInvoke("statusRotation");
            // The keys are copied with ToList because removeStatus removes entries from
            // statusIcons, and changing a Dictionary while enumerating it throws.
            foreach (var status in statusIcons.Keys.ToList())
            {
                removeStatus(status);
            }
        }

        statusIcons = new Dictionary<DraIkuseiEnums.StatusEffectKind, Image>();
        statusLog = new List<DraIkuseiEnums.StatusEffectKind>();
        if (Property != null)
        {
            Property.currentSkillStates = new List<CharacterPropertyBase.SkillState>();  
            Property.isOnDamage = false;  
            Property.SkipAction = false;  
            Property.ForceRandomAction = false;  
            Property.NoSkill = false;  
            Property.isRevive = false;  
            Property.needRemoveBadStatus = false;  
            Property.needRemoveGoodStatus = false;  
            
            Property.battleKakuseiAddValue = 0;//カクセイゲージUIリセット
            Property.battleOnDamageKakuseiAddValue = 0;//カクセイゲージUIリセット
            Property.battleTurnKakuseiAddTotalValue = 0;//カクセイゲージUIリセット
            if (Property.BattleSlot.DebugKakuseiAddValue != null)
            {
                Property.BattleSlot.DebugKakuseiAddValue.text = "Got Kakusei :0";
            }
        }
    }

    /// <summary>
    /// Hit feedback: a sound, a 0.5 s shake that snaps back to defaultCharacterPosition, and a fade
    /// of the image alpha from 0.25 back to 1.
    /// </summary>
    public void DoDamageAnimation(bool checkDead = true)
    {
        AudioSystem.PlaySe("V3_SE_228");
        CharacterImage.transform.DOShakePosition(0.5f, 20.0f, 180, 90.0f, false)
            .OnComplete(() =>
            {
                CharacterImage.rectTransform.anchoredPosition3D
                        = defaultCharacterPosition;
            });

        CharacterImageCanvasGroup.alpha = 0.25f;
        DOTween.To(()=> CharacterImageCanvasGroup.alpha,
            x=> CharacterImageCanvasGroup.alpha = x,
            1f,0.5f).SetEase(Ease.InOutBounce).OnComplete(() =>
        {
            if (checkDead)
            {
                // The death check waits until the flash ends, so the grey tint or enemy hide
                // follows the hit animation.
                CheckIsDead();
            }
        }).SetLoops(1, LoopType.Yoyo);
    }

    public string GetBattleName()
    {
        // Builds an id from the group name and the position's integer value, for example
        // "PLAYER_2" or "ENEMY_0".
        return CharacterGroup.ToString() + "_" + ((int)Position).ToString();
    }

    public void SetSelectAbleAreaHide()
    {
        if (SelectArea != null)
        {
            SelectArea.gameObject.SetActive(false);
            BattleSystem.Instance.battleModal.CheckBackBtnPosition();
        }
    }

    /// <summary>
    /// The requested visibility only applies to slots with HP above 0; defeated slots always hide
    /// their touch area.
    /// </summary>
    public void SetSelectAbleAreaVisiable(bool isVisiable)
    {
        if (Property.GetBP().GetCurrentHp() > 0)
        {
            SelectArea.gameObject.SetActive(isVisiable);
        }
        else
        {
            SelectArea.gameObject.SetActive(false);
        }
        BattleSystem.Instance.battleModal.CheckBackBtnPosition();
    }

    /// <summary>
    /// For targeting defeated units: the area is shown only when current HP is exactly 0.
    /// </summary>
    public void SetSelectAbleAreaVisiableOnlyDead()
    {
        if (Property.GetBP().GetCurrentHp() == 0)
        {
            SelectArea.gameObject.SetActive(true);
        }
        else
        {
            SelectArea.gameObject.SetActive(false);
        }

        BattleSystem.Instance.battleModal.CheckBackBtnPosition();
    }

    /// <summary>
    /// True while any skill state is in awakening mode and still has EffectTime left.
    /// </summary>
    public bool IsOnKakuseiMode
    {
        get { return Property != null && Property.currentSkillStates.Any(state => state.IsOnKakuseiMode && state.EffectTime > 0); }
    }

    /// <summary>
    /// Shows the pose on this slot's image; the awakening image is shown only in awakening mode.
    /// </summary>
    public IEnumerator SetCurrentImage(BattleSpriteAnimation animation, bool isKakusei = false)
    {
        if (KakuseiImage != null)
        {
            KakuseiImage.gameObject.SetActive(isKakusei);
        }
        yield return CharacterImage.ChangeImage(animation);
    }

    public IEnumerator SetImageDelayToNormalState(float delay)
    {
        yield return new WaitForSeconds(delay);
        foreach (var pose in CharacterImage.GetComponentsInChildren<BattleSpriteAnimation>(true))
        {
            pose.gameObject.SetActive(false);
        }
    }

    public bool IsOnFullKakuseiMode
    {
        // Like IsOnKakuseiMode, but also requires kakuseiMode to equal 2.
        get { return Property != null && Property.currentSkillStates.Any(state => state.IsOnKakuseiMode && state.EffectTime > 0 && state.kakuseiMode == 2); }
    }

    public bool IsAlive()
    {
        // Reads the m_currentHp field directly and returns false when no Property is set.
        return Property != null && Property.GetBP().m_currentHp > 0;
    }

    public bool CheckHasStatus(DraIkuseiEnums.StatusEffectKind statusName)//black box checking ** 
    {
        return statusLog.Contains(statusName);
    }

    /// <summary>
    /// Records a status kind and, if an Image is given and that kind has no icon yet, places the
    /// icon in statusContainer; it returns false only when the kind already has an icon.
    /// </summary>
    public bool AddNewStatus(DraIkuseiEnums.StatusEffectKind statusName, Image newStatus)
    {
        if (!statusLog.Contains(statusName))//statusLog状態記録リスト
        {
            statusLog.Add(statusName);
        }

        // A status with no icon is still logged, so CheckHasStatus sees it.
        if (newStatus == null)//状態異常無し
        {
            return true;
        }

        if (!statusIcons.ContainsKey(statusName))
        {
            newStatus.transform.SetParent(statusContainer);
            statusIcons.Add(statusName,newStatus);
            var maxStatusCount = 1;
            switch (CharacterGroup)
            {
                case TurnSet.PLAYER:
                    // Player slots show up to four icons where the level label sits; a fifth or
                    // later icon starts hidden until rotation shows it.
                    Lv.enabled = false;//レベル表記解除、状態時間枠使用のため
                    maxStatusCount = 4;
                    if (statusIcons.Keys.Count > maxStatusCount)
                    {
                        newStatus.gameObject.SetActive(false);
                    }
                    break;
                case TurnSet.ENEMY:
                    break;
            }
            newStatus.rectTransform.anchoredPosition = Vector2.zero;
            // Every icon is reset to the container origin, a 70×70 size and unit scale, so icons
            // from any source look the same.
            newStatus.rectTransform.sizeDelta = new Vector2(70, 70);
            newStatus.transform.localScale = Vector3.one;
            // Enemy slots keep a limit of 1, so their second icon already starts the one-second
            // rotation.
            if (statusIcons.Keys.Count > maxStatusCount && !isOnStatusRotation)
            {
                CancelInvoke("statusRotation");
                Invoke("statusRotation", 1.0f);
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes a status from the log and destroys its icon; when the last icon goes, rotation stops
    /// and player slots show the level label again.
    /// </summary>
    public void removeStatus(DraIkuseiEnums.StatusEffectKind statusName)
    {
        if (statusLog.Contains(statusName))
        {
            statusLog.Remove(statusName);
        }

        if (statusIcons.ContainsKey(statusName))//ないことないはずですのに。。
        {
            Destroy(statusIcons[statusName].gameObject);
            statusIcons.Remove(statusName);
            if (statusIcons.Keys.Count == 0)
            {
                switch (CharacterGroup)
                {
                    case TurnSet.PLAYER:
                        Lv.enabled = true;
                        break;
                    case TurnSet.ENEMY:
                        break;
                }

                CancelInvoke("statusRotation");
                isOnStatusRotation = false;
            }
        }
    }

    /// <summary>
    /// Plays a shared sound for the listed negative kinds; SOKUSHI, EXCITE, the stat-up kinds and
    /// any unlisted kind play nothing.
    /// </summary>
    public void CheckStatusAndPlaySe(DraIkuseiEnums.StatusEffectKind statusType)
    {
        switch (statusType)//BlackBox状態異常チェック
        {
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_VIT_UP:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_INT_UP:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_END_UP:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_AGL_UP:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_LCK_UP:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_UP:
                break;
            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                AudioSystem.PlaySe("DRA_SE_166");
                break;
        }
    }

    /// <summary>
    /// Lighter reset than ClearAllStatus: it removes icons and replaces the skill-state list when
    /// it is null or not empty, but keeps TurnCounter, the Property flags and the collections
    /// themselves.
    /// </summary>
    public void clearAllStatus()//リセット
    {
        if (statusIcons.Count > 0)
        {
            foreach (var status in statusIcons.Keys.ToList())
            {
                removeStatus(status);
            }
        }
    
     if (Property != null)
          {
              if (Property.currentSkillStates == null || Property.currentSkillStates.Count>0)
              {
                  Property.currentSkillStates = new List<CharacterPropertyBase.SkillState>();
              }
          }
     }

    /// <summary>
    /// Called once a second through Invoke while a slot has more icons than fit, and it reschedules
    /// itself until the count drops to the limit.
    /// </summary>
    private void statusRotation()
    {
        var maxStatusCount = 1;

        switch (CharacterGroup)
        {
            case TurnSet.PLAYER:
                maxStatusCount = 4;
                foreach (var status in statusIcons.Values.ToList())
                {
                    if (status == null)
                    {
                        continue;
                    }

                    // Player slots swap every icon's visibility each tick; with six icons, four
                    // shown and two hidden becomes two shown and four hidden.
                    status.gameObject.SetActive(!status.gameObject.activeSelf);
                }

                break;
            case TurnSet.ENEMY:
                var counter = 0;
                // Enemy slots show one icon at a time; with three icons the counter goes 1, 2,
                // then wraps to 0, and only the icon at that position in the enumeration stays
                // active.
                statusRotationCounter++;
                if (statusRotationCounter >= statusIcons.Keys.Count)
                {
                    statusRotationCounter = 0;
                }

                foreach (var status in statusIcons.Values.ToList())
                {
                    if (status == null)
                    {
                        continue;
                    }

                    if (counter != statusRotationCounter)
                    {
                        status.gameObject.SetActive(false);
                    }
                    else
                    {
                        status.gameObject.SetActive(true);
                    }

                    counter++;
                }

                break;
        }

        if (statusIcons.Keys.Count > maxStatusCount)
        {
            Invoke("statusRotation", 1.0f);
        }
        else
        {
            // Once the count is back within the limit, player slots make every remaining icon
            // visible so none stays hidden by the last toggle.
            switch (CharacterGroup)
            {
                case TurnSet.PLAYER:
                    foreach (var status in statusIcons.Values.ToList())
                    {
                        if (status == null)
                        {
                            continue;
                        }

                        status.gameObject.SetActive(true);
                    }

                    break;
                case TurnSet.ENEMY:
                    break;
            }

            isOnStatusRotation = false;
        }
    }
}
