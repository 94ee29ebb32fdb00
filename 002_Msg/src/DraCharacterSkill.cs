/*
 * Defines skill and status-effect records and the set of skills a character has learned.
 * CharacterSkillBase is the full master record of a skill; SkillNamePack is a lighter display copy
 * made from it through GetNamePack, and CharacterSkillPack keeps a list of these. Saving writes
 * only each learned skill's id to JSON through SaveCharacterSkillPack. Loading turns each id back
 * into a name pack by looking it up in the SkillDataManager, so every field other than the id
 * comes from master data at load time. New skills are merged into the list by GroupId, so learning
 * another level of a group replaces that group's earlier entry.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

using DraConsts = DraIkuseiEnums;
using DraSkillIds = DraIkuseiEnums.SkillId;
using DraSkillInclinations = DraIkuseiEnums.SkillInclination;
using DraSkillAttributes = DraIkuseiEnums.SkillAttribute;
using DraSkillBehaviorTypes = DraIkuseiEnums.SkillBehaviorType;
using DraSkillAiAttributes = DraIkuseiEnums.SkillAIAttribute;
using DraSkillSituations = DraIkuseiEnums.SkillSituation;
using DraSkillTargets = DraIkuseiEnums.SkillTarget;

using DraStatusEffectKinds = DraIkuseiEnums.StatusEffectKind;

/// <summary>
/// Serves only as a container for the nested types below; it has no members of its own.
/// </summary>
public class DraCharacterSkill
{

    /// <summary>
    /// スキルのステータス
    /// この属性はステータス設定だけではなく、行動の仕方~も決める
    /// </summary>
    [Serializable]
    public class CharacterSkillBase
    {
        /// <summary>
        /// 管理側のID（データベース側のID）
        /// </summary>
        public int m_ID;

        /// <summary>
        /// スキルID
        /// </summary>
        public DraSkillIds m_SkillID;

        /// <summary>
        /// スキルの大分類（パッシブかアクティブか）
        /// </summary>
        public DraSkillInclinations m_SystemType;

        /// <summary>
        /// 属性
        /// </summary>
        public DraSkillAttributes m_Attribute;

        /// <summary>
        /// 行動の種類
        /// </summary>
        public DraSkillBehaviorTypes m_BehaviorType;

        /// <summary>
        /// AIの行動属性
        /// </summary>
        public DraSkillAiAttributes m_AIAttribute;

        /// <summary>
        /// 発動条件
        /// </summary>
        public DraSkillSituations m_Situation;

        /// <summary>
        /// ターゲット
        /// </summary>
        public DraSkillTargets m_SkillTarget;

        /// <summary>
        /// 赤のフラグメント
        /// </summary>
        public int m_FragmentRed;

        /// <summary>
        /// 青のフラグメント
        /// </summary>
        public int m_FragmentBlue;

        /// <summary>
        /// 緑のフラグメント
        /// </summary>
        public int m_FragmentGreen;

        /// <summary>
        /// スキルに依存した数値：詳細を参照
        /// </summary>
        public float m_Value_1;

        /// <summary>
        /// スキルに依存した数値：詳細を参照
        /// </summary>
        public float m_Value_2;

        /// <summary>
        /// 演出ID
        /// </summary>
        public int m_EffectId;

        /// <summary>
        /// SEのキー
        /// </summary>
        public string m_SE;

        /// <summary>
        /// スキルレベル
        /// </summary>
        public int m_Level;

        /// <summary>
        /// プレイヤー使用可否
        /// </summary>
        public int m_PlayerEnable;

        /// <summary>
        /// MP使用量
        /// </summary>
        public int m_MpCost;

        /// <summary>
        /// スキル名称
        /// </summary>
        public string m_skillName;

        /// <summary>
        /// スキルの説明
        /// </summary>
        public string m_skillDescription;

        /// <summary>
        /// 効果の説明
        /// </summary>
        public string m_effectDescription;

        /// <summary>
        /// レベル違いの魔法の集団ID
        /// </summary>
        public int GroupId;

        /// <summary>
        /// 可否チェック式
        /// </summary>
        public string Operation;

        /// <summary>
        /// スキルのエフェクト名　Resource先
        /// </summary>
        public string Effect_Name;

        /// <summary>
        /// スキルのSE名　Resource先
        /// </summary>
        public string Se_Name;

        /// <summary>
        /// ヒット数
        /// </summary>
        public int m_HitCount = 1;

        /// <summary>
        /// Effect_Nameの演出ID（無ければ-1）
        /// </summary>
        public int m_SkillAnimationId
        {
            // Looked up on every read rather than stored, so a change to Effect_Name or to the
            // manager's cache shows on the next read; a name missing from the cache gives -1.
            get { return DataConvertBase<EffectDataManager>.Instance.ParticleDataNameToIntCache.TryGetValue(Effect_Name, out var id) ? id : -1; }
        }

        // コンストラクタ
        public CharacterSkillBase()
        {
            m_ID = 0;
            m_SkillID = DraSkillIds.SKILL_ID_NONE;
            // A new skill is passive, has no attribute or behavior and targets enemies until Set
            // or loaded data overwrites these values.
            m_SystemType = DraSkillInclinations.SKILL_INCLINATION_PASSIVE;
            m_Attribute = DraSkillAttributes.SKILL_ATTRIBUTE_NONE;
            m_BehaviorType = DraSkillBehaviorTypes.SKILL_BEHAVIOR_NONE;
            m_AIAttribute = DraSkillAiAttributes.SKILL_AI_ATTRIBUTE_NONE;
            m_Situation = DraSkillSituations.SKILL_SITUATION_NONE;
            m_SkillTarget = DraSkillTargets.SKILL_TARGET_ENEMY;
            m_FragmentRed = 0;
            m_FragmentBlue = 0;
            m_FragmentGreen = 0;
            m_Value_1 = 0f;
            m_Value_2 = 0f;
            m_EffectId = 0;
            m_SE = "";
            m_Level = 0;
            m_MpCost = 0;
            m_PlayerEnable = 0;
            // GroupId -1 marks a skill of no group; SkillNamePack copies it, and
            // SetNewLeranedSkills then matches such a skill only by its exact SkillID.
            GroupId = -1;
            // Strings start empty rather than null, because SkillNamePack copies the descriptions
            // and calls Replace on them, which would throw on a null string.
            m_skillName = "";
            m_skillDescription = "";
            m_effectDescription = "";

            Operation = "";
            Effect_Name = "";
            Se_Name = "";
        }

        // プロパティを作成
        public void Set(CharacterSkillBase newPorperty)
        {
            // Copies every field except m_HitCount, so the receiving object keeps its own hit
            // count. m_SkillAnimationId needs no copy because it is derived from Effect_Name.
            m_ID = newPorperty.m_ID;
            m_SkillID = newPorperty.m_SkillID;
            m_SystemType = newPorperty.m_SystemType;
            m_Attribute = newPorperty.m_Attribute;
            m_BehaviorType = newPorperty.m_BehaviorType;
            m_AIAttribute = newPorperty.m_AIAttribute;
            m_Situation = newPorperty.m_Situation;
            m_SkillTarget = newPorperty.m_SkillTarget;
            m_FragmentRed = newPorperty.m_FragmentRed;
            m_FragmentBlue = newPorperty.m_FragmentBlue;
            m_FragmentGreen = newPorperty.m_FragmentGreen;
            m_Value_1 = newPorperty.m_Value_1;
            m_Value_2 = newPorperty.m_Value_2;
            m_EffectId = newPorperty.m_EffectId;
            m_SE = newPorperty.m_SE;
            m_Level = newPorperty.m_Level;
            m_MpCost = newPorperty.m_MpCost;
            m_PlayerEnable = newPorperty.m_PlayerEnable;
            m_skillName = newPorperty.m_skillName;
            m_skillDescription = newPorperty.m_skillDescription;
            m_effectDescription = newPorperty.m_effectDescription;
            GroupId = newPorperty.GroupId;
            Operation = newPorperty.Operation;
            Effect_Name = newPorperty.Effect_Name;
            Se_Name = newPorperty.Se_Name;
        }

        // 名称パックを取得
        public SkillNamePack GetNamePack()
        {
            // Builds a new SkillNamePack from the current values on each call; later changes to
            // this record do not reach packs made earlier.
            return new SkillNamePack(this);
        }

        // コピーを作成
        public DraCharacterSkill.CharacterSkillBase Clone()
        {
            // The clone starts from the default constructor and then takes every field Set copies,
            // so its m_HitCount is always 1 whatever the source holds.
            CharacterSkillBase newData = new();
            newData.Set(this);

            return newData;
        }

        // 全データを表示
        public void ShowData()
        {
            Debug.Log($"|Skill| ID:{m_ID} [SkillID:{m_SkillID}] [Name:{m_skillName}] [Lv:{m_Level}] [SystemType:{m_SystemType}] [Target:{m_SkillTarget}]\n");
        }
    }

    /// <summary>
    /// 行動チェック
    /// </summary>
    public class SkillOperationChecker
    {
        // 行動式
        public string Operation;

        // コンストラクタ
        public SkillOperationChecker(string newOperation)
        {
            // Only stores the expression; nothing in this class evaluates it.
            Operation = newOperation;
        }
    }

    /// <summary>
    /// 状態異常のステータス
    /// </summary>
    public class StatusEffectBase
    {
        /// <summary>
        /// 管理側のID（データベース側のID）
        /// </summary>
        public int m_ID;

        /// <summary>
        /// スキルID
        /// </summary>
        public DraStatusEffectKinds m_SkillID;

        /// <summary>
        /// スキル名称
        /// </summary>
        public string m_skillName;

        /// <summary>
        /// スキルの説明
        /// </summary>
        public string m_skillDescription;

        /// <summary>
        /// 効果の説明
        /// </summary>
        public string m_effectDescription;

        /// <summary>
        /// スキルに依存した数値：詳細を参照
        /// </summary>
        public float m_Value_1;

        /// <summary>
        /// スキルに依存した数値：詳細を参照
        /// </summary>
        public float m_Value_2;

        /// <summary>
        /// スキルレベル
        /// </summary>
        public int m_Level;

        /// <summary>
        /// ステータス：型ID
        /// </summary>
        public int m_StatusTypeId;

        /// <summary>
        /// 可否チェック式
        /// </summary>
        public string Operation;

        /// <summary>
        /// スキルのエフェクト名　Resource先
        /// </summary>
        public string Effect_Name;

        /// <summary>
        /// スキルのSE名　Resource先
        /// </summary>
        public string Se_Name;

        // コンストラクタ
        public StatusEffectBase()
        {
            m_ID = 0;
            // Defaults describe an empty status effect with no kind, zero values and empty
            // strings, so the description getters can call Replace without meeting null.
            m_SkillID = DraStatusEffectKinds.STATUS_EFFECT_KIND_ID_NONE;
            m_Value_1 = 0f;
            m_Value_2 = 0f;
            m_Level = 0;
            m_skillName = "";
            m_skillDescription = "";
            m_effectDescription = "";
            m_StatusTypeId = 0;

            Operation = "";
            Effect_Name = "";
            Se_Name = "";
        }

        // コンストラクタ
        public StatusEffectBase(StatusEffectBase newPorperty)
        {
            // Set assigns all twelve fields, so this copy needs no defaults first; a null argument
            // throws on the first field read.
            Set(newPorperty);
        }

        // プロパティを作成
        public void Set(StatusEffectBase newPorperty)
        {
            m_ID = newPorperty.m_ID;
            m_SkillID = newPorperty.m_SkillID;
            m_Value_1 = newPorperty.m_Value_1;
            m_Value_2 = newPorperty.m_Value_2;
            m_Level = newPorperty.m_Level;
            m_skillName = newPorperty.m_skillName;
            m_skillDescription = newPorperty.m_skillDescription;
            m_effectDescription = newPorperty.m_effectDescription;
            m_StatusTypeId = newPorperty.m_StatusTypeId;
            Operation = newPorperty.Operation;
            Effect_Name = newPorperty.Effect_Name;
            Se_Name = newPorperty.Se_Name;
        }

        // スキルのレベルを取得
        public int GetSkillLevel()
        {
            return m_Level;
        }

        // スキルの名前を取得
        public string GetSkillName()
        {
            return m_skillName;
        }

        // スキルの説明を取得
        public string GetSkillDescription()
        {
            // Every placeholder occurrence is replaced and the stored text is left unchanged.
            // Example: "Heals <value1> HP" with m_Value_1 = 30 gives "Heals 30 HP". float.ToString
            // follows the current culture, so 1.5 may show as "1,5".
            return m_skillDescription.Replace("<value1>", m_Value_1.ToString()) // 説明の一時置き換え
                               .Replace("<value2>", m_Value_2.ToString());
        }

        // 効果の説明を取得
        public string GetSkillEffectDescription()
        {
            // Same substitution as the description getter, applied to the effect text.
            return m_effectDescription.Replace("<value1>", m_Value_1.ToString()) // 効果の説明を仮置き換え
                               .Replace("<value2>", m_Value_2.ToString());
        }

        // 全データを表示
        public void ShowData()
        {
            Debug.Log($"|StatusEffect| ID:{m_ID} [SkillID:{m_SkillID}] [Name:{m_skillName}] [Lv:{m_Level}] [StatusTypeId:{m_StatusTypeId}] \n");
        }
    }

    /// <summary>
    /// 所持しているスキルのステータスの集まり
    /// </summary>
    public class CharacterSkillPack
    {
        // 習得しているスキルのリスト
        public List<SkillNamePack> LeranedSkills = new();

        /// <summary>
        /// 保存用ファイルを作成
        /// </summary>
        public string CreateSaveData()
        {
            // Only each learned skill's m_SkillID is written, in list order; names, levels and
            // values are rebuilt from master data on load.
            return new SaveCharacterSkillPack().SetToJson(LeranedSkills);
        }

        /// <summary>
        /// 読み込み用ファイルから取得したデータを読み込む
        /// </summary>
        public void LoadData(string data)
        {
            // The JSON must have the shape SaveCharacterSkillPack.SetToJson writes, an object
            // holding a LearnedSkills integer array.
            SaveCharacterSkillPack saveCharacterSkillPack = JsonUtility.FromJson<SaveCharacterSkillPack>(data);

            // The old list object is replaced before the empty check, so loading an empty array
            // leaves an empty skill list and does not touch any list a caller still holds.
            LeranedSkills = new List<SkillNamePack>();

            // 要素数が0の場合は終了
            if (saveCharacterSkillPack.LearnedSkills.Length == 0)
            {
                return;
            }

            // Entries are added directly in saved order without the GroupId merge, so duplicate
            // ids in the data become duplicate entries. Each id is cast back to SkillId, its
            // master record is fetched, and a fresh name pack is built from that record.
            foreach (int id in saveCharacterSkillPack.LearnedSkills)
            {
                LeranedSkills.Add(
                    DataConvertBase<SkillDataManager>.Instance
                        .GetSkillBySkillId((DraIkuseiEnums.SkillId)id)
                        .GetNamePack()
                );
            }
        }

        /// <summary>
        /// 新規のスキルリストを登録
        /// 存在しているものは上書きする
        /// </summary>
        public void SetNewLeranedSkills(List<SkillNamePack> newSkillList)
        {
            // Skills are matched by GroupId, so learning a different level of the same group
            // replaces the old entry in place and keeps list order. New groups are appended at the
            // end. A skill of no group (GroupId -1) matches only the same skill.
            for (int i = 0; i < newSkillList.Count; i++)
            {
                // Records whether an existing entry was replaced for this new skill; when none
                // was, the new skill is appended.
                bool flag = false;
                for (int j = 0; j < LeranedSkills.Count; j++)
                {
                    // Example: learned [A (group 5, level 1), B (group -1)] merged with [A2 (group
                    // 5, level 2), C (group -1, another SkillID)] gives [A2, B, C]. The search
                    // runs over the growing list, so two new entries of the same group in one call
                    // leave only the later one.
                    if (newSkillList[i].GetGroupId() == LeranedSkills[j].GetGroupId()
                        && (newSkillList[i].GetGroupId() != -1 || newSkillList[i].m_SkillID == LeranedSkills[j].m_SkillID))
                    {
                        flag = true;
                        // The list stores the passed SkillNamePack object itself, so changing that
                        // object later also changes the learned entry.
                        LeranedSkills[j] = newSkillList[i];
                        break;
                    }
                }

                if (!flag)
                {
                    LeranedSkills.Add(newSkillList[i]);
                }
            }
        }

        /// <summary>
        /// スキルをグループIDを指定して破棄する
        /// </summary>
        public void RemoveSkillByGroupId(int id)
        {
            // Removes every entry whose GroupId equals id, so passing -1 drops all skills that
            // have no group.
            LeranedSkills.RemoveAll(item => item.GetGroupId() == id);
        }

        /// <summary>
        /// スキルを変更する
        /// </summary>
        /// <param name="newSkillList"></param>
        public void ReplaceAll(List<SkillNamePack> newSkillList)
        {
            // Clearing first empties the old list object, so anyone still holding that list also
            // sees it empty. The same list passed back in is kept as it is.
            if (!ReferenceEquals(LeranedSkills, newSkillList))
            {
                LeranedSkills.Clear();
            }
            // After this assignment the pack holds the caller's list object, so later edits by the
            // caller to that list show up here.
            LeranedSkills = newSkillList;
        }
    }

    /// <summary>
    /// 保存用パック
    /// </summary>
    public class SaveCharacterSkillPack
    {
        // 習得しているスキルIDリスト
        public int[] LearnedSkills;

        /// <summary>
        /// JsonUtilityに渡すための型指定
        /// </summary>
        public string SetToJson(List<SkillNamePack> learnedSkills)
        {
            // Builds the id array in list order. Example: skills whose SkillID values are 3 and 7
            // produce {"LearnedSkills":[3,7]}.
            List<int> learnedSkillIds = new();
            for (int i = 0; i < learnedSkills.Count; i++)
            {
                learnedSkillIds.Add((int)learnedSkills[i].m_SkillID);
            }

            // The array is stored in the field before serializing because JsonUtility writes this
            // object's public fields; the field keeps the array after the call.
            LearnedSkills = learnedSkillIds.ToArray();

            return JsonUtility.ToJson(this);
        }
    }

    /// <summary>
    /// スキル
    ///  表示用の簡易ステータスパック
    /// </summary>
    public class SkillNamePack
    {
        /// <summary> 管理側のID（データベース側のID）</summary>
        public int m_ID;

        /// <summary> SkillID </summary>
        public DraSkillIds m_SkillID;

        /// <summary> System Type </summary>
        public DraSkillInclinations m_SystemType;

        /// <summary> スキル名称 </summary>
        public string m_skillName;

        /// <summary> スキルの説明 </summary>
        public string m_skillDescription;

        /// <summary> 効果の説明 </summary>
        public string m_effectDescription;

        /// <summary> スキルに依存した数値：詳細を参照 </summary>
        protected float m_Value_1;

        /// <summary> スキルに依存した数値：詳細を参照 </summary>
        protected float m_Value_2;

        /// <summary> スキルレベル </summary>
        protected int m_Level;

        /// <summary> レベル違いの魔法の集団ID  </summary>
        public int GroupId;

        /// <summary> 可否式 </summary>
        public string Operation;

        // コンストラクタ：デフォルト値の設定
        public SkillNamePack()
        {
            // GroupId and Operation are not set here, so a default pack has GroupId 0, not -1, and
            // a null Operation.
            m_ID = 0;
            m_SkillID = DraSkillIds.SKILL_ID_NONE;
            m_SystemType = DraSkillInclinations.SKILL_INCLINATION_NONE;
            m_Value_1 = 0f;
            m_Value_2 = 0f;
            m_Level = 0;
            m_skillName = "";
            m_skillDescription = "";
            m_effectDescription = "";
        }

        // コンストラクタ：CharacterSkillBaseから値を設定
        public SkillNamePack(CharacterSkillBase newPorperty)
        {
            Set(newPorperty);
        }

        // プロパティを作成
        public void Set(CharacterSkillBase newPorperty)
        {
            // Copies only the display subset of the master record: attribute, target, fragments,
            // costs, effect and SE stay behind, and GetBase fetches the full record when they are
            // needed.
            m_ID = newPorperty.m_ID;
            m_SkillID = newPorperty.m_SkillID;
            m_SystemType = newPorperty.m_SystemType;
            m_Value_1 = newPorperty.m_Value_1;
            m_Value_2 = newPorperty.m_Value_2;
            m_Level = newPorperty.m_Level;
            m_skillName = newPorperty.m_skillName;
            m_skillDescription = newPorperty.m_skillDescription;
            m_effectDescription = newPorperty.m_effectDescription;
            GroupId = newPorperty.GroupId;
            Operation = newPorperty.Operation;
        }

        // プロパティを作成
        public void Set(SkillNamePack newPorperty)
        {
            // Reads the protected value and level fields of the other pack directly, which the
            // language allows between instances of the same class.
            m_ID = newPorperty.m_ID;
            m_SkillID = newPorperty.m_SkillID;
            m_SystemType = newPorperty.m_SystemType;
            m_Value_1 = newPorperty.m_Value_1;
            m_Value_2 = newPorperty.m_Value_2;
            m_Level = newPorperty.m_Level;
            m_skillName = newPorperty.m_skillName;
            m_skillDescription = newPorperty.m_skillDescription;
            m_effectDescription = newPorperty.m_effectDescription;
            GroupId = newPorperty.GroupId;
            Operation = newPorperty.Operation;
        }

        /// <summary>
        /// グループIDを取得
        /// </summary>
        public int GetGroupId()
        {
            return GroupId;
        }

        /// <summary>
        /// スキルのレベルを取得
        /// </summary>
        public int GetSkillLevel()
        {
            return m_Level;
        }

        /// <summary>
        /// スキルの名前を取得
        /// </summary>
        public string GetSkillName()
        {
            return m_skillName;
        }

        /// <summary>
        /// スキルのマスターデータを取得する
        /// </summary>
        public CharacterSkillBase GetBase()
        {
            // Fetches the master record by m_SkillID on every call, so it reflects the manager's
            // current data rather than values copied into this pack; m_ID plays no part in the
            // lookup.
            return DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(m_SkillID);
        }

        /// <summary>
        /// スキルの説明を取得
        /// </summary>
        public string GetSkillDescription()
        {
            // Fills the placeholders with the values copied when the pack was built. Example:
            // "Deals <value1> to <value2> damage" with 10 and 20 gives "Deals 10 to 20 damage".
            return m_skillDescription.Replace("<value1>", m_Value_1.ToString()) // 説明の一時置き換え
                               .Replace("<value2>", m_Value_2.ToString());
        }

        /// <summary>
        /// 効果の説明を取得
        /// </summary>
        public string GetSkillEffectDescription()
        {
            // Same substitution on the effect text; neither stored string is changed.
            return m_effectDescription.Replace("<value1>", m_Value_1.ToString()) // 効果の説明を仮置き換え
                                 .Replace("<value2>", m_Value_2.ToString());
        }
    }
}
