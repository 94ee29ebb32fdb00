/*
 * Represents a character in training or a finished one: master info, a base stat pack, skills,
 * cards, equipment, NPC, card and event logs, and bonus effects. The stat methods add up base
 * stats, MP bonuses, the present's start stats, equipment, used cards and events, then clamp the
 * total to a cap. DoSave packs each part's save string into SaveCombie JSON, writing in-progress
 * characters to ingame/character with CurrentIkuseiCharacter.dat naming the file, and finished
 * ones to outgame/character with their name appended to the '|'-separated EndIkuseiChara.dat;
 * DoLoadAll and DoLoadOldIkuseiData read these back. A mission log of cleared flags drives
 * MissionProgress, and the wakuwaku and kibokakera bonuses are recomputed only while no
 * in-progress character file exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RSG;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class DRAUserData : MonoSingleton<DRAUserData>
{
    [Serializable]
    public class CharacterIkuseiData
    {
        /// <summary>
        /// Flags set as a side effect of GetCardLogProperty, which replaces this object on every
        /// call, so they reflect only the latest stat calculation.
        /// </summary>
        public class CardStatusInfo {
            public bool UseTmpATKPowerUp = false;
            public bool UseTmpDEFPowerUp = false;
        }

        /// <summary>
        /// Bonus values granted by owned cards; AttachWakuwakuEffect sets them, and the public
        /// fields are what JsonUtility writes in CreateSaveData.
        /// </summary>
        [Serializable]
        public class WakuwakuEffect
        {
            //育成卡の効果
            public int TurnRecover; //ターンごとの回復
            public int EquipmentPower; //装備によるステータス変化補正（100が限度）
            public int BattleMpRecover; //MPの回復量バフ
            public int BattleMaxMp; //最大MPバフ
            public int BattleAtkPower; //スキルによるのダメージ補正
            public int BattleDamageDecrease; //被ダメージを減らす
            public int BattleKakuseiRecover; //覚醒値回復

            /// <summary>
            /// Defaults for the two caps; InitializeWakuwakuEffect restores the same values.
            /// MaxProperty is the clamp GetFullProperty and its variants use when no positive cap
            /// is passed.
            /// </summary>
            public int BattleMaxDamage = 9999;
            public int MaxProperty = 255;


            public void InitializeWakuwakuEffect()
            {
                TurnRecover = 0;
                EquipmentPower = 0;
                BattleMpRecover = 0;
                BattleMaxMp = 0;
                BattleAtkPower = 0;
                BattleDamageDecrease = 0;
                BattleKakuseiRecover = 0;
                BattleMaxDamage = 9999;

                MaxProperty = 255;
            }

            public string CreateSaveData()
            {
                var returnString = JsonUtility.ToJson(this);
                return returnString;
            }

            /// <summary>
            /// Copies every field from the parsed JSON into this object, so references to it held
            /// elsewhere see the loaded values.
            /// </summary>
            public void LoadData(string data)
            {
                var loadData = JsonUtility.FromJson<WakuwakuEffect>(data);

                TurnRecover = loadData.TurnRecover;
                EquipmentPower = loadData.EquipmentPower;
                BattleMpRecover = loadData.BattleMpRecover;
                BattleMaxMp = loadData.BattleMaxMp;
                BattleAtkPower = loadData.BattleAtkPower;
                BattleDamageDecrease = loadData.BattleDamageDecrease;
                BattleKakuseiRecover = loadData.BattleKakuseiRecover;
                BattleMaxDamage = loadData.BattleMaxDamage;

                MaxProperty = loadData.MaxProperty;
            }
        }

        /// <summary>
        /// Bonus tied to story fragments; CheckKibokakeraEffect fills all three fields.
        /// </summary>
        [Serializable]
        public class KiboKakera
        {
            public int KibokakeraAmount;
            public float CoinAndExpPower = 1f;
            public int StartCoin;

            public string CreateSaveData()
            {
                var returnString = JsonUtility.ToJson(this);
                return returnString;
            }

            public void LoadData(string data)
            {
                var loadData = JsonUtility.FromJson<KiboKakera>(data);

                KibokakeraAmount = loadData.KibokakeraAmount;
                CoinAndExpPower = loadData.CoinAndExpPower;
                StartCoin = loadData.StartCoin;
            }
        }

        /// <summary>
        /// Only filled when an in-progress save is loaded; ClearBaseData sets it back to null.
        /// </summary>
        public DRAGameMaster.InGameSaveData InGameData;
        public CharacterGrothTable.CharacterList CharacterInfo;
        public CharacterPropertyBase.CharacterSimplePropertyPack Property;
        public DraCharacterSkill.CharacterSkillPack LearnedSkills;
        public IkuseiCardList.CharacterCardPack CardBag;

        public IkuseiEquipmentList.EquipmenetPart EquipmentInfo;

        public IkuseiNPCList.NpcLog NpcLog;
        public IkuseiEventData.EventLogList EventLog;

        public IkuseiInclinationSkill InclinationSkill;

        public IkuseiCardList.CardLog CardLog;

        public CardStatusInfo CharacterCardStatusInfo;
        public WakuwakuEffect CharacterWakuwakuEffect;
        public KiboKakera CharacterKiboKakeraEffect;
        public IkuseiPresent CharacterIkuseiPresent;

        public int MissionProgress;
        /// <summary>
        /// Mission ID to cleared flag, walked in enumeration order by SetMissionProgress, so the
        /// order it was filled in matters.
        /// </summary>
        private Dictionary<string, bool> missionLog;

        public VellalixManager.IkuseiVellalixRecoder VellalixRecorder;

        /// <summary>
        /// Recomputes the full stats with the training-time equipment formula on every read.
        /// </summary>
        public int MaxHp
        {
            get
            {
                return GetFullProperty(true).GetHp();
            }
        }

        public void ResetCurrentHp()
        {
            CurrentHp = MaxHp;
        }

        /// <summary>
        /// -1 marks no stored value; DoLoadAll and DoLoadOldIkuseiData replace a missing value with
        /// full HP.
        /// </summary>
        public int CurrentHp = -1;

        /// <summary>
        /// Allocates every part so the LoadData calls in the load methods have an object to fill;
        /// InGameData stays null.
        /// </summary>
        public CharacterIkuseiData()
        {
            CurrentHp = -1;
            CharacterInfo = new CharacterGrothTable.CharacterList();
            Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
            LearnedSkills = new DraCharacterSkill.CharacterSkillPack();
            CardBag = new IkuseiCardList.CharacterCardPack();
            EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
            NpcLog = new IkuseiNPCList.NpcLog();
            CardLog = new IkuseiCardList.CardLog();
            EventLog = new IkuseiEventData.EventLogList();
            InclinationSkill = new IkuseiInclinationSkill();
            missionLog = new Dictionary<string, bool>();
            CharacterWakuwakuEffect = new WakuwakuEffect();
            CharacterKiboKakeraEffect = new KiboKakera();
            CharacterIkuseiPresent = new IkuseiPresent();
            VellalixRecorder = new VellalixManager.IkuseiVellalixRecoder();
        }

        //ミッションログを初期化する
        public void InitializeMissionLog()
        {
            // Picks the mission ID list by bugWorldData mode and marks each ID uncleared. The list
            // must be non-empty for missionIds[0]. With every flag false, SetMissionProgress then
            // gives 0 in normal mode and the first mission's No in the other mode.
            missionLog.Clear();
            List<string> missionIds;
            if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
            {
                missionIds = DataConvertBase<MissionDataManager>.Instance.GetBugWorldIkuseiMissionID();
            }
            else
            {
                missionIds = DataConvertBase<MissionDataManager>.Instance.GetNormalIkuseiMissionID();
            }

            foreach (var missionId in missionIds)
            {
                missionLog.Add(missionId, false);
            }

            MissionProgress = DataConvertBase<MissionDataManager>.Instance.GetIkuseiMissionDataByID(missionIds[0]).No;
            SetMissionProgress();
        }

        //育成キャラをセットする
        public void SetIkuseiCharacter(int characterId,
            DraIkuseiEnums.CardRarity cardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N)
        {
            // Replaces the master info, rarity and base property pack and starts a new Vellalix
            // recorder; skills, cards, equipment and logs keep what they had.
            CharacterInfo = new CharacterGrothTable.CharacterList();
            CharacterInfo.Set(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(characterId));
            CharacterInfo.SetCardRare(cardRarity);
            Property = new CharacterPropertyBase.CharacterSimplePropertyPack(CharacterInfo.InclinationType,
                CharacterInfo.growType,
                null);
            VellalixRecorder = new VellalixManager.IkuseiVellalixRecoder();
        }

        //キャラクターの各種パラメータを取得
        public CharacterPropertyBase.CharacterBaseProperty GetFullProperty(bool isIkusei = true,
            int newMaxProperty = -1)
        {
            // With a positive newMaxProperty each part is added with that limit and the total is
            // clamped to it; otherwise parts are added unlimited and the total is clamped to the
            // wakuwaku MaxProperty, 255 by default. isIkusei picks the training or the battle
            // equipment formula.
            var returnProperty = new CharacterPropertyBase.CharacterBaseProperty();
            var battleWakuProperty = new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_maxCp = CharacterWakuwakuEffect.BattleMaxMp,
                m_cpRecover = CharacterWakuwakuEffect.BattleMpRecover
            };
            // Only a positive cap takes this branch; the default -1 and also 0 fall through to the
            // MaxProperty clamp.
            if (newMaxProperty > 0)
            {
                returnProperty.AddPropertyWithLimitValue(Property.BaseProperty, newMaxProperty);
                returnProperty.AddPropertyWithLimitValue(battleWakuProperty, newMaxProperty);
                returnProperty.AddPropertyWithLimitValue(CharacterIkuseiPresent.StartProperty, newMaxProperty);
                returnProperty.AddPropertyWithLimitValue(
                    GetEquipmentProperty(isIkusei, CharacterWakuwakuEffect.EquipmentPower, newMaxProperty),
                    newMaxProperty);
                returnProperty.AddPropertyWithLimitValue(GetCardLogProperty(), newMaxProperty);
                returnProperty.AddPropertyWithLimitValue(GetEventLogProperty(), newMaxProperty, true);
                return returnProperty.CheckLimit(newMaxProperty);
            }

            returnProperty.Add(Property.BaseProperty);
            returnProperty.Add(battleWakuProperty);
            returnProperty.Add(CharacterIkuseiPresent.StartProperty);
            returnProperty.Add(
                GetEquipmentProperty(isIkusei, CharacterWakuwakuEffect.EquipmentPower, newMaxProperty));
            returnProperty.Add(GetCardLogProperty());
            returnProperty.Add(GetEventLogProperty(), true);
            return returnProperty.CheckLimit(CharacterWakuwakuEffect.MaxProperty);
        }

        /// <summary>
        /// Same parts as GetFullProperty with the battle equipment formula, each added with a limit
        /// of 999999 and no clamp at the end, so GetBattleValue is not held to MaxProperty.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetBattleValueProperty()
        {
            var returnProperty = new CharacterPropertyBase.CharacterBaseProperty();
            var battleWakuProperty = new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_maxCp = CharacterWakuwakuEffect.BattleMaxMp,
                m_cpRecover = CharacterWakuwakuEffect.BattleMpRecover
            };
            int newMaxProperty = 999999; //無制限
            returnProperty.AddPropertyWithLimitValue(Property.BaseProperty, newMaxProperty);
            returnProperty.AddPropertyWithLimitValue(battleWakuProperty, newMaxProperty);
            returnProperty.AddPropertyWithLimitValue(CharacterIkuseiPresent.StartProperty, newMaxProperty);
            returnProperty.AddPropertyWithLimitValue(
                GetEquipmentProperty(false, CharacterWakuwakuEffect.EquipmentPower, newMaxProperty), newMaxProperty);
            returnProperty.AddPropertyWithLimitValue(GetCardLogProperty(), newMaxProperty);
            returnProperty.AddPropertyWithLimitValue(GetEventLogProperty(), newMaxProperty, true);
            return returnProperty;
        }

        /// <summary>
        /// Leaves out base stats and equipment, keeping bonuses, present, cards and events; the
        /// clamp is the positive cap or MaxProperty.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetFullPropertyWithoutEquipmentAndBaseProperty(
            bool isIkusei = true, int newMaxProperty = -1)
        {
            var returnProperty = new CharacterPropertyBase.CharacterBaseProperty();
            var battleWakuProperty = new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_maxCp = CharacterWakuwakuEffect.BattleMaxMp,
                m_cpRecover = CharacterWakuwakuEffect.BattleMpRecover
            };
            returnProperty.Add(battleWakuProperty);
            returnProperty.Add(CharacterIkuseiPresent.StartProperty);
            returnProperty.Add(GetCardLogProperty());
            returnProperty.Add(GetEventLogProperty(), true);
            if (newMaxProperty > 0)
            {
                return returnProperty.CheckLimit(newMaxProperty);
            }

            return returnProperty.CheckLimit(CharacterWakuwakuEffect.MaxProperty);
        }

        public CharacterPropertyBase.CharacterBaseProperty GetFullPropertyWithoutEquipment(bool isIkusei = true,
            int newMaxProperty = -1)
        {
            var returnProperty = new CharacterPropertyBase.CharacterBaseProperty();
            // The MP bonuses come from the singleton's IkuseiData, not from this object, while the
            // final clamp uses this object's MaxProperty; for other characters the two can differ.
            var wakudata = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect;
            var battleWakuProperty = new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_maxCp = wakudata.BattleMaxMp,
                m_cpRecover = wakudata.BattleMpRecover
            };
            returnProperty.Add(Property.BaseProperty);
            returnProperty.Add(battleWakuProperty);
            returnProperty.Add(CharacterIkuseiPresent.StartProperty);
            returnProperty.Add(GetCardLogProperty());
            returnProperty.Add(GetEventLogProperty(), true);
            if (newMaxProperty > 0)
            {
                return returnProperty.CheckLimit(newMaxProperty);
            }

            return returnProperty.CheckLimit(CharacterWakuwakuEffect.MaxProperty);
        }

        /// <summary>
        /// Same as GetFullProperty without base stats, but parts are always added without limits
        /// before the single clamp.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty GetFullPropertyWithOutBaseProperty(bool isIkusei = true,
            int newMaxProperty = -1)
        {
            var returnProperty = new CharacterPropertyBase.CharacterBaseProperty();
            var battleWakuProperty = new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_maxCp = CharacterWakuwakuEffect.BattleMaxMp,
                m_cpRecover = CharacterWakuwakuEffect.BattleMpRecover
            };
            returnProperty.Add(battleWakuProperty);
            returnProperty.Add(CharacterIkuseiPresent.StartProperty);
            returnProperty.Add(GetEquipmentProperty(isIkusei, CharacterWakuwakuEffect.EquipmentPower, newMaxProperty));
            returnProperty.Add(GetCardLogProperty());
            returnProperty.Add(GetEventLogProperty(), true);
            if (newMaxProperty > 0)
            {
                return returnProperty.CheckLimit(newMaxProperty);
            }

            return returnProperty.CheckLimit(CharacterWakuwakuEffect.MaxProperty);
        }

        //装備によるキャラクターのパラメータを取得
        public CharacterPropertyBase.CharacterBaseProperty GetEquipmentProperty(bool isIkusei,
            float wakuwakuPower = 1f, int newMaxProperty = -1)
        {
            // Training formula: the five slots' CaculateIkuseiStatus results are summed, then
            // DoMultiply applies wakuwakuPower once to the total. Battle formula: each slot's
            // CaculateBattleStatus receives the no-equipment stats and the power, recomputed for
            // every slot. All five slot objects are read without null checks, and callers in this
            // class pass the int EquipmentPower as the power.
            var returnProperty = new CharacterPropertyBase.CharacterBaseProperty();
            if (isIkusei)
            {
                returnProperty.Add(EquipmentInfo.Weapon.property.CaculateIkuseiStatus());
                returnProperty.Add(EquipmentInfo.HeadGear.property.CaculateIkuseiStatus());
                returnProperty.Add(EquipmentInfo.Armor.property.CaculateIkuseiStatus());
                returnProperty.Add(EquipmentInfo.Shoes.property.CaculateIkuseiStatus());
                returnProperty.Add(EquipmentInfo.Accessory.property.CaculateIkuseiStatus());

                returnProperty.DoMultiply(wakuwakuPower);
            }
            else
            {
                // Passed as the second argument of Add for each slot's battle stats.
                bool onLogOver = true;
                returnProperty.Add(
                    EquipmentInfo.Weapon.property.CaculateBattleStatus(
                        GetFullPropertyWithoutEquipment(isIkusei, newMaxProperty), wakuwakuPower), onLogOver);

                returnProperty.Add(
                    EquipmentInfo.HeadGear.property.CaculateBattleStatus(
                        GetFullPropertyWithoutEquipment(isIkusei, newMaxProperty), wakuwakuPower), onLogOver);

                returnProperty.Add(
                    EquipmentInfo.Armor.property.CaculateBattleStatus(
                        GetFullPropertyWithoutEquipment(isIkusei, newMaxProperty), wakuwakuPower), onLogOver);

                returnProperty.Add(
                    EquipmentInfo.Shoes.property.CaculateBattleStatus(
                        GetFullPropertyWithoutEquipment(isIkusei, newMaxProperty), wakuwakuPower), onLogOver);

                returnProperty.Add(
                    EquipmentInfo.Accessory.property.CaculateBattleStatus(
                        GetFullPropertyWithoutEquipment(isIkusei, newMaxProperty), wakuwakuPower), onLogOver);
            }

            return returnProperty;
        }

        //NPCヨリもらったプレゼント獲得. 
        public CharacterPropertyBase.CharacterBaseProperty GetNpcGitfProperty()
        {
            // Adds the grow property of every NPC gift; the rarity comes from the rarity list at
            // the same index, and gifts past the end of that list count as rarity N.
            var returnValue = new CharacterPropertyBase.CharacterBaseProperty();

            for (int i = 0; i < NpcLog.totalGotNpcGift.Count; i++)
            {
                DraIkuseiEnums.CardRarity r = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N;

                if (i < NpcLog.totalGotNpcRarity.Count)
                {
                    r = (DraIkuseiEnums.CardRarity)NpcLog.totalGotNpcRarity[i];
                }

                returnValue.Add(
                    DataConvertBase<CharacterDataManager>.Instance.GetNPCList(NpcLog.totalGotNpcGift[i], r)
                        .GrowProperty,
                    false);
            }

            return returnValue;
        }

        //育成カードから新しいパラメータを取得
        public CharacterPropertyBase.CharacterBaseProperty GetCardLogProperty()
        {
            // A card whose enum name contains "Propertyup_" adds CardPropertyupByRank at the
            // character's rarity index to the stat named by the name's last '_' piece; a last
            // piece outside the six stat codes adds nothing. Temporary cards are named
            // "PropertyupTmp_", which does not contain "Propertyup_", so they add no permanent
            // stats.
            CharacterCardStatusInfo = new CardStatusInfo();
            var returnValue = new CharacterPropertyBase.CharacterBaseProperty();
            foreach (var item in CardLog.totalUsedCard)
            {
                var cardTypeString = item.cardType.ToString();

                //カードによる育成パラメータをプラス
                if (cardTypeString.Contains("Propertyup_"))
                {
                    var weight = new CharacterPropertyBase.CharacterBaseProperty();
                    int propertyUpPower =
                        GameMainParameter.Instance.CardPropertyupByRank[(int)CharacterInfo.CardRarity];
                    var rareProperty = cardTypeString.Split('_').Last();
                    switch (rareProperty)
                    {
                        case "STR":
                            weight.m_str = propertyUpPower;
                            break;

                        case "VIT":
                            weight.m_vit = propertyUpPower;
                            break;

                        case "INT":
                            weight.m_int = propertyUpPower;
                            break;

                        case "END":
                            weight.m_end = propertyUpPower;
                            break;

                        case "AGI":
                            weight.m_agi = propertyUpPower;
                            break;

                        case "LCK":
                            weight.m_lck = propertyUpPower;
                            break;
                    }

                    returnValue.Add(weight);
                }


                //バトル用の一時バフ効果
                //ターンの無いパーティー参加用だから、名前指定はちょっといやかもしれないけど・・
                if (item.m_EffectTime > 0)
                {
                    // Only these two temporary cards with time left set a flag.
                    // IKUSEI_CARD_PropertyupTmp_STR_1 splits into IKUSEI, CARD, PropertyupTmp, STR
                    // and 1, so piece 3 is STR and sets UseTmpATKPowerUp. The weight added
                    // afterwards is all zero, so only the flags change.
                    if (item.cardType ==
                        DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_STR_1 ||
                        item.cardType ==
                        DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_VIT_1)
                    {
                        var weight = new CharacterPropertyBase.CharacterBaseProperty();
                        var rareProperty = cardTypeString.Split('_')[3];

                        switch (rareProperty)
                        {
                            case "STR":
                                CharacterCardStatusInfo.UseTmpATKPowerUp = true;
                                break;
                            case "VIT":
                                CharacterCardStatusInfo.UseTmpDEFPowerUp = true;
                                break;
                            default:
                                break;
                        }
                        returnValue.Add(weight);
                    }

                }



            }

            return returnValue;
        }

        public CharacterPropertyBase.CharacterBaseProperty GetEventLogProperty()
        {
            //イベントログからパラメータを取得
            {
                // Sums every event log entry's growth, passing true to Add as the other event sums
                // do.
                var ret = new CharacterPropertyBase.CharacterBaseProperty();
                foreach (var item in EventLog.EventLogs)
                {
                    ret.Add(item.grothProperty, true);
                }

                return ret;
            }
        }

        //戦闘力を取得する。パラメータと習得スキルで決まる
        public int GetBattleValue()
        {
            // (HP plus the six stats) times 5, plus 50 per skill level. Example: HP 100 and each
            // stat 10 give 160 times 5 = 800; two skills at level 3 add 300, for 1100.
            var returnValue = 0;

            var battleProperty = GetBattleValueProperty();
            returnValue +=
                (battleProperty.GetHp() +
                 battleProperty.GetStr() + battleProperty.GetVit() + battleProperty.GetInt() + battleProperty.GetEnd() +
                 battleProperty.GetAgi() + battleProperty.GetLck()) * 5;

            for (int i = 0; i < LearnedSkills.LeranedSkills.Count; i++)
            {
                returnValue += LearnedSkills.LeranedSkills[i].GetSkillLevel() * 50;
            }

            return returnValue;
        }

        public string GetSaveFileName()
        {
            // Lowercased rarity enum name, '_', character ID: rarity IKUSEI_CARD_RARITY_N with ID
            // 12 gives "ikusei_card_rarity_n_12". This name keys the save files and the
            // EndIkuseiChara.dat list.
            return string.Format("{0}_{1}", CharacterInfo.CardRarity.ToString().ToLower(), CharacterInfo.m_ID);
        }


        //育成データ・一時データすべて保存する
        public void DoSave(bool isIkusei = true)
        {
            // Each part saves itself to a string and SaveCombie packs the dictionary into one JSON
            // text. EventManager's probability and victory data go in too, so loading any save
            // restores them.
            var saveDataSource = new Dictionary<string, string>()
            {
                { "CharacterInfo", CharacterInfo.CreateSaveData() },
                { "Property", Property.CreateSaveData() },
                { "LearnedSkills", LearnedSkills.CreateSaveData() },
                { "CardBag", CardBag.CreateSaveData() },
                { "EquipmentInfo", EquipmentInfo.CreateSaveData() },
                { "NpcLog", NpcLog.CreateSaveData() },
                { "CardLog", CardLog.CreateSaveData() },
                { "EventLog", EventLog.CreateSaveData() },
                { "InclinationSkill", InclinationSkill.CreateSaveData() },
                { "CharacterWakuwakuEffect", CharacterWakuwakuEffect.CreateSaveData() },
                { "CharacterKiboKakeraEffect", CharacterKiboKakeraEffect.CreateSaveData() },
                { "CharacterIkuseiPresent", CharacterIkuseiPresent.CreateSaveData() },
                { "HappenProbability", MonoSingleton<EventManager>.Instance.GetHappenProbabilitiesSavedata() },
                { "VsMonokumaVictory", MonoSingleton<EventManager>.Instance.GetVsMonokumaVictory() },
                { "VellalixRecord", VellalixRecorder.CreateSaveData() },
                { "CurrentHp", CurrentHp.ToString() }
            };
            string returnValue = "";
            var saveFileName = GetSaveFileName();

            //育成中のキャラである場合
            if (isIkusei)
            {
                // Only in-progress saves carry the game master, coin and mission log data, which
                // is why DoLoadAll reads those keys only when isIkusei is true.
                saveDataSource.Add("DRAGameMaster",
                    DRAGameMaster.Instance.CreateSaveData());
                saveDataSource.Add("IkuseiCoinData",
                    new DRACoinManager.IkuseiCoinData().SetToJson());
                saveDataSource.Add("missionLog",
                    JsonUtility.ToJson(new SimpleJsonConverter<string, bool>(missionLog)));
                returnValue = new SaveCombie().SetToJson(saveDataSource);

                //育成中のキャラの名前を記録
                if (!SimpleSaveTextFile.CheckStockTextExists("CurrentIkuseiCharacter.dat",
                    SimpleDirRoot.PersistentDataPath))
                {
                    // Written only when absent, so the first name stays until ClearIkuseiData
                    // deletes the file.
                    SimpleSaveTextFile.StockTextInMemory(
                        "CurrentIkuseiCharacter.dat",
                        saveFileName,
                        SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte
                    );
                }

                UnityEngine.Debug.Log($"Ikusei SAVE:{saveFileName}");

                //データ保存
                SimpleSaveTextFile.StockTextInMemory(
                    Path.Combine("ingame", "character", $"{saveFileName}.dat"),
                    returnValue,
                    SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte
                );
                // Runs on the singleton's IkuseiData recorder, not necessarily this object's.
                MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.CheckIkuseiVellalix(false);
                // The promise body flushes the stocked files with StoreSaveData; the finished
                // branch below has no such flush.
                var promise = new Promise(
                    (resolve, reject) =>
                    {
                        SimpleSaveTextFile.StoreSaveData();
                        resolve();
                    });
            }

            //育成が終わっているキャラクターである場合
            else
            {
                returnValue = new SaveCombie().SetToJson(saveDataSource);

                //育成終わったキャラは記録を残す
                {
                    var returnParties = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat",
                        SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                    // The list is split on '|' and compared whole, so "..._1" is not taken for
                    // "..._12"; each name is appended followed by '|'.
                    if (!returnParties.Split('|').ToList().Contains(saveFileName))
                    {
                        returnParties += $"{saveFileName}|";
                        SimpleSaveTextFile.StockTextInMemory(
                            "EndIkuseiChara.dat",
                            returnParties,
                            SimpleDirRoot.PersistentDataPath,
                            SimpleFileActionTypes.Byte
                        );
                    }
                }


                //データ保存
                SimpleSaveTextFile.StockTextInMemory(
                    Path.Combine("outgame", "character", $"{saveFileName}.dat"),
                    returnValue,
                    SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            }
        }

        //育成データ含め、削除する
        public void DeleteData(bool isIkusei)
        {
            // In progress: deletes the ingame file and resets the singleton's base data. Finished:
            // takes "name|" out of EndIkuseiChara.dat and deletes the outgame file. The Contains
            // test is a plain substring check; Replace then removes only the exact name followed
            // by '|'.
            var saveFileName = GetSaveFileName();

            //育成中のキャラが削除するなら大事なものたくさん消します
            if (isIkusei)
            {
                SimpleSaveTextFile.DeleteStockText(
                    Path.Combine("ingame", "character", $"{saveFileName}.dat"),
                    SimpleDirRoot.PersistentDataPath);
                MonoSingleton<DRAUserData>.Instance.ClearBaseData();
            }

            //育成終わったキャラの場合EndIkuseiChara.datを訂正
            else
            {
                var returnParties = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat",
                    SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                if (returnParties.Contains(saveFileName))
                {
                    returnParties = returnParties.Replace(saveFileName + "|", "");
                    SimpleSaveTextFile.StockTextInMemory(
                        "EndIkuseiChara.dat",
                        returnParties,
                        SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte
                    );
                }

                SimpleSaveTextFile.DeleteStockText(
                    Path.Combine("outgame", "character", $"{saveFileName}.dat"),
                    SimpleDirRoot.PersistentDataPath);
            }
        }

        /// <summary>
        /// Deletes both save files; with the default true the name stays listed in
        /// EndIkuseiChara.dat.
        /// </summary>
        public void DeleteDataBoth(bool skipCheckEndIkuseiCharaData = true)
        {
            var saveFileName = GetSaveFileName();

            SimpleSaveTextFile.DeleteStockText(
                Path.Combine("ingame", "character", $"{saveFileName}.dat"),
                SimpleDirRoot.PersistentDataPath);

            SimpleSaveTextFile.DeleteStockText(
                Path.Combine("outgame", "character", $"{saveFileName}.dat"),
                SimpleDirRoot.PersistentDataPath);

            if (skipCheckEndIkuseiCharaData)
            {
                //記録は削除してない
            }
            else
            {
                var returnParties = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat",
                    SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                if (returnParties.Contains(saveFileName))
                {
                    returnParties = returnParties.Replace(saveFileName + "|", "");
                    SimpleSaveTextFile.StockTextInMemory(
                        "EndIkuseiChara.dat",
                        returnParties,
                        SimpleDirRoot.PersistentDataPath,
                        SimpleFileActionTypes.Byte
                    );
                }
            }
        }

        /// <summary>
        /// Builds a new object from a finished save, returning null when the name is not in
        /// EndIkuseiChara.dat (a substring test) or the file is at most one character long. The
        /// file name comes from this object, but master data, rarity and base pack are taken from
        /// the singleton's IkuseiData before the saved parts load over them. CurrentHp is set to
        /// full HP.
        /// </summary>
        public CharacterIkuseiData DoLoadOldIkuseiData()
        {
            var outGameData = "";
            string savedFileName = GetSaveFileName();

            {
                var loadValue = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat",
                    SimpleDirRoot.PersistentDataPath,
                    SimpleFileActionTypes.Byte);
                if (loadValue.Contains(savedFileName) == false)
                {
                    return null;
                }

                //育成が終わっているキャラクター
                outGameData = SimpleSaveTextFile.ReadTextFromMemory(
                    Path.Combine("outgame", "character", $"{savedFileName}.dat"),
                    SimpleDirRoot.PersistentDataPath,
                    SimpleFileActionTypes.Byte);
            }

            if (outGameData.Length <= 1)
            {
                return null;
            }

            var returnValue = new CharacterIkuseiData();
            returnValue.CharacterInfo = new CharacterGrothTable.CharacterList();
            SaveCombie data = JsonUtility.FromJson<SaveCombie>(outGameData);
            Dictionary<string, string> dataSource = data.MakeData();

            returnValue.CharacterInfo =
                DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(MonoSingleton<DRAUserData>.Instance
                    .IkuseiData.CharacterInfo.m_ID);
            returnValue.CharacterInfo.SetCardRare(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo
                .CardRarity);
            returnValue.Property =
                new CharacterPropertyBase.CharacterSimplePropertyPack(
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType,
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType,
                    null);


            returnValue.CharacterInfo.LoadData(dataSource["CharacterInfo"]);
            returnValue.Property.LoadData(dataSource["Property"]);
            returnValue.LearnedSkills.LoadData(dataSource["LearnedSkills"]);
            returnValue.CardBag.LoadData(dataSource["CardBag"]);
            returnValue.EquipmentInfo.LoadData(dataSource["EquipmentInfo"], true);
            returnValue.NpcLog.LoadData(dataSource["NpcLog"]);
            returnValue.CardLog.LoadData(dataSource["CardLog"]);
            returnValue.EventLog.LoadData(dataSource["EventLog"]);
            returnValue.InclinationSkill.LoadData(dataSource["InclinationSkill"]);
            returnValue.CharacterKiboKakeraEffect.LoadData(dataSource["CharacterKiboKakeraEffect"]);
            returnValue.CharacterWakuwakuEffect = new WakuwakuEffect();
            returnValue.CharacterWakuwakuEffect.LoadData(dataSource["CharacterWakuwakuEffect"]);
            returnValue.CharacterIkuseiPresent.LoadData(dataSource["CharacterIkuseiPresent"]);

            returnValue.CurrentHp = returnValue.GetFullProperty(true).GetHp();

            return returnValue;
        }

        //育成データを読み込む
        public bool DoLoadAll(bool isIkusei = true)
        {
            var stringData = "";

            //育成中の場合、各データを読み込む
            if (isIkusei)
            {
                {
                    var savedFileName =
                        SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat",
                            SimpleDirRoot.PersistentDataPath,
                            SimpleFileActionTypes.Byte);
                    if (savedFileName.Length > 0)
                    {
                        stringData = SimpleSaveTextFile.ReadTextFromMemory(
                            Path.Combine("ingame", "character", $"{savedFileName}.dat"),
                            SimpleDirRoot.PersistentDataPath,
                            SimpleFileActionTypes.Byte);
                    }
                }

                if (stringData.Length == 0)
                {
                    return false;
                }
            }

            //育成が終わっているキャラクター
            else
            {
                string savedFileName = GetSaveFileName();
                var loadValue = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat",
                    SimpleDirRoot.PersistentDataPath,
                    SimpleFileActionTypes.Byte);
                if (loadValue.Split('|').ToList().Contains(savedFileName) == false)
                {
                    return false;
                }

                stringData = SimpleSaveTextFile.ReadTextFromMemory(
                    Path.Combine("outgame", "character", $"{savedFileName}.dat"),
                    SimpleDirRoot.PersistentDataPath,
                    SimpleFileActionTypes.Byte);
            }

            SaveCombie data = JsonUtility.FromJson<SaveCombie>(stringData);
            Dictionary<string, string> dataSource = data.MakeData();

            CharacterInfo.LoadData(dataSource["CharacterInfo"]);
            Property.LoadData(dataSource["Property"]);
            LearnedSkills.LoadData(dataSource["LearnedSkills"]);
            CardBag.LoadData(dataSource["CardBag"]);
            EquipmentInfo.LoadData(dataSource["EquipmentInfo"], isIkusei);
            NpcLog.LoadData(dataSource["NpcLog"]);
            CardLog.LoadData(dataSource["CardLog"]);
            EventLog.LoadData(dataSource["EventLog"]);
            if (isIkusei)
            {
                InGameData =
                    JsonUtility.FromJson<DRAGameMaster.InGameSaveData>(dataSource["DRAGameMaster"]);
                DRACoinManager.Instance.LoadIkuseiData(dataSource["IkuseiCoinData"]);
                CharacterWakuwakuEffect.LoadData(dataSource["CharacterWakuwakuEffect"]);
                missionLog = JsonUtility.FromJson<SimpleJsonConverter<string, bool>>(dataSource["missionLog"])
                    .ToDictionary();
                SetMissionProgress();
                VellalixRecorder = new VellalixManager.IkuseiVellalixRecoder();
                VellalixRecorder.LoadSaveData(dataSource["VellalixRecord"]);
            }
            else
            {
                CharacterWakuwakuEffect = new WakuwakuEffect();
                RefreshWakuwakuEffect();
            }

            InclinationSkill.LoadData(dataSource["InclinationSkill"]);
            CharacterKiboKakeraEffect.LoadData(dataSource["CharacterKiboKakeraEffect"]);
            CharacterIkuseiPresent.LoadData(dataSource["CharacterIkuseiPresent"]);
            // Both paths overwrite EventManager's probability and victory data with the loaded
            // values, also when a finished party member is loaded.
            MonoSingleton<EventManager>.Instance.SetHappenProbabilitiesSavedata(dataSource["HappenProbability"]);
            MonoSingleton<EventManager>.Instance.SetVsMonokumaVictory(dataSource["VsMonokumaVictory"]);

            //中断保存がない、クライアントが更新されて新しいデータが入るようになった状態なら、最大値に合わせる
            var testLoadData = -1;
            // Traces: key missing keeps testLoadData at -1, so HP becomes full; saved "-1" stores
            // -1 and then full HP; saved "40" keeps 40; text that fails TryParse sets testLoadData
            // to 0 and leaves CurrentHp unchanged.
            if (dataSource.ContainsKey("CurrentHp"))
            {
                if (int.TryParse(dataSource["CurrentHp"], out testLoadData))
                {
                    CurrentHp = testLoadData;
                }
            }

            if (testLoadData < 0)
            {
                //データがなかった場合は最大値に合わせる
                CurrentHp = GetFullProperty(true).GetHp();
            }

            return true;
        }

        //育成時のミッションをクリアしたら登録し、進行を読み直す
        public void FinishIkuseiMission(string missionID)
        {
            // Marks a known mission cleared and recomputes MissionProgress; unknown IDs are only
            // logged.
            if (missionLog.ContainsKey(missionID))
            {
                missionLog[missionID] = true;
                var data = DataConvertBase<MissionDataManager>.Instance.GetIkuseiMissionDataByID(missionID).No;
                SetMissionProgress();
            }
            else
            {
                Debug.Log($"知らないミッションID:{missionID}");
            }
        }

        //ミッションログを見て、今何のミッションやってるかを導き出す
        private void SetMissionProgress()
        {
            // Other mode: progress is the No of the first uncleared mission, or -1 once all are
            // cleared. Normal mode: -1 if the last mission is cleared, else one past the No of the
            // latest cleared mission, or 0 if none is. Example: flags T, T, F, F for missions
            // numbered 1 to 4 give 2 + 1 = 3. Normal mode needs a non-empty log for Last.
            if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
            {
                for (int i = 0; i < missionLog.Count; i++)
                {
                    if (missionLog.ElementAt(i).Value == false)
                    {
                        MissionProgress =
                            DataConvertBase<MissionDataManager>.Instance
                                .GetIkuseiMissionDataByID(missionLog.ElementAt(i).Key).No;
                        
                        return;
                    }
                }
                MissionProgress = -1;
            }
            else
            {
                if (missionLog.Last().Value)
                {
                    MissionProgress = -1;
                }
                else
                {
                    for (int i = missionLog.Count - 1; i >= 0; i--)
                    {
                        if (missionLog.ElementAt(i).Value == true)
                        {
                            MissionProgress =
                                DataConvertBase<MissionDataManager>.Instance
                                    .GetIkuseiMissionDataByID(missionLog.ElementAt(i).Key).No + 1;
                            return;
                        }
                    }

                    MissionProgress = 0;
                }
            }
        }

        //指定したミッションをクリアしているかを返す
        public bool IsFinishedMission(string missionID)
        {
            // Unknown IDs count as finished, which also feeds isKillAllMonokemono.
            if (missionLog.ContainsKey(missionID))
            {
                return missionLog[missionID];
            }
            else
            {
                Debug.Log("知らないミッション : " + missionID);
                return true;
            }
        }


        #region 育成中の卡の効果

        /// <summary>
        /// Skips the refresh while an in-progress character file exists, so the effects stay as
        /// they were when training began.
        /// </summary>
        public void CheckWakuwakuEffect()
        {
            //育成中のキャラクターがいるときは効果を変えない
            if (SimpleSaveTextFile.CheckStockTextExists("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath))
            {
                return;
            }

            RefreshWakuwakuEffect();
        }

        /// <summary>
        /// Applies each owned card's effect key looked up by "&lt;Name&gt;_&lt;cardId&gt;",
        /// skipping empty keys. The effect is not reset first, so fields with no card keep their
        /// earlier values.
        /// </summary>
        public void RefreshWakuwakuEffect()
        {
            //お宝アイテムのわくわくバフ
            var ownedCards = GachaCardAndPresentManager.Instance.GetOwnedWakuCardById(CharacterInfo.m_ID);
            if (ownedCards.Count > 0)
            {
                foreach (var cardId in ownedCards)
                {
                    var key = DataConvertBase<CharacterDataManager>.Instance.GetWakuWakuEffect(
                        CharacterInfo.Name + "_" + cardId);
                    if (key.Length > 0)
                    {
                        AttachWakuwakuEffect(key);
                    }
                }
            }
        }

        /// <summary>
        /// The first '_' piece picks the field and the last piece is parsed as the value, which
        /// replaces rather than adds. Example: "MaxMp_20" sets BattleMaxMp to 20; "Kakusei_Up_5"
        /// sets 5, while a "Kakusei" key with another second piece changes nothing. Two cards on
        /// one field leave the later one; a non-numeric last piece makes int.Parse throw.
        /// </summary>
        public void AttachWakuwakuEffect(string gotWakuwakuEffect)
        {
            var keyWord = gotWakuwakuEffect.Split('_');

            switch (keyWord[0])
            {
                case "TurnRecover":
                    CharacterWakuwakuEffect.TurnRecover = int.Parse(keyWord.Last());
                    break;

                case "Equipment":
                    CharacterWakuwakuEffect.EquipmentPower = int.Parse(keyWord.Last());
                    break;

                case "MpRecover":
                    CharacterWakuwakuEffect.BattleMpRecover = int.Parse(keyWord.Last());
                    break;

                case "MaxMp":
                    CharacterWakuwakuEffect.BattleMaxMp = int.Parse(keyWord.Last());
                    break;

                case "AtkPower":
                    CharacterWakuwakuEffect.BattleAtkPower = int.Parse(keyWord.Last());
                    break;

                case "DamageDecrease":
                    CharacterWakuwakuEffect.BattleDamageDecrease = int.Parse(keyWord.Last());
                    break;

                case "Kakusei":
                    if (keyWord[1] == "Up")
                    {
                        CharacterWakuwakuEffect.BattleKakuseiRecover = int.Parse(keyWord.Last());
                        break;
                    }
                    break;

                case "MaxDamage":
                    CharacterWakuwakuEffect.BattleMaxDamage = int.Parse(keyWord.Last());
                    break;

                case "MaxProperty":
                    CharacterWakuwakuEffect.MaxProperty = int.Parse(keyWord.Last());
                    break;

                default:
                    Debug.LogWarning($"unKnow Effect =>{gotWakuwakuEffect}");
                    break;
            }
        }

        /// <summary>
        /// 中断保存がなければ条件で判断される。判定中のものを調べる
        /// </summary>
        public void CheckKibokakeraEffect()
        {
            //育成中のキャラクターがいるときは効果を変えない
            if (SimpleSaveTextFile.CheckStockTextExists("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath))
            {
                return;
            }

            const int fragmentStoryOffset = 5;
            var loadParties = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat",
                SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            // The effect is recomputed only when EndIkuseiChara.dat has content, so with no
            // finished character the old values stay.
            if (loadParties.Length > 0)
            {
                loadParties.Split('|').ToList().RemoveAll(item => item.Length < 1);

                // Fragment story level minus 5, which can be negative.
                CharacterKiboKakeraEffect.KibokakeraAmount =
                    (int)MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel - fragmentStoryOffset;
                var p = 1f;
                var c = 0;

                if (!MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
                {
                    // Capped at 5; a negative amount matches no case and keeps multiplier 1 and
                    // coin 0. Example: amount 3 gives multiplier 2 and 1000 coins; amount 9 is
                    // capped to 5, giving 3 and 5000. In the other mode the defaults stay.
                    switch (Mathf.Min(CharacterKiboKakeraEffect.KibokakeraAmount, fragmentStoryOffset))
                    {
                        case 0:
                            break;
                        case 1:
                            p = 1.5f;
                            break;
                        case 2:
                            p = 1.5f;
                            c = 1000;
                            break;
                        case 3:
                            p = 2f;
                            c = 1000;

                            break;

                        case 4:
                            p = 2f;
                            c = 3000;
                            break;

                        case fragmentStoryOffset:
                            p = 3;
                            c = 5000;
                            break;
                    }
                }


                CharacterKiboKakeraEffect.CoinAndExpPower = p;
                CharacterKiboKakeraEffect.StartCoin = c;

                //育成が始まってない状態ならスタートコイン確認
                if (!SimpleSaveTextFile.CheckStockTextExists("CurrentIkuseiCharacter.dat",
                        SimpleDirRoot.PersistentDataPath))
                {
                    // The start coin is granted only while the training coin count is 0.
                    if (DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei) == 0)
                    {
                        DRACoinManager.Instance.SetDataByEnum(CoinType.Ikusei, c);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// True only when ikusei_mission_boss1 to boss5 are all finished; IDs missing from the log
        /// count as finished.
        /// </summary>
        private bool isKillAllMonokemono
        {
            get
            {
                for (int i = 1; i < 6; i++)
                {
                    var bossMissionId = $"ikusei_mission_boss{i}";
                    if (!IsFinishedMission(bossMissionId))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Empty text when no mission matches the progress. The iseki mission stays hidden unless
        /// the singleton's IkuseiData is level 99 or more, the secret code was found and all five
        /// bosses are beaten.
        /// </summary>
        public string GetIkuseiMissionName()
        {
            var missionData = DataConvertBase<MissionDataManager>.Instance.GetProgressMissionData(MissionProgress);
            if (missionData == null)
            {
                return "";
            }

            if (missionData.MissionID == "ikusei_mission_iseki")
            {
                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullProperty(true).GetLv() < 99 ||
                    !DRAGameMaster.Instance.isGotSecretCode || !isKillAllMonokemono)
                {
                    return "";
                }
            }

            return CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,
                missionData.NameKey);
        }

        public MissionTable.IkuseiMissionDataList GetNowMissionData()
        {
            return DataConvertBase<MissionDataManager>.Instance.GetProgressMissionData(MissionProgress);
        }

        /// <summary>
        /// 0 when no mission matches the progress.
        /// </summary>
        public int GetNowHap005Money()
        {
            var missionData = DataConvertBase<MissionDataManager>.Instance.GetProgressMissionData(MissionProgress);
            int money = 0;
            if (missionData != null)
            {
                money = missionData.Hap005Money;
            }

            return money;
        }

        #region 防御、攻撃力の算出


        public struct IkuseiDefAtkValue
        {
            public int Atk;
            public int Def;
        }

        /// <summary>
        /// Def is the armor's training stats sum; Atk is the highest single stat without equipment
        /// plus the weapon's stats sum, both sums scaled by the singleton's EquipmentPower.
        /// defEqVal holds the value returned as Atk. Example: highest stat 80 and weapon sum 30
        /// give Atk 110.
        /// </summary>
        public IkuseiDefAtkValue GetIkuseiDefAndAtk()
        {
            int armorEqVal = 0;
            int defEqVal = 0;
            var p_wl = GetFullPropertyWithoutEquipment(true);
            var ll = p_wl.GetPropertys(false);

            //防御力は合計
            if (EquipmentInfo.Armor != null)
            {
                var property = new CharacterPropertyBase.CharacterBaseProperty();
                // The 99999 limit lets the armor's stats through before they are summed.
                property.AddPropertyWithLimitValue(EquipmentInfo.Armor.property.CaculateIkuseiStatus(), 99999);
                armorEqVal = property.DoMultiply(MonoSingleton<DRAUserData>.Instance.IkuseiData
                        .CharacterWakuwakuEffect.EquipmentPower)
                    .GetPropertySum();
            }

            foreach (var item in ll)
            {
                if (defEqVal < item.Value)
                {
                    defEqVal = item.Value;
                }
            }

            //攻撃力は最大値
            if (EquipmentInfo.Weapon != null)
            {
                var property = new CharacterPropertyBase.CharacterBaseProperty();
                property.AddPropertyWithLimitValue(EquipmentInfo.Weapon.property.CaculateIkuseiStatus(), 99999);
                defEqVal += property.DoMultiply(MonoSingleton<DRAUserData>.Instance.IkuseiData
                    .CharacterWakuwakuEffect.EquipmentPower).GetPropertySum();
            }

            var ret = new IkuseiDefAtkValue
            {
                Atk = defEqVal,
                Def = armorEqVal
            };
            return ret;
        }

        #endregion
    }
}
