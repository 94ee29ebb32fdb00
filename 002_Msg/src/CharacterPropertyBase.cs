using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using DG.Tweening;
using static DraIkuseiEnums;
using UnityEngine;
using UnityEngine.Serialization;

public partial class CharacterPropertyBase : MonoBehaviour
{
    /// <summary>
    /// Looks up the enemy's damage multiplier for a skill attribute. A missing attribute only logs
    /// a warning and falls back to 1.0, which means neutral damage. Elsewhere a value of exactly 2
    /// marks a weak point.
    /// </summary>
    public static float GetEnemyAttribute_Resistance(EnemyTable.EnemyList enemyData, SkillAttribute skillType)
    {
        if (enemyData.m_Attribute_Resistance.ContainsKey(skillType))
        {
            return enemyData.m_Attribute_Resistance[skillType];
        }

        Debug.LogWarning("！！未知属性！！" + skillType + " から\u3000耐性=1\u3000で返す");
        return 1.0f;
    }

    /// <summary>
    /// Looks up the enemy's ailment multiplier. An unknown kind falls back to 1.0, so the ailment
    /// can land. A value of 0 means full immunity to the callers.
    /// </summary>
    public static float GetEnemyBadState_Resistance(EnemyTable.EnemyList enemyData, StatusEffectKind effectKind)
    {
        if (enemyData.m_Effect_Status_Resistance.ContainsKey(effectKind))
        {
            return enemyData.m_Effect_Status_Resistance[effectKind];
        }

        Debug.LogWarning("！！未知状態！！" + effectKind + " から\u3000掛かれるため\u30001\u3000で返す");
        return 1.0f;
    }

    /// <summary>
    /// Parses an operation token such as "R...=Set_POISON" into a StatusEffectKind. Any token that
    /// does not start with 'R' gives NONE.
    /// </summary>
    public static StatusEffectKind FindStatusEffectKind(string skillOperation)
    {
        if (skillOperation.IndexOf("R") != 0)
            return StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;

        // Only the text after the last '=' counts, with "Set_" stripped. The enum name must match
        // exactly once its "STATUS_EFFECT_KIND_ID_" prefix is removed.
        string kindName = skillOperation.Split('=').Last().Replace("Set_", "");
        int index = 0;
        foreach (string name in Enum.GetNames(typeof(StatusEffectKind)))
        {
            if (kindName == name.Replace("STATUS_EFFECT_KIND_ID_", ""))
                return (StatusEffectKind)index;
            index++;
        }

        return StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
    }

    /// <summary>
    /// Raw stat block shared by characters, growth rows and skill deltas. Used as a delta, fields
    /// may go negative, for example in skill effects summed with allowMinus.
    /// </summary>
    [Serializable]
    public class CharacterBaseProperty
    {
        public int
            m_Lv; //キャラクター等級。バトルシーンはこのデータによってスキル効果を決めるなど。キャラクター育成システムが３０まで、神拳達人やゾーマなどは別、L31~99

        public int m_currentHp; //キャラクターHP現在値。スタート時は最大値から始まり、メニューやバトル中などで自由に変動可能。最小で０最大で最大値。
        public int m_hp; //キャラクターHP最大値
        public int m_cp; //使用可能なマジック最大値
        public int m_maxCp; //使用可能なマジック追加最大値
        public int m_cpRecover; //CPリカバー 
        public int m_kakusei; //覚醒値
        public int m_str; //力
        public int m_vit; //体力
        public int m_int; //賢さ
        public int m_end; //守備
        public int m_agi; //早さ
        public int m_lck; //運
        public int m_exp; //経験値

        public int GetLv()
        {
            return m_Lv;
        }

        public int GetCurrentHp()
        {
            return m_currentHp;
        }

        public int GetHp()
        {
            return m_hp;
        }

        public int GetCp()
        {
            return m_cp;
        }

        /// <summary>
        /// The effective CP cap is always 20 plus the stored bonus. With m_maxCp = 5 the cap is 25.
        /// </summary>
        public int GetMaxCp()
        {
            return 20 + m_maxCp;
        }

        public int GetCpRecove()
        {
            return m_cpRecover;
        }

        public int GetKakusei()
        {
            return m_kakusei;
        }

        public int GetStr()
        {
            return m_str;
        }

        public int GetVit()
        {
            return m_vit;
        }

        public int GetInt()
        {
            return m_int;
        }

        public int GetEnd()
        {
            return m_end;
        }

        public int GetAgi()
        {
            return m_agi;
        }

        public int GetLck()
        {
            return m_lck;
        }

        public int GetExp()
        {
            return m_exp;
        }

        /// <summary>
        /// Physical damage from the stored STR with ±10% spread, minus half the enemy VIT using
        /// integer division. The floor is 1. Example: STR 100, roll 1.0, VIT 31 gives 100 − 15 =
        /// 85.
        /// </summary>
        public int GetCalculateAtk(int enemyVit)
        {
            int result = Mathf.Max(
                Mathf.FloorToInt(m_str * UnityEngine.Random.Range(0.9f, 1.1f) -
                                 enemyVit / 2), 1);
            return result;
        }

        /// <summary>
        /// Same as above with an explicit attack value. Here VIT/2 is a float, so VIT 31 subtracts
        /// 15.5 and 100 − 15.5 floors to 84.
        /// </summary>
        public int GetCalculateAtk(int CalculateStr, int enemyVit)
        {
            int result = Mathf.Max(
                Mathf.FloorToInt(CalculateStr * UnityEngine.Random.Range(0.9f, 1.1f) - enemyVit / 2.0f),
                1);
            return result;
        }

        /// <summary>
        /// Magic variant of the attack formula. This overload reads m_str, not m_int. The overload
        /// below takes the caller's INT.
        /// </summary>
        public int GetCalculateMatk(int enemyEnd)
        {
            int result = Mathf.Max(
                Mathf.FloorToInt(m_str * UnityEngine.Random.Range(0.9f, 1.1f) -
                                 enemyEnd / 2), 1);
            return result;
        }

        public int GetCalculateMatk(int CalculateInt, int enemyEnd)
        {
            int result = Mathf.Max(
                Mathf.FloorToInt(CalculateInt * UnityEngine.Random.Range(0.9f, 1.1f) - enemyEnd / 2.0f),
                1);
            return result;
        }

        /// <summary>
        /// Critical damage ignores defence entirely: STR × spread × 1.8, with a floor of 1. STR 100
        /// at roll 1.0 gives 180.
        /// </summary>
        public int GetCalculateCriticalDamage()
        {
            int result = Mathf.Max(Mathf.FloorToInt(m_str * UnityEngine.Random.Range(0.9f, 1.1f) * 1.8f), 1);
            return result;
        }

        public int GetCalculateCriticalDamage(int CalculateStr)
        {
            int result = Mathf.Max(
                Mathf.FloorToInt(CalculateStr * UnityEngine.Random.Range(0.9f, 1.1f) * 1.8f),
                1);
            return result;
        }

        /// <summary>
        /// Crit chance in percent: 5 + ownLuck/12 − enemyLuck/24, clamped to 0..240. Luck 120
        /// against luck 48 gives 5 + 10 − 2 = 13.
        /// </summary>
        public int GetCriticalRate(int selfLck, int enemyLck)
        {
            int result =
                (int)Mathf.Min(
                    Mathf.Max(5.0f + (selfLck / 12.0f - enemyLck / 24.0f), 0.0f), 240.0f);
            return result;
        }

        /// <summary>
        /// Hit chance is the global base plus own AGI minus half the enemy AGI, floored at 1. It is
        /// compared against Random.Range(0,100), so values of 100 or more always hit.
        /// </summary>
        public int GetCalculateAccuracyRate(int enemyAgi)
        {
            int result = GameMainParameter.Instance.AttackAccuracyRateBase + (m_agi - (int)(enemyAgi / 2f));
            if (result < 1)
                result = 1;
            return result;
        }

        /// <summary>
        /// Ailment chance is 50 + caster INT − target END, with no clamp. Negative values always
        /// fail and values of 100 or more always succeed.
        /// </summary>
        public int GetBadStateSkillSuccessRate(int selfInt, int enemyEnd)
        {
            int result = 50 + selfInt - enemyEnd;
            return result;
        }

        /// <summary>
        /// When blinded, accuracy drops to a tenth, still at least 1. A normal rate of 85 becomes
        /// 8.
        /// </summary>
        public int GetOnBlindStateAccuracyRate(int enemyAgi)
        {
            int result = Mathf.Max(Mathf.FloorToInt(GetCalculateAccuracyRate(enemyAgi) * 0.1f), 1);
            return result;
        }

        /// <summary>
        /// Current HP stays within 0..m_hp. The max must be set before current HP is added, or the
        /// heal is cut short.
        /// </summary>
        public void AddCurrentHp(int hp)
        {
            m_currentHp += hp;
            m_currentHp = Mathf.Max(Mathf.Min((int)m_currentHp, m_hp), 0);
        }

        /// <summary>
        /// CP clamps to 0..(20 + m_maxCp), matching GetMaxCp.
        /// </summary>
        public void AddCurrentMp(int mp)
        {
            m_cp += mp;
            m_cp = Mathf.Max(Mathf.Min((int)m_cp, 20 + m_maxCp), 0);
        }

        public void AddCurrentMpRecover(int value, int limit = 999)
        {
            m_cpRecover += value;
            m_cpRecover = Mathf.Max(Mathf.Min((int)m_cpRecover, limit), 0);
        }

        /// <summary>
        /// The awakening gauge always stays within 0..100 regardless of the sign of the value.
        /// </summary>
        public void AddKakusei(int value)
        {
            m_kakusei += value;
            m_kakusei = Mathf.Max(Mathf.Min((int)m_kakusei, 100), 0);
        }

        /// <summary>
        /// With allowMinus the stat is neither clamped nor floored, so skill deltas can carry
        /// negative values through summation.
        /// </summary>
        public void AddHp(int value, bool allowMinus = false, int limit = 999)
        {
            m_hp += value;
            if (allowMinus == false) m_hp = Mathf.Max(Mathf.Min((int)m_hp, limit), 0);
        }

        public void AddStr(int value, bool allowMinus = false, int limit = 99999)
        {
            m_str += value;
            if (allowMinus == false) m_str = Mathf.Max(Mathf.Min((int)m_str, limit), 0);
        }

        public void AddVit(int value, bool allowMinus = false, int limit = 99999)
        {
            m_vit += value;
            if (allowMinus == false) m_vit = Mathf.Max(Mathf.Min((int)m_vit, limit), 0);
        }

        public void AddInt(int value, bool allowMinus = false, int limit = 99999)
        {
            m_int += value;
            if (allowMinus == false) m_int = Mathf.Max(Mathf.Min((int)m_int, limit), 0);
        }

        public void AddEnd(int value, bool allowMinus = false, int limit = 99999)
        {
            m_end += value;
            if (allowMinus == false) m_end = Mathf.Max(Mathf.Min((int)m_end, limit), 0);
        }

        public void AddAgi(int value, bool allowMinus = false, int limit = 99999)
        {
            m_agi += value;
            if (allowMinus == false) m_agi = Mathf.Max(Mathf.Min((int)m_agi, limit), 0);
        }

        public void AddLck(int value, bool allowMinus = false, int limit = 99999)
        {
            m_lck += value;
            if (allowMinus == false) m_lck = Mathf.Max(Mathf.Min((int)m_lck, limit), 0);
        }

        public void SetCurrentHp(int value)
        {
            m_currentHp = value;
        }

        /// <summary>
        /// Refills current HP to the max.
        /// </summary>
        public void ReSetCurrentHp()
        {
            m_currentHp = m_hp;
        }

        /// <summary>
        /// Subtracts damage with a floor of 0 only. It is not capped at max, so a negative argument
        /// can overheal.
        /// </summary>
        public void DidecreaseHp(int hp)
        {
            m_currentHp -= hp;
            m_currentHp = Mathf.Max(m_currentHp, 0);
        }

        public void AddExp(int exp)
        {
            m_exp += exp;
        }

        public void ResetExp()
        {
            m_exp = 0;
        }

        public void SetMaxCp(int value)
        {
            m_maxCp = value;
        }

        public void AddMaxCp(int value)
        {
            m_maxCp += value;
        }

        /// <summary>
        /// Everything starts at zero, which CheckIsNotAllZero and the 'power == 0' shortcuts rely
        /// on.
        /// </summary>
        public CharacterBaseProperty()
        {
            m_Lv = 0;
            m_hp = 0;
            m_currentHp = m_hp;
            m_maxCp = 0;
            m_cp = 0;
            m_cpRecover = 0;
            m_kakusei = 0;
            m_str = 0;
            m_vit = 0;
            m_int = 0;
            m_end = 0;
            m_agi = 0;
            m_lck = 0;
        }

        /// <summary>
        /// Copies all stats. By default current HP becomes full. If the flag is false, the source's
        /// current HP is copied with negatives raised to 0. Experience always resets to 0.
        /// </summary>
        public void Set(CharacterBaseProperty newPorperty, bool replaceCurrentHpWithHp = true)
        {
            m_Lv = newPorperty.m_Lv;
            m_hp = newPorperty.m_hp;
            if (replaceCurrentHpWithHp == false)
                m_currentHp = newPorperty.m_currentHp < 0 ? 0 : newPorperty.m_currentHp;
            else
                m_currentHp = m_hp;
            m_cp = newPorperty.m_cp;
            m_cpRecover = newPorperty.m_cpRecover;
            m_kakusei = newPorperty.m_kakusei;
            m_str = newPorperty.m_str;
            m_vit = newPorperty.m_vit;
            m_int = newPorperty.m_int;
            m_end = newPorperty.m_end;
            m_agi = newPorperty.m_agi;
            m_lck = newPorperty.m_lck;
            m_maxCp = newPorperty.m_maxCp;
            m_exp = 0;
        }

        /// <summary>
        /// Adds a delta stat block field by field through the clamped adders. m_Lv and m_exp are
        /// added raw.
        /// </summary>
        public CharacterBaseProperty Add(CharacterBaseProperty newPorperty, bool allowMinus = false)
        {
            m_Lv += newPorperty.m_Lv;
            AddHp(newPorperty.m_hp, allowMinus);
            // This adds the delta's current HP to our current HP. It does not refill. It is
            // clamped to the m_hp just updated above.
            AddCurrentHp(newPorperty.m_currentHp);
            AddCurrentMp(newPorperty.m_cp);
            AddCurrentMpRecover(newPorperty.m_cpRecover);
            AddKakusei(newPorperty.m_kakusei);
            AddStr(newPorperty.m_str, allowMinus);
            AddVit(newPorperty.m_vit, allowMinus);
            AddInt(newPorperty.m_int, allowMinus);
            AddEnd(newPorperty.m_end, allowMinus);
            AddAgi(newPorperty.m_agi, allowMinus);
            AddLck(newPorperty.m_lck, allowMinus);
            AddMaxCp(newPorperty.m_maxCp);
            m_exp += newPorperty.m_exp;
            return this;
        }

        /// <summary>
        /// Like Add, but the stat ceiling comes from the caller. Enemies pass Int32.MaxValue so
        /// their passive bonuses are never capped.
        /// </summary>
        public CharacterBaseProperty AddPropertyWithLimitValue(CharacterBaseProperty newPorperty, int maxLimit,
            bool allowMinus = false)
        {
            m_Lv += newPorperty.m_Lv;
            AddHp(newPorperty.m_hp, allowMinus, maxLimit);
            AddCurrentHp(newPorperty.m_currentHp);
            AddCurrentMp(newPorperty.m_cp);
            AddCurrentMpRecover(newPorperty.m_cpRecover, maxLimit);
            AddKakusei(newPorperty.m_kakusei);
            AddStr(newPorperty.m_str, allowMinus, maxLimit);
            AddVit(newPorperty.m_vit, allowMinus, maxLimit);
            AddInt(newPorperty.m_int, allowMinus, maxLimit);
            AddEnd(newPorperty.m_end, allowMinus, maxLimit);
            AddAgi(newPorperty.m_agi, allowMinus, maxLimit);
            AddLck(newPorperty.m_lck, allowMinus, maxLimit);
            AddMaxCp(newPorperty.m_maxCp);
            m_exp += newPorperty.m_exp;
            return this;
        }

        /// <summary>
        /// SetOnly addProperty(身元データ専用)
        /// </summary>
        /// <param name="newPorperty"></param>
        /// <returns></returns>
        public CharacterBaseProperty AddBaseProperty(CharacterBaseProperty newPorperty)
        {
            // Level and current HP are left untouched here, unlike in Add.
            AddHp(newPorperty.m_hp);
            AddCurrentMp(newPorperty.m_cp);
            AddCurrentMpRecover(newPorperty.m_cpRecover);
            AddKakusei(newPorperty.m_kakusei);
            AddStr(newPorperty.m_str);
            AddVit(newPorperty.m_vit);
            AddInt(newPorperty.m_int);
            AddEnd(newPorperty.m_end);
            AddAgi(newPorperty.m_agi);
            AddLck(newPorperty.m_lck);
            AddMaxCp(newPorperty.m_maxCp);
            m_exp += newPorperty.m_exp;
            return this;
        }

        /// <summary>
        /// Applies a growth row. Level is replaced rather than added, and current HP is set to the
        /// row's HP delta, not to the new max.
        /// </summary>
        public CharacterBaseProperty Add(CharacterGrothTable.GrothTable newPorperty)
        {
            m_Lv = newPorperty.eLv;
            AddHp(newPorperty.eHp);
            m_currentHp = newPorperty.eHp;
            AddCurrentMp(newPorperty.eCp);
            AddCurrentMpRecover(newPorperty.eCpRecover);
            AddStr(newPorperty.eStr);
            AddVit(newPorperty.eVit);
            AddInt(newPorperty.eInt);
            AddEnd(newPorperty.eEnd);
            AddAgi(newPorperty.eAgi);
            AddLck(newPorperty.eLck);
            m_exp = m_exp;
            return this;
        }

        /// <summary>
        /// 成長曲線専用
        /// </summary>
        /// <returns></returns>
        public CharacterBaseProperty AddEventProperty(ref CharacterGrothTable.GrothTable newPorperty,
            bool allowMinus = false)
        {
            m_Lv = newPorperty.eLv;
            // Must run before AddHp so the delta is already shrunk when it is applied.
            LimitDecrease(ref newPorperty.eHp, ref m_hp);
            AddHp(newPorperty.eHp, allowMinus);
            // As in Add, current HP becomes the clamped delta itself, not the new maximum.
            m_currentHp = newPorperty.eHp;
            AddCurrentMp(newPorperty.eCp);
            AddCurrentMpRecover(newPorperty.eCpRecover);
            LimitDecrease(ref newPorperty.eStr, ref m_str);
            AddStr(newPorperty.eStr, allowMinus);
            LimitDecrease(ref newPorperty.eVit, ref m_vit);
            AddVit(newPorperty.eVit, allowMinus);
            LimitDecrease(ref newPorperty.eInt, ref m_int);
            AddInt(newPorperty.eInt, allowMinus);
            LimitDecrease(ref newPorperty.eEnd, ref m_end);
            AddEnd(newPorperty.eEnd, allowMinus);
            LimitDecrease(ref newPorperty.eAgi, ref m_agi);
            AddAgi(newPorperty.eAgi, allowMinus);
            LimitDecrease(ref newPorperty.eLck, ref m_lck);
            AddLck(newPorperty.eLck, allowMinus);
            m_exp = m_exp;
            return this;
        }

        public CharacterBaseProperty Add(CharacterGrothTable.GrothTable newPorperty, bool allowMinus = false)
        {
            m_Lv = newPorperty.eLv;
            AddHp(newPorperty.eHp, allowMinus);
            m_currentHp = newPorperty.eHp;
            AddCurrentMp(newPorperty.eCp);
            AddCurrentMpRecover(newPorperty.eCpRecover);
            AddStr(newPorperty.eStr, allowMinus);
            AddVit(newPorperty.eVit, allowMinus);
            AddInt(newPorperty.eInt, allowMinus);
            AddEnd(newPorperty.eEnd, allowMinus);
            AddAgi(newPorperty.eAgi, allowMinus);
            AddLck(newPorperty.eLck, allowMinus);
            m_exp = m_exp;
            return this;
        }

        public void Set(CharacterGrothTable.GrothTable newPorperty)
        {
            m_Lv = newPorperty.eLv;
            m_hp = newPorperty.eHp;
            m_currentHp = m_hp;
            m_cp = newPorperty.eCp;
            m_cpRecover = newPorperty.eCpRecover;
            m_str = newPorperty.eStr;
            m_vit = newPorperty.eVit;
            m_int = newPorperty.eInt;
            m_end = newPorperty.eEnd;
            m_agi = newPorperty.eAgi;
            m_lck = newPorperty.eLck;
            m_exp = 0;
        }

        /// <summary>
        /// Overwrites the raw stats for an NPC. Level, current HP, CP recovery and experience are
        /// left as they are.
        /// </summary>
        public CharacterBaseProperty SetNpcGrow(int eHp, int eCp, int eStr, int eVit, int eInt, int eEnd, int eAgi,
            int eLck)
        {
            m_hp = eHp;
            m_cp = eCp;
            m_str = eStr;
            m_vit = eVit;
            m_int = eInt;
            m_end = eEnd;
            m_agi = eAgi;
            m_lck = eLck;
            return this;
        }

        public CharacterBaseProperty AddAllPropertyWithoutHpCp(int value)
        {
            m_str += value;
            m_vit += value;
            m_int += value;
            m_end += value;
            m_agi += value;
            m_lck += value;
            return this;
        }

        /// <summary>
        /// Raises each non-HP stat by power/dividedBy of itself, truncating each gain. STR 55 with
        /// power 10 becomes 55 + 5 = 60. A power of 0 changes nothing.
        /// </summary>
        public CharacterBaseProperty DoMultiply(float power, float dividedBy = 100)
        {
            if (power == 0)
                return this;

            m_str += (int)(m_str * (power / dividedBy));
            m_vit += (int)(m_vit * (power / dividedBy));
            m_int += (int)(m_int * (power / dividedBy));
            m_end += (int)(m_end * (power / dividedBy));
            m_agi += (int)(m_agi * (power / dividedBy));
            m_lck += (int)(m_lck * (power / dividedBy));
            return this;
        }

        /// <summary>
        /// Only the upper bound is enforced, and HP is excluded.
        /// </summary>
        public CharacterBaseProperty CheckLimit(int propertyMaxLimit)
        {
            m_str = Mathf.Min(m_str, propertyMaxLimit);
            m_vit = Mathf.Min(m_vit, propertyMaxLimit);
            m_int = Mathf.Min(m_int, propertyMaxLimit);
            m_end = Mathf.Min(m_end, propertyMaxLimit);
            m_agi = Mathf.Min(m_agi, propertyMaxLimit);
            m_lck = Mathf.Min(m_lck, propertyMaxLimit);
            return this;
        }

        /// <summary>
        /// Raises HP and the stats to at least minLimit. CP, gauge and experience are not touched.
        /// </summary>
        public void CheckIsAllPropertyIsOver(int minLimit = 0)
        {
            m_hp = Mathf.Max(m_hp, minLimit);
            m_str = Mathf.Max(m_str, minLimit);
            m_vit = Mathf.Max(m_vit, minLimit);
            m_int = Mathf.Max(m_int, minLimit);
            m_end = Mathf.Max(m_end, minLimit);
            m_agi = Mathf.Max(m_agi, minLimit);
            m_lck = Mathf.Max(m_lck, minLimit);
        }

        /// <summary>
        /// LCK and HP are never included. skipDef drops VIT only.
        /// </summary>
        public Dictionary<string, int> GetPropertys(bool skipDef = false)
        {
            Dictionary<string, int> entrys = new Dictionary<string, int>();
            entrys.Add("str", m_str);
            if (skipDef == false) entrys.Add("vit", m_vit);

            entrys.Add("int", m_int);
            entrys.Add("end", m_end);
            entrys.Add("agi", m_agi);
            return entrys;
        }

        /// <summary>
        /// True if any stat, including HP, is positive. Negative-only deltas count as "all zero".
        /// </summary>
        public bool CheckIsNotAllZero()
        {
            bool result = false;
            if (m_str > 0 || m_vit > 0 || m_int > 0 || m_end > 0 || m_agi > 0 || m_lck > 0 || m_hp > 0)
                result = true;
            return result;
        }

        public int GetPropertySum()
        {
            return m_hp + m_str + m_vit + m_int + m_end + m_agi + m_lck;
        }

        public string ToJSON()
        {
            return JsonUtility.ToJson(this);
        }

        /// <summary>
        /// Caps a decrease so the stat stays at 1 or more. Old 10 with delta −15 becomes −9. If the
        /// old value is 1 or lower, the delta becomes 0.
        /// </summary>
        internal static void LimitDecrease(ref int newValue, ref int oldValue)
        {
            if (newValue < 0 && Mathf.Abs(newValue) >= oldValue)
            {
                if (oldValue > 1)
                {
                    newValue = -(oldValue - 1);
                    return;
                }

                newValue = 0;
            }
        }
    }

    /// <summary>
    /// Per-battle state of one combatant. property holds the source stats. battle_property is the
    /// working copy that damage, healing and the gauge change.
    /// </summary>
    [Serializable]
    public class BattleProperty
    {
        public CharacterBaseProperty property = new CharacterBaseProperty();
        public int ikuseiATK = 1;
        public int ikuseiDef;
        [SerializeField] private CharacterBaseProperty battle_property = new CharacterBaseProperty();

        /// <summary>
        /// Events that feed the awakening gauge. The amounts are in AddBattkeKakusei.
        /// </summary>
        public enum AddKakuseiStates
        {
            NormalAttackSuccessed,
            NormalAttackFail,
            OnNormalAttack,
            DodgeNormalAttack,
            CriticalAttackSuccessed,
            OnCriticalAttack,
            SkillAttackSuccessed,
            SkillAttackFail,
            OnSkillAttack,
            DodgeSkillAttack,
            BadStateAttackSuccessed,
            BadStateAttackFail,
            OnBadStateAttack,
            DodgeBadStateAttack,
            UseHealOrRecorvey,
        }

        /// <summary>
        /// Passive bonuses summed once at construction. The full-HP variant only applies while
        /// current HP equals max HP.
        /// </summary>
        public SkillState fullHpOnlyPassiveSkillCalculate = new SkillState();
        public SkillState passiveSkillCalculate = new SkillState();
        private List<SkillState> fullHpOnlyPassiveSkills = new List<SkillState>();
        private List<SkillState> passiveSkills = new List<SkillState>();
        public List<SkillState> currentSkillStates = new List<SkillState>();

        //持ち技込み状態効果蓄積
        public List<DraIkuseiEnums.SkillId> lastTwoUsedSkill = new List<DraIkuseiEnums.SkillId>();

        //使われた技蓄積
        public bool isOnDamage = false; //スリープ被ダメージで目覚め用

        public bool SkipAction; //行動スキップ
        public bool ForceRandomAction; //ランダム選択スキル
        public bool SkillCancle = false; //スキルを別のものに切り替え
        public bool NoSkill;
        public bool isRevive; //転生
        public bool isKakusei; //覚醒可能
        public bool isDead; //絶望中に死亡
        public bool isSummoned;

        public bool needRemoveBadStatus;
        public bool needRemoveGoodStatus;
        public bool skipCheckHp;
        public int battleKakuseiAddValue;
        public int battleOnDamageKakuseiAddValue;
        public int battleOnDodgeKakuseiAddValue;
        public int battleTurnKakuseiAddTotalValue;


        public int GotDamageValue; //このターンで受けたダメージ蓄積

        /// <summary>
        /// Damage cap field. It is copied between instances, but the damage formula uses its own
        /// local cap.
        /// </summary>
        public int maxDamage = 99999; //カイゼル命 99
        public bool isVarietySkill = false; //食べ物で変わり身使用済み判定（ターン開始時にリセット）
        public bool VarietySkillActive = false; //戦闘中のスキルの効果
        /// <summary>
        /// Uses up the one-shot variety flag. The first call after it is set returns true and makes
        /// the effect active. Later calls return false until the flag is set again.
        /// </summary>
        public bool CheckVarietySkillActive()
        {
            if (isVarietySkill)
            {
                isVarietySkill = false;
                VarietySkillActive = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps ailments to text keys for battle messages. An empty key, or a kind not listed here,
        /// suppresses the message.
        /// </summary>
        private readonly Dictionary<DraIkuseiEnums.StatusEffectKind, string> effectKindConvert =
            new Dictionary<DraIkuseiEnums.StatusEffectKind, string>()
            {
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON, "NAME_001" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU, "NAME_002" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP, "NAME_003" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND, "NAME_004" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE, "NAME_005" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE, "NAME_006" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO, "NAME_007" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN, "NAME_008" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE, "NAME_009" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP, "NAME_010" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_VIT_UP, "NAME_011" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_INT_UP, "NAME_012" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_END_UP, "NAME_013" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_AGL_UP, "NAME_014" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_LCK_UP, "NAME_015" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_UP, "NAME_016" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU, "NAME_017" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_KAKUSEI, "" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_MAHOHANSYA, "NAME_019" },
                { StatusEffectKind.STATUS_EFFECT_KIND_ID_BARIA, "NAME_020" }
            };

        private List<DraCharacterSkill.SkillNamePack> learnedPassiveSkills = new List<DraCharacterSkill.SkillNamePack>();
        public BattleCharacterSlot BattleSlot;
        public List<KakuseiSkill> KakuseiSkillList = new List<KakuseiSkill>(); //使った覚醒スキル
        public BattleSpriteAnimation BattleSystemActingSpriteAnimation => BattleSlot.BattleSystemActingSpriteAnimation;
        public BattleSpriteAnimation NormalSkillSpriteAttack => BattleSlot.NormalSkillSpriteAttack;
        public BattleSpriteAnimation KakuseiSkillSpriteAttack => BattleSlot.KakuseiSkillSpriteAttack;

        public TargetGroup TargetGroup
        {
            get { return BattleSlot.CharacterGroup == TurnSet.PLAYER ? TargetGroup.ALLIES : TargetGroup.ENEMY; }
        }

        public bool IsAlive()
        {
            return battle_property.GetCurrentHp() > 0;
        }

        public void SetCharacterBattlePropertyBase(CharacterBaseProperty newBP)
        {
            battle_property.Set(newBP, false);
        }

        /// <summary>
        /// The stat blocks are copied by value. The skill lists, slot and passive sums are shared
        /// by reference, so changes to a copy's skill states reach the original.
        /// </summary>
        public BattleProperty(BattleProperty set, bool isSetHpToCurrentHp = true)
        {
            //値取得
            property.Set(set.property, isSetHpToCurrentHp);
            battle_property.Set(set.battle_property, isSetHpToCurrentHp);
            passiveSkillCalculate = set.passiveSkillCalculate;
            passiveSkills = set.passiveSkills;
            currentSkillStates = set.currentSkillStates;
            BattleSlot = set.BattleSlot;
            GotDamageValue = set.GotDamageValue;
            isVarietySkill = set.isVarietySkill;
            maxDamage = set.maxDamage;
        }

        /// <summary>
        /// Copies current HP as it is, not refilled. The remaining fields are again shared by
        /// reference.
        /// </summary>
        public BattleProperty Clone()
        {
            var clone = new BattleProperty(this, false);
            clone.ikuseiATK = ikuseiATK;
            clone.ikuseiDef = ikuseiDef;
            clone.fullHpOnlyPassiveSkillCalculate = fullHpOnlyPassiveSkillCalculate;
            clone.fullHpOnlyPassiveSkills = fullHpOnlyPassiveSkills;
            clone.lastTwoUsedSkill = lastTwoUsedSkill;
            clone.isOnDamage = isOnDamage;
            clone.SkipAction = SkipAction;
            clone.ForceRandomAction = ForceRandomAction;
            clone.SkillCancle = SkillCancle;
            clone.NoSkill = NoSkill;
            clone.isRevive = isRevive;
            clone.isKakusei = isKakusei;
            clone.isDead = isDead;
            clone.isSummoned = isSummoned;
            clone.needRemoveBadStatus = needRemoveBadStatus;
            clone.needRemoveGoodStatus = needRemoveGoodStatus;
            clone.skipCheckHp = skipCheckHp;
            clone.battleKakuseiAddValue = battleKakuseiAddValue;
            clone.battleOnDamageKakuseiAddValue = battleOnDamageKakuseiAddValue;
            clone.battleOnDodgeKakuseiAddValue = battleOnDodgeKakuseiAddValue;
            clone.battleTurnKakuseiAddTotalValue = battleTurnKakuseiAddTotalValue;
            clone.learnedPassiveSkills = learnedPassiveSkills;
            return clone;
        }

        public void UpdateCurrentSkillStates(BattleProperty set)
        {
            //値取得
            currentSkillStates = set.currentSkillStates;
        }

        /// <summary>
        /// Builds battle state from a character. Passives are split into two groups: skill ids
        /// containing "_ISEI_UP_" only count at full HP, and all others always count.
        /// </summary>
        public BattleProperty(BattleCharacterSlot battleSlot, CharacterPropertyBase.CharacterBaseProperty host,
            List<DraCharacterSkill.SkillNamePack> learnedSkill)
        {
            ////キャラステータス取得
            BattleSlot = battleSlot;

            ////キャラ、効果パッケージを設定
            property.Set(host, false);
            // Current HP is kept rather than refilled.
            battle_property.Set(host, false);

            ////スキル効果取得
            foreach (var skill in learnedSkill)
            {
                if (DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skill.m_SkillID).m_SystemType ==
                    SkillInclination.SKILL_INCLINATION_PASSIVE)
                {
                    learnedPassiveSkills.Add(skill);
                    SkillCalculate skillData = new SkillCalculate(skill);
                    if (skill.m_SkillID.ToString().Contains("_ISEI_UP_"))
                    {
                        fullHpOnlyPassiveSkills.Add(skillData.PassiveSkill(this).skillState);
                    }
                    else
                    {
                        passiveSkills.Add(skillData.PassiveSkill(this).skillState);
                    }
                }
            }

            // Both sums must be built before the gauge and stat bonuses below read them.
            PaseSkillCalculate(ref passiveSkillCalculate, passiveSkills);
            PaseSkillCalculate(ref fullHpOnlyPassiveSkillCalculate, fullHpOnlyPassiveSkills);

            // A passive gauge bonus is granted once at battle start. It is then zeroed so the sum
            // will not grant it again.
            if (passiveSkillCalculate.Excite_Kakusei > 0)
            {
                Debug.Log(String.Format("battle_property add Kakusei : {0}",passiveSkillCalculate.Excite_Kakusei));
                battle_property.AddKakusei(passiveSkillCalculate.Excite_Kakusei);
                passiveSkillCalculate.Excite_Kakusei = 0;
            }
            // Player stats are capped at 99999 and enemies are uncapped.
            battle_property.AddPropertyWithLimitValue(passiveSkillCalculate.property_for_Calculate,
                BattleSlot.CharacterGroup == TurnSet.ENEMY ? Int32.MaxValue : 99999);

            if (BattleSlot.CharacterGroup == TurnSet.ENEMY)
            {
                // Enemies with ids 70–73 are always confused and act randomly. DoTurnStartCheck
                // repeats this every turn, because it clears ForceRandomAction.
                if (BattleSlot.EnemyData.id >= 70 && BattleSlot.EnemyData.id <= 73)
                {
                    ForceRandomAction = true;
                    StatusEffectKind addEffect = StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE;
                    if (!BattleSlot.CheckHasStatus(addEffect))
                    {
                        BattleSlot.AddNewStatus(addEffect,
                            BattleSystem.Instance.battleModal.CreateStatus(addEffect));
                    }
                }
            }
        }

        public BattleSkillCalculateResult UseActiveSkill(DraCharacterSkill.SkillNamePack skill,
            BattleProperty target)
        {
            SkillCalculate result = new SkillCalculate(skill);
            result.ActiveSkill(target, this);
            return result.GetAttackResult();
        }

        /// <summary>
        /// Preview run: the skill acts on a throwaway copy of the target that also serves as
        /// caster. The copy's stat blocks are separate, but its skill-state list is shared with the
        /// real target.
        /// </summary>
        public BattleSkillCalculateResult GetDummyActiveSkill(DraCharacterSkill.SkillNamePack skill,
            BattleProperty target)
        {
            SkillCalculate result = new SkillCalculate(skill);
            BattleProperty dummy = new BattleProperty(target, true);
            result.ActiveSkill(dummy, dummy);
            return result.GetAttackResult();
        }

        /// <summary>
        /// The null skill makes a plain physical attack with no operation string. ActiveSkill must
        /// run first so the caster and target are set before damage is computed.
        /// </summary>
        public BattleSkillCalculateResult NormalAttack(BattleProperty target)
        {
            //キャラ二種と状態効果をひとつにまとめる
            SkillCalculate result = new SkillCalculate(null);
            result.ActiveSkill(target, this);
            result.NormalAttack();

            return result.GetAttackResult();
        }

        /// <summary>
        /// Sums every active effect's stat delta with negatives allowed, so debuffs come through as
        /// signed values.
        /// </summary>
        public CharacterBaseProperty GetCurrentSkillEffect_Status()
        {
            CharacterBaseProperty result = new CharacterBaseProperty();
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                result.Add(currentSkillStates[i].property_for_Calculate, true);
            }

            return result;
        }

        /// <summary>
        /// The first state with a substitute character redirects hits to that character. If none
        /// exists it returns null.
        /// </summary>
        public BattleProperty GetMIGAWARI_Character()
        {
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (currentSkillStates[i].MIGAWARI_Character != null)
                    return currentSkillStates[i].MIGAWARI_Character.Property;
            }

            return null;
        }

        /// <summary>
        /// Full-HP passive states are left out here. DamageCalculate applies them separately
        /// through TokushaWiseiAup.
        /// </summary>
        public SkillState GetCurrentSkillEffect_ForDamageCalculate()
        {
            SkillState result = new SkillState();
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (!currentSkillStates[i].skillId.ToString().Contains("SKILL_ID_ISEI_UP"))
                {
                    result.AddForDamageCalculate(currentSkillStates[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// States with an ailment kind replace an existing state of the same kind. Kind-less states
        /// replace one with the same skill id. forceAdd appends even after a replacement, which
        /// creates a duplicate.
        /// </summary>
        public void AddNewSkillState(SkillState newState, bool forceAdd = false)
        {
            bool isReplaced = false;
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (currentSkillStates[i].statusEffectKind != StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE)
                {
                    if (newState.statusEffectKind == currentSkillStates[i].statusEffectKind)
                    {
                        isReplaced = true;
                        currentSkillStates[i] = newState;
                    }
                }
                else if (currentSkillStates[i].skillId == newState.skillId)
                {
                    isReplaced = true;
                    currentSkillStates[i] = newState;
                }
            }

            if (!isReplaced || forceAdd)
            {
                currentSkillStates.Add(newState);
            }
        }

        public bool isZETSUBO()
        {
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (currentSkillStates[i].statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Strips every negative ailment and clears the slot icons. Returns whether anything was
        /// removed.
        /// </summary>
        public bool RemoveAllBadState()
        {
            bool hasRemoved = false;
            List<SkillState> removeList = new List<SkillState>();
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                switch (currentSkillStates[i].statusEffectKind)
                {
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                        removeList.Add(currentSkillStates[i]);
                        hasRemoved = true;
                        break;
                }

                // NoSkill is cleared if a curse is present, even though the loop removes the curse
                // anyway.
                if (currentSkillStates[i].statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE && NoSkill)
                {
                    NoSkill = false;
                }
            }

            foreach (SkillState state in removeList)
            {
                BattleSlot.removeStatus(state.statusEffectKind);
                currentSkillStates.Remove(state);
            }

            return hasRemoved;
        }

        /// <summary>
        /// Strips buff ailments. It also strips kind-less states whose skill id has a buff keyword
        /// as its third '_'-separated segment.
        /// </summary>
        public bool RemoveGood()
        {
            bool hasRemoved = false;
            List<SkillState> removeList = new List<SkillState>();
            HashSet<string> goodSkillKeys = new HashSet<string>()
            {
                "HYOSAIBOHEKI", "RAIGEKIBOHEKI", "SIPPUBOUHEKI", "WANRYOKUZOZO", "TAIRYOKUZOZO", "KENNOZOZO",
                "SOSOZOZO", "NINTAIZOZO", "KOUNZOZO", "MAHOHANSYA"
            };

            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                switch (currentSkillStates[i].statusEffectKind)
                {
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_VIT_UP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_INT_UP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_END_UP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_AGL_UP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_LCK_UP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_UP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_MAHOHANSYA:
                        removeList.Add(currentSkillStates[i]);
                        hasRemoved = true;
                        break;
                    default:
                        string[] skillIdParts = currentSkillStates[i].skillId.ToString().Split('_');
                        if (skillIdParts.Length > 2 && goodSkillKeys.Contains(skillIdParts[2]))
                        {
                            // Removals found by keyword do not set hasRemoved, so a call that
                            // clears only these returns false.
                            removeList.Add(currentSkillStates[i]);
                        }

                        break;
                }
            }

            foreach (SkillState state in removeList)
            {
                BattleSlot.removeStatus(state.statusEffectKind);
                currentSkillStates.Remove(state);
            }

            return hasRemoved;
        }

        /// <summary>
        /// Adds to this turn's gauge counters on BattleSlot.Property, which may be a different
        /// object from this one. Nothing is added once current HP is 0.
        /// </summary>
        public void AddBattkeKakusei(AddKakuseiStates state, bool useLimit = false)
        {
            if (BattleSlot.Property.GetBP().GetCurrentHp() <= 0) return;
            switch (state)
            {
                case AddKakuseiStates.NormalAttackSuccessed:
                    BattleSlot.Property.battleKakuseiAddValue += 15;
                    break;
                case AddKakuseiStates.NormalAttackFail:
                    // With useLimit, misses and dodges go into the capped action counter.
                    // Otherwise they go into the uncapped dodge counter.
                    if (useLimit)
                    {
                        BattleSlot.Property.battleKakuseiAddValue += 5;
                    }
                    else
                    {
                        BattleSlot.Property.battleOnDodgeKakuseiAddValue += 5;
                    }

                    break;
                case AddKakuseiStates.OnNormalAttack:
                    BattleSlot.Property.battleOnDamageKakuseiAddValue += 10;
                    break;
                case AddKakuseiStates.DodgeNormalAttack:
                    if (useLimit)
                    {
                        BattleSlot.Property.battleKakuseiAddValue += 15;
                    }
                    else
                    {
                        BattleSlot.Property.battleOnDodgeKakuseiAddValue += 15;
                    }

                    break;
                case AddKakuseiStates.CriticalAttackSuccessed:
                    BattleSlot.Property.battleKakuseiAddValue += 30;
                    break;
                case AddKakuseiStates.OnCriticalAttack:
                    BattleSlot.Property.battleOnDamageKakuseiAddValue += 10;
                    break;
                case AddKakuseiStates.SkillAttackSuccessed:
                    BattleSlot.Property.battleKakuseiAddValue += 20;
                    break;
                case AddKakuseiStates.SkillAttackFail:
                    if (useLimit)
                    {
                        BattleSlot.Property.battleKakuseiAddValue += 10;
                    }
                    else
                    {
                        BattleSlot.Property.battleOnDodgeKakuseiAddValue += 10;
                    }

                    break;
                case AddKakuseiStates.OnSkillAttack:
                    BattleSlot.Property.battleOnDamageKakuseiAddValue += 10;
                    break;
                case AddKakuseiStates.DodgeSkillAttack:
                    if (useLimit)
                    {
                        BattleSlot.Property.battleKakuseiAddValue += 20;
                    }
                    else
                    {
                        BattleSlot.Property.battleOnDodgeKakuseiAddValue += 20;
                    }

                    break;
                case AddKakuseiStates.BadStateAttackSuccessed:
                    BattleSlot.Property.battleKakuseiAddValue += 20;
                    break;
                case AddKakuseiStates.BadStateAttackFail:
                    BattleSlot.Property.battleKakuseiAddValue += 10;
                    break;
                case AddKakuseiStates.OnBadStateAttack:
                    BattleSlot.Property.battleOnDamageKakuseiAddValue += 5;
                    break;
                case AddKakuseiStates.DodgeBadStateAttack:
                    BattleSlot.Property.battleOnDodgeKakuseiAddValue += 10;
                    break;
                case AddKakuseiStates.UseHealOrRecorvey:
                    BattleSlot.Property.battleKakuseiAddValue += 20;
                    break;
                default:
                    BattleSlot.Property.battleKakuseiAddValue = BattleSlot.Property.battleKakuseiAddValue;
                    break;
            }

            // Each call adds the whole running action counter, not just this increment, to the
            // turn total. The total is then capped at 20, so repeated calls hit the cap quickly.
            if (useLimit)
            {
                BattleSlot.Property.battleTurnKakuseiAddTotalValue += BattleSlot.Property.battleKakuseiAddValue;
                if (BattleSlot.Property.battleTurnKakuseiAddTotalValue > 20)
                {
                    BattleSlot.Property.battleTurnKakuseiAddTotalValue = 20;
                }
            }

            if (BattleSlot.DebugKakuseiAddValue != null)
            {
                var total = 0;
                if (BattleSlot.Property.battleTurnKakuseiAddTotalValue > 0)
                {
                    total = BattleSlot.Property.battleTurnKakuseiAddTotalValue +
                            BattleSlot.Property.battleOnDamageKakuseiAddValue +
                            BattleSlot.Property.battleOnDodgeKakuseiAddValue;
                }
                else
                {
                    total = BattleSlot.Property.battleKakuseiAddValue +
                            BattleSlot.Property.battleOnDamageKakuseiAddValue +
                            BattleSlot.Property.battleOnDodgeKakuseiAddValue;
                }
                BattleSlot.DebugKakuseiAddValue.text =
                    String.Format("Got Kakusei :{0}", total);
            }
        }


        ////////////

        public CharacterBaseProperty GetBP()
        {
            return battle_property;
        }

        public void SetBP(CharacterBaseProperty newBP)
        {
            battle_property = newBP;
        }

        /// <summary>
        /// Mid-turn action check. It sets the skip, random and no-skill flags from active ailments,
        /// shows icons and logs newly applied ailments. A dead combatant always skips.
        /// </summary>
        public void CheckIsNeedSkipAction(BattleSystemState state_, string characterName,
            DraCharacterSkill.CharacterSkillBase skill)
        {
            if (BattleSlot.Property.GetBP().GetCurrentHp() <= 0)
            {
                SkipAction = true;
                return;
            }

            SkipAction = false;

            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (currentSkillStates[i].EffectTime > 0)
                {
                    String badStateDisplayString = "";
                    bool needAddEffect = false;
                    bool needRemoveEffect = false;
                    StatusEffectKind statusEffect = currentSkillStates[i].statusEffectKind;
                    switch (statusEffect)
                    {
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                            SkipAction = true;
                            // A sleeper who took damage wakes: the state expires now, its icon is
                            // removed, and a message is logged.
                            if (isOnDamage)
                            {
                                if (state_ != null)
                                {
                                    state_.host_.battleModal.AddBattleMessage(
                                        DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                            LanguageDataGroup.Battle,
                                            "badstatus_clear").Replace("${target}", characterName).Replace(
                                            "${badstatus}",
                                            DataConvertBase<CommonTextManager>.Instance
                                                .GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleBadstatus,
                                                    "NAME_003")));
                                }

                                currentSkillStates[i].EffectTime = 0;
                                if (BattleSlot.CheckHasStatus(statusEffect))
                                {
                                    needRemoveEffect = true;
                                    BattleSlot.removeStatus(statusEffect);
                                }
                            }

                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                            SkipAction = true;
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                            ForceRandomAction = true;
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                            NoSkill = true;
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                            break;
                    }

                    // The icon is added if missing. If the current skill shares this state's third
                    // id segment, the state is treated as just applied so its message is shown.
                    if (!BattleSlot.CheckHasStatus(statusEffect) && !needRemoveEffect)
                    {
                        BattleSlot.AddNewStatus(statusEffect,
                            BattleSystem.Instance.battleModal.CreateStatus(statusEffect));
                        needAddEffect = true;
                    }
                    else
                    {
                        if (skill != null)
                        {
                            // This assumes both skill ids contain at least two '_' separators.
                            if (skill.m_SkillID.ToString().Split('_')[2] == currentSkillStates[i].skillId.ToString().Split('_')[2])
                            {
                                needAddEffect = true;
                            }
                        }
                    }

                    if (needAddEffect && currentSkillStates[i].EffectTime > 0 &&
                        effectKindConvert.ContainsKey(statusEffect))
                    {
                        badStateDisplayString = effectKindConvert[statusEffect];
                    }

                    // Status messages are not shown for a combatant at 0 HP.
                    if (battle_property.GetCurrentHp() <= 0)
                    {
                        badStateDisplayString = "";
                    }

                    if (badStateDisplayString.Length > 0 && state_ != null)
                    {
                        switch (badStateDisplayString)
                        {
                            case "NAME_017":
                                state_.host_.battleModal.AddBattleMessage(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle,
                                        "badstatus_faint").Replace("${target}", characterName));
                                break;
                            default:
                                state_.host_.battleModal.AddBattleMessage(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle,
                                        "badstatus_succeed").Replace("${target}", characterName).Replace("${badstatus}",
                                        DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                            LanguageDataGroup.BattleBadstatus, badStateDisplayString)));
                                break;
                        }
                    }
                }
            }

            if (isRevive)
            {
                SkipAction = true;
            }

            // Only expired sleep is purged here. Other expired states stay until turn start.
            currentSkillStates.RemoveAll(item =>
                item.EffectTime <= 0 && item.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP);
        }

        /// <summary>
        /// Read-only version of the turn-start log. It builds the same messages as DoTurnStartCheck
        /// without changing any flags or states.
        /// </summary>
        public List<string> GetTurnStartCheckLog(BattleSystemState state_, string characterName)
        {
            List<String> newLog = new List<String>();
            //行動可能な状態なら発動するスキル情報をログにする
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (currentSkillStates[i].EffectTime > 0)
                {
                    switch (currentSkillStates[i].statusEffectKind)
                    {
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                            if (isOnDamage == false)
                                newLog.Add(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle, "sleep").Replace("${attacker}",
                                        characterName));
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "battle_faint").Replace("${attacker}", characterName));
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "battle_confusion").Replace("${attacker}", characterName));
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "curse").Replace("${attacker}", characterName));
                            break;
                        default:
                            break;
                    }
                }
            }
            return newLog;
        }
        /// <summary>
        /// Turn start: resets the action flags, rebuilds them from active ailments, and purges
        /// expired states.
        /// </summary>
        public List<string> DoTurnStartCheck(BattleSystemState state_, string characterName)
        {
            List<String> newLog = new List<String>();
            SkipAction = false;
            ForceRandomAction = false;
            if (BattleSlot.CharacterGroup == TurnSet.ENEMY)
            {
                if (BattleSlot.EnemyData.id >= 70 && BattleSlot.EnemyData.id <= 73)
                {
                    ForceRandomAction = true;
                    StatusEffectKind addEffect = StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE;
                    if (!BattleSlot.CheckHasStatus(addEffect))
                    {
                        BattleSlot.AddNewStatus(addEffect,
                            BattleSystem.Instance.battleModal.CreateStatus(addEffect));
                    }
                }
            }
            // NoSkill is set again only if a curse is still active.
            NoSkill = false;

            //行動可能な状態なら発動するスキル情報をログにする
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (currentSkillStates[i].EffectTime > 0)
                {
                    switch (currentSkillStates[i].statusEffectKind)
                    {
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                            if (isOnDamage == false)
                            {
                                SkipAction = true;
                                newLog.Add(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle, "sleep").Replace("${attacker}", characterName));
                            }

                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                            SkipAction = true;
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "battle_faint").Replace("${attacker}", characterName));
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "battle_confusion").Replace("${attacker}", characterName));
                            ForceRandomAction = true;
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "curse").Replace("${attacker}", characterName));
                            NoSkill = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            // Removes every expired state and clears the icon of any ailment that still has one.
            currentSkillStates.RemoveAll(item =>
            {
                if (item.EffectTime <= 0 && item.statusEffectKind != StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE &&
                    BattleSlot.CheckHasStatus(item.statusEffectKind))
                {
                    BattleSlot.removeStatus(item.statusEffectKind);
                }

                return item.EffectTime <= 0;
            });

            // Full-HP passives are appended again each turn. Nothing else here removes them, so
            // repeated turns can stack copies.
            if (learnedPassiveSkills.Count > 0)
            {
                foreach (var skill in learnedPassiveSkills)
                {
                    if (skill.m_SkillID.ToString().Contains("ISEI_UP"))
                    {
                        SkillCalculate skillData = new SkillCalculate(skill);
                        currentSkillStates.Add(skillData.PassiveSkill(this).skillState);
                    }
                }
            }

            // Damage-wake tracking resets each turn, so a sleeper must be hit again to wake.
            isOnDamage = false;
            return newLog;
        }

        /// <summary>
        /// Turn end: grants the awakening gauge earned this turn, applies poison and gauge effects,
        /// ticks durations, regenerates and removes expired states.
        /// </summary>
        public List<string> DoTurnEndCheck(BattleSystemState state_, string characterName,
            BattleCharacterSlot targetSlot)
        {
            isRevive = false;
            List<String> newLog = new List<String>();
            Debug.Log("Turn End Check");
            if(targetSlot.Property.battleKakuseiAddValue > 0 ||  
               targetSlot.Property.battleOnDodgeKakuseiAddValue > 0 ||
               targetSlot.Property.battleOnDamageKakuseiAddValue > 0)
            {
                var total = 0;
                // The capped turn total replaces the raw action counter when it is positive. Dodge
                // and damage gains are always added on top.
                var ba = targetSlot.Property.battleKakuseiAddValue;
                if(targetSlot.Property.battleTurnKakuseiAddTotalValue > 0)
                {
                    ba = targetSlot.Property.battleTurnKakuseiAddTotalValue;
                }

                ba += targetSlot.Property.battleOnDodgeKakuseiAddValue;
                ba += targetSlot.Property.battleOnDamageKakuseiAddValue;

                var w = 0;
                total = ba;
                if (BattleSlot.Data.CharacterWakuwakuEffect.BattleKakuseiRecover > 0)
                {
                    // A bonus of a percentage of the earned amount. With 20 earned and a 50%
                    // bonus, 10 more gives 30.
                    w = (int)(ba * (BattleSlot.Data.CharacterWakuwakuEffect.BattleKakuseiRecover / 100.0f));
                    total += w;
                }

                if (targetSlot.DebugKakuseiAddValue != null)
                {
                    targetSlot.DebugKakuseiAddValue.text =
                        String.Format("Kakusei:B({0})+W({1})={2}", ba, w, total);
                }
                DebugMenu.PutTMPLog(String.Format("battle_property ori Kakusei : {0}",battle_property.m_kakusei));
                DebugMenu.PutTMPLog(String.Format("battle_property add Kakusei : {0}",total));
                battle_property.AddKakusei(total);
                DebugMenu.PutTMPLog(String.Format("battle_property after Kakusei : {0}",battle_property.m_kakusei));

                // The turn counters are cleared on the target slot, which should be this
                // combatant's own slot.
                targetSlot.Property.battleKakuseiAddValue = 0;
                targetSlot.Property.battleOnDamageKakuseiAddValue = 0;
                targetSlot.Property.battleOnDodgeKakuseiAddValue = 0;
                targetSlot.Property.battleTurnKakuseiAddTotalValue = 0;
            }

            // CP regeneration per turn. Players also regain a percentage of max HP, so 10% of 300
            // is 30.
            int turHeal = battle_property.GetCpRecove(); //基礎回復 
            int wsHeal = 0; //ワクワクターン回復
            if (BattleSlot.CharacterGroup == TurnSet.PLAYER)
            {
                if (BattleSlot.Data.CharacterWakuwakuEffect.TurnRecover > 0)
                {
                    wsHeal += (int)(battle_property.GetHp() *
                                    (BattleSlot.Data.CharacterWakuwakuEffect.TurnRecover / 100.0f));
                }
            }

            var checkZetsuboDamage = false;
            for (int i = 0; i < currentSkillStates.Count; i++)
            {
                if (currentSkillStates[i].EffectTime > 0)
                {
                    switch (currentSkillStates[i].statusEffectKind)
                    {
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                            // The poison state's current-HP field holds a signed delta, normally
                            // negative, added directly.
                            int addValue = currentSkillStates[i].property_for_Calculate.GetCurrentHp();
                            battle_property.AddCurrentHp(addValue);
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "poison_damage").Replace("${target}",
                                    characterName).Replace("${damage}", Mathf.Abs(addValue).ToString()));
                            targetSlot.DoDamageAnimation();
                            targetSlot.UpdateStatus();

                            if (battle_property.GetCurrentHp() <= 0)
                            {
                                // Once poison kills, later gauge and despair messages in the same
                                // pass are suppressed.
                                checkZetsuboDamage = true;
                                if (BattleSystem.Instance.battleModal.isIkuseiMode ==
                                    false && BattleSlot.CharacterGroup == TurnSet.ENEMY)
                                {
                                    // A non-training enemy killed by poison advances the counter.
                                    VellalixManager.Instance.AddVellalixProgress(15, 1, true);
                                }
                                newLog.Add(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle, "party_death").Replace("${target}",
                                        characterName));
                            }

                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                            if (checkZetsuboDamage == false)
                            {
                                newLog.Add(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle, "kyomu_subtraction").Replace("${target}",
                                        characterName)
                                        .Replace("${damage}",
                                            Mathf.Abs(currentSkillStates[i].Kyomu_Kakusei).ToString()));
                            }

                            battle_property.AddKakusei(currentSkillStates[i].Kyomu_Kakusei);
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                            // Despair cancels the percentage HP regen for this turn. CP regen
                            // still applies.
                            wsHeal = 0;
                            if (checkZetsuboDamage == false)
                            {
                                newLog.Add(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle, "effective_zetsubo").Replace("${target}",
                                        characterName));
                            }

                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                            if (checkZetsuboDamage == false)
                            {
                                newLog.Add(
                                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                        LanguageDataGroup.Battle, "excite_addition").Replace("${target}",
                                        characterName)
                                        .Replace("${damage}", currentSkillStates[i].Excite_Kakusei.ToString()));
                            }

                            battle_property.AddKakusei(currentSkillStates[i].Excite_Kakusei);
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                            break;
                        case StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                            break;
                        default:
                            break;
                    }

                    // Every active state loses one turn here, including barrier. Barrier is never
                    // removed by the purge below.
                    currentSkillStates[i].EffectTime--;
                }
            }

            // The dead get no HP or CP regeneration.
            if (battle_property.GetCurrentHp() > 0)
            {
                battle_property.AddCurrentHp(wsHeal); //ワクワク回復
                battle_property.AddCurrentMp(turHeal); //基礎回復 
            }

            currentSkillStates.RemoveAll(item =>
            {
                if (item.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_BARIA)
                {
                    return false;
                }

                if (item.EffectTime <= 0)
                {
                    string badStateString = "";
                    if (effectKindConvert.ContainsKey(item.statusEffectKind))
                    {
                        badStateString = effectKindConvert[item.statusEffectKind];
                    }

                    if (badStateString.Length > 0)
                    {
                        if (isDead == false)
                        {
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "strong_badstatus_clear").Replace("${target}",
                                    characterName)
                                    .Replace("${badstatus}",
                                        DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                            LanguageDataGroup.BattleBadstatus, badStateString)));
                        }
                    }
                    else
                    {
                        // Expired super-defence skills log their own clear message.
                        if ((int)item.skillId >= (int)SkillId.SKILL_ID_CHOBOUGYO_LV1 &&
                            (int)item.skillId <= (int)SkillId.SKILL_ID_CHOBOUGYO_LV10 && isDead == false)
                        {
                            newLog.Add(
                                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                                    LanguageDataGroup.Battle, "chobougyo_clear").Replace("${attacker}", characterName));
                        }

                        // Only skill ids from 1 to 640 are looked up to check for the
                        // elemental-guard clear message.
                        if ((int)item.skillId != 0 && (int)item.skillId < 641)
                        {
                            DraCharacterSkill.CharacterSkillBase check =
                                DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(item.skillId);
                            if (check.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_ELEMENTAL_GUARD &&
                                isDead == false)
                            {
                                newLog.Add(
                                    DataConvertBase<CommonTextManager>.Instance
                                        .GetLanguageDataByGroupAndKey(LanguageDataGroup.Battle,
                                            "elemental_guard_clear")
                                        .Replace("${elemental_guard}", DataConvertBase<CommonTextManager>.Instance
                                            .GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName,
                                                check.m_skillName)));
                            }
                        }
                    }
                    if (BattleSlot.CheckHasStatus(item.statusEffectKind))
                    {
                        BattleSlot.removeStatus(item.statusEffectKind);
                    }

                    return true;
                }


                return false;
            });
            return newLog;
        }

        /// <summary>
        /// Sums passive states field by field. The thunder, super-defence and despair fields are
        /// not summed here, so those passives do not count.
        /// </summary>
        void PaseSkillCalculate(ref SkillState targetState, List<SkillState> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                targetState.property_for_Calculate.Add(data[i].property_for_Calculate);
                targetState.StrPower += data[i].StrPower;
                targetState.CriticalPower += data[i].CriticalPower;
                targetState.Normal_STRINT_Power += data[i].Normal_STRINT_Power;
                targetState.Skill_STRINT_Power += data[i].Skill_STRINT_Power;
                targetState.ICE_STRINT_Power += data[i].ICE_STRINT_Power;
                targetState.THUNDER_STRINT_Power += data[i].THUNDER_STRINT_Power;
                targetState.WIND_STRINT_Power += data[i].WIND_STRINT_Power;
                targetState.All_STRINT_Power += data[i].All_STRINT_Power;
                targetState.AccuracyDown += data[i].AccuracyDown;
                targetState.BadStateGardRate += data[i].BadStateGardRate;
                targetState.NormalDamageDecrease += data[i].NormalDamageDecrease;
                targetState.ICE_DamageDecrease += data[i].ICE_DamageDecrease;
                targetState.WIND_DamageDecrease += data[i].WIND_DamageDecrease;
                targetState.Excite_Kakusei += data[i].Excite_Kakusei;
                targetState.DrapRate += data[i].DrapRate;
            }
        }
    }

    /// <summary>
    /// Output of one action, with copies of the caster and target as they stand after the action.
    /// </summary>
    public class BattleSkillCalculateResult
    {
        public bool AttackResult;
        public bool isCriticalDamage;
        public bool isWeakAttackAndKizetsu;
        public bool hasHpHeal;
        public SkillCalculate CalculateResult;
        public BattleProperty HostNewProperty;
        public BattleProperty TargetNewProperty;
        public List<string> SkillResultText = new List<string> { "" };
    }

    [Serializable]
    public class SkillState
    {
        public CharacterBaseProperty property_for_Calculate = new CharacterBaseProperty();

        public DraIkuseiEnums.SkillId skillId;
        public float StrPower;
        public float CriticalPower;
        public float Normal_STRINT_Power;
        public float Skill_STRINT_Power;
        public float ICE_STRINT_Power;
        public float THUNDER_STRINT_Power;
        public float WIND_STRINT_Power;
        public float All_STRINT_Power;
        public float AccuracyDown;
        public float BadStateGardRate;
        public float NormalDamageDecrease;
        public float CHOBOUGYODamageDecrease;
        public float ICE_DamageDecrease;
        public float THUNDER_DamageDecrease;
        public float WIND_DamageDecrease;
        public BattleCharacterSlot MIGAWARI_Character;

        public int Excite_Kakusei;
        public int Kyomu_Kakusei;

        public EffectRemove effectRemove;
        public StatusEffectKind statusEffectKind;
        public int EffectTime;

        public bool IsWeakAttack;
        public bool BadStateGard;
        public bool Mahohansya;
        public bool CallHelp;
        public bool IsOnKakuseiMode;
        public int kakuseiMode;

        public float DrapRate;
        public int statusEffectValue; //状態異常テーブルの行ID
        public bool IsKagigodenAttribute;
        public int KagigodenSkillDamage;
        public string KagigodenSkillName = "";
        /// <summary>
        /// True for the negative ailments that replace rather than stack.
        /// </summary>
        public bool IsBadState //スタック出来ないバッドステータス判定
        {
            get
            {
                switch (statusEffectKind)
                {
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                    case StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Sums the damage-relevant fields of an active state. DrapRate is not summed.
        /// </summary>
        public void AddForDamageCalculate(SkillState state)
        {
            StrPower += state.StrPower;
            CriticalPower += state.CriticalPower;
            Normal_STRINT_Power += state.Normal_STRINT_Power;
            Skill_STRINT_Power += state.Skill_STRINT_Power;
            ICE_STRINT_Power += state.ICE_STRINT_Power;
            THUNDER_STRINT_Power += state.THUNDER_STRINT_Power;
            WIND_STRINT_Power += state.WIND_STRINT_Power;
            All_STRINT_Power += state.All_STRINT_Power;
            AccuracyDown += state.AccuracyDown;
            BadStateGardRate += state.BadStateGardRate;
            NormalDamageDecrease += state.NormalDamageDecrease;
            CHOBOUGYODamageDecrease += state.CHOBOUGYODamageDecrease;
            ICE_DamageDecrease += state.ICE_DamageDecrease;
            THUNDER_DamageDecrease += state.THUNDER_DamageDecrease;
            WIND_DamageDecrease += state.WIND_DamageDecrease;
            Excite_Kakusei += state.Excite_Kakusei;
            Kyomu_Kakusei += state.Kyomu_Kakusei;
        }
    }

    public partial class SkillCalculate
    {
        public bool WeakAttackKizetsu;
        public bool hasHpHeal;

        private bool isNormalAttack = false;

        public BattleProperty host_Property;
        public BattleProperty target_Property;
        public DraCharacterSkill.CharacterSkillBase SkillBase;
        public string Operation = "";
        public int NormalDamage;
        public int CriticalDamage;
        public int MagicDamage;
        public int SkillHpCost;
        public int HpRecover;
        public int MpRecover;
        public bool ElementGard;
        public SkillState skillState;

        private Dictionary<string, DraIkuseiEnums.EffectRemove> effectRemoveCache =
            new Dictionary<string, EffectRemove>();

        /// <summary>
        /// Builds the calculator for one skill. A null skill means a plain physical attack with no
        /// operation string.
        /// </summary>
        private List<string> otherMethod = new List<string>() { "" };

        public SkillCalculate(DraCharacterSkill.SkillNamePack skillInfo)
        {
            // Values are formatted with en-US so the operation string always uses '.' as the
            // decimal point, whatever the device locale.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            int i = 0;
            // Maps removal-kind names to positions, which assumes EffectRemove is numbered from 0
            // in declaration order.
            foreach (var name in Enum.GetNames(typeof(DraIkuseiEnums.EffectRemove)))
            {
                effectRemoveCache.Add(name, (DraIkuseiEnums.EffectRemove)i);
                i++;
            }

            skillState = new SkillState();
            if (skillInfo != null)
            {
                SkillBase = new DraCharacterSkill.CharacterSkillBase();
                SkillBase.Set(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId((skillInfo.m_SkillID)));
                Operation = skillInfo.Operation;
                if (Operation.Contains("<value1>"))
                {
                    Operation = Operation.Replace("<value1>", SkillBase.m_Value_1.ToString(culture));
                }

                if (Operation.Contains("<value2>"))
                {
                    Operation = Operation.Replace("<value2>", SkillBase.m_Value_2.ToString(culture));
                }
            }
            else
            {
                SkillBase = new DraCharacterSkill.CharacterSkillBase();
                SkillBase.m_Attribute = SkillAttribute.SKILL_ATTRIBUTE_PHYSIC;
            }

            skillState.skillId = SkillBase.m_SkillID;
        }

        /// <summary>
        /// Binds the caster and target and evaluates the operation. Skills outside the
        /// attack..bad-status AI range are redirected to a living substitute, unless the caster
        /// targets itself.
        /// </summary>
        public SkillCalculate ActiveSkill(BattleProperty target, BattleProperty newHost)
        {
            host_Property = newHost;
            target_Property = target;
            if ((int)SkillBase.m_AIAttribute < (int)SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK ||
                (int)SkillBase.m_AIAttribute > (int)SkillAIAttribute.SKILL_AI_ATTRIBUTE_BADSTATUS)
            {
                var check = target.GetMIGAWARI_Character();
                if (check != null)
                {
                    if (newHost != target && check.GetBP().GetCurrentHp() > 0)
                    {
                        target_Property = check;
                    }
                }
            }

            DoCalculateResult();
            return this;
        }

        public SkillCalculate PassiveSkill(BattleProperty newHost)
        {
            host_Property = newHost;
            DoCalculateResult();
            return this;
        }

        /// <summary>
        /// Evaluates the operation string. Parts are separated by '/'. A "Request" part that fails
        /// aborts the remaining parts. Only a "FULLHP" request is supported, and it needs current
        /// HP equal to max.
        /// </summary>
        public void DoCalculateResult()
        {
            //******Check
            if (Operation.Length < 1)
                return;
            Debug.Log(this.Operation);
            if (Operation.Contains('/'))
            {
                string[] operationSplits = Operation.Split('/');
                for (int i = 0; i < operationSplits.Length; i++)
                {
                    Debug.Log(operationSplits[i]);
                    if (operationSplits[i].Contains("Request"))
                    {
                        //*Demand
                        if (operationSplits[i].Split('_').Last() != "FULLHP")
                        {
                            return;
                        }
                        else
                        {
                            if (host_Property.GetBP().GetHp() != host_Property.GetBP().GetCurrentHp())
                            {
                                return;
                            }
                        }
                    }
                    else if (operationSplits[i].Contains("WeakAttack"))
                    {
                        string[] attackStringSplit = operationSplits[i].Split('=');
                        System.Globalization.CultureInfo cul = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                        // The chance follows '=' and is parsed as a 0..1 fraction with a '.'
                        // decimal point. A value of 0.3 gives a 30% chance of fainting.
                        float addPower = float.Parse(attackStringSplit[1].Replace("Return_Int","") ,cul);
                        if (UnityEngine.Random.Range(0.0f, 1.0f) < addPower)
                        {
                            //*effect
                            WeakAttackKizetsu = true;
                            skillState.statusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU;
                        }
                    }
                    else if (operationSplits[i].Contains("AttackTimes"))
                    {
                    }
                    else if (operationSplits[i].Contains("EffectTime"))
                    {
                        // A malformed number after '=' throws here.
                        skillState.EffectTime = int.Parse(operationSplits[i].Split('=').Last());
                    }
                    else
                    {
                        CheckMethod(operationSplits[i]);
                    }
                }
            }
            else if (Operation.Contains("EffectTime"))
            {
                skillState.EffectTime = int.Parse(Operation.Split('=').Last());
            }
            else
            {
                CheckMethod(Operation);
            }
        }

        /// <summary>
        /// Resolves a plain attack. Criticals come from luck, then stats are adjusted by active
        /// effects and damage is computed.
        /// </summary>
        public void NormalAttack()
        {
            //vit DEF Plus
            CharacterPropertyBase.CharacterBaseProperty currenthostStatusinfo = host_Property.GetCurrentSkillEffect_Status();
            CharacterPropertyBase.CharacterBaseProperty currenttargetStatusinfo = target_Property.GetCurrentSkillEffect_Status();

            bool isCriticalAttack = false;
            // A target with 0 luck always takes a critical.
            if (target_Property.GetBP().GetLck() == 0)
            {
                isCriticalAttack = true; //*ゾーマなどの運０の敵の即死耐性追加
            }
            else
            {
                int hostLck = host_Property.GetBP().GetLck();
                hostLck = Mathf.Max(hostLck + currenthostStatusinfo.GetLck(), 0);
                int targetLck = target_Property.GetBP().GetLck();
                targetLck = Mathf.Max(targetLck + currenttargetStatusinfo.GetLck(), 0);
                if (UnityEngine.Random.Range(0, 100) <
                    host_Property.GetBP().GetCriticalRate(hostLck, targetLck))
                {
                    isCriticalAttack = true;
                }
            }

            //育成Mode調整
            if (BattleSystem.Instance.battleModal.isIkuseiMode)
            {
                if (host_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                {
                    isCriticalAttack = false;
                }
            }

            //--base
            int hostStatusStr = host_Property.GetBP().GetStr();
            int targetStatusVit = target_Property.GetBP().GetVit();

            //育成主人公特別対応
            if (host_Property.BattleSlot.isAtIkusei && host_Property.BattleSlot.CharacterGroup == TurnSet.PLAYER)
            {
                hostStatusStr = host_Property.ikuseiATK;
                Debug.Log("育成　キャラ攻撃力=>" + hostStatusStr);
            }

            if (target_Property.BattleSlot.isAtIkusei && target_Property.BattleSlot.CharacterGroup == TurnSet.PLAYER)
            {
                targetStatusVit = target_Property.ikuseiDef;
                Debug.Log("育成　キャラ防御力=>" + targetStatusVit);
            }

            //イベント専用処理
            if (!target_Property.BattleSlot.isAtIkusei)
            {
                hostStatusStr = Mathf.Max(hostStatusStr + currenthostStatusinfo.GetStr(), 0);
                targetStatusVit = Mathf.Max(targetStatusVit + currenttargetStatusinfo.GetVit(), 0);
            }

            int damage = DamageCalculate(host_Property, target_Property,
                hostStatusStr, 1.0f, targetStatusVit, isCriticalAttack, ActionType.ATTACK);
            // A critical result is stored as critical damage. Later this forces the hit to land.
            isNormalAttack = true;
            if (isCriticalAttack)
            {
                CriticalDamage = damage;
            }
            else
            {
                NormalDamage = damage;
            }
        }

        public bool haveDamage
        {
            get { return NormalDamage > 0 || CriticalDamage > 0 || MagicDamage > 0; }
        }

        /// <summary>
        /// Applies the computed result. It rolls for hit or ailment success, applies HP changes and
        /// new states, and returns copies of both sides.
        /// </summary>
        public BattleSkillCalculateResult GetAttackResult()
        {
            BattleSkillCalculateResult result = new BattleSkillCalculateResult();
            bool isHaveMahoHansya = CheckIsOnMahohansya(target_Property);
            // With reflection active, the caster's own guard decides the reflected ailment.
            bool hasGard = CheckIsOnBadStateGard(target_Property);
            if (isHaveMahoHansya)
            {
                hasGard = CheckIsOnBadStateGard(host_Property);
            }

            result.hasHpHeal = hasHpHeal;
            switch (SkillBase.m_Attribute)
            {
                case SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS:
                    // Awakening modes 0/1/2 multiply the ailment success rate by 1, 1.4 or 2.
                    float[] kakuseiModePower = new float[] { 1, 1.4f, 2 };
                    //****状態異常専用
                    //攻撃側の知能IN
                    int hostint = host_Property.GetBP().GetInt();
                    // The caster's INT adjustment is read from the caster's own active effects.
                    CharacterBaseProperty hostStatusinfo = host_Property.GetCurrentSkillEffect_Status();
                    hostint = Mathf.Max(hostint + hostStatusinfo.GetInt(), 0);

                    //****威勢効果は対象に含まない

                    //防御側の体力OUT
                    int targetend = target_Property.GetBP().GetEnd();
                    CharacterBaseProperty targetStatusinfo = target_Property.GetCurrentSkillEffect_Status();
                    targetend = Mathf.Max(targetend + targetStatusinfo.GetEnd(), 0);

                    if (isHaveMahoHansya)
                    {
                        targetend = Mathf.Max(host_Property.GetBP().GetEnd() + hostStatusinfo.GetEnd(), 0);
                    }

                    //----成功判定----
                    int successrate = host_Property.GetBP().GetBadStateSkillSuccessRate(hostint, targetend);

                    //****成功判定に状態異常ガードの効果を反映
                    successrate =
                        (int)(successrate * (1 - target_Property.passiveSkillCalculate.BadStateGardRate) *
                              kakuseiModePower[CheckIsOnKakuseiMode(host_Property)]);

                    float elementResistance = 1.0f;

                    //* 特性効果・状態異常状態に合わせた特性値を参照*//
                    EnemyTable.EnemyList targetInfo = null;
                    //****追加。敵の状態異常耐性を確認
                    if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                    {
                        targetInfo = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByAnyID(target_Property.BattleSlot.EnemyData.id);
                        float badstate_resistance = 1.0f;
                        if (this.SkillBase.m_BehaviorType ==
                            SkillBehaviorType.SKILL_BEHAVIOR_INSTANT_KILL)
                        {
                            badstate_resistance = CharacterPropertyBase.GetEnemyBadState_Resistance(targetInfo,
                                StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI);
                        }
                        else
                        {
                            badstate_resistance = CharacterPropertyBase.GetEnemyBadState_Resistance(targetInfo,
                                skillState.statusEffectKind);
                        }

                        //完全耐性の場合は回避
                        if (badstate_resistance == 0)
                        {
                            // This result is overwritten by the roll below. A resistance of 0
                            // still fails, because the success threshold becomes 0.
                            result.AttackResult = false;
                        }

                        elementResistance = badstate_resistance;
                    }

                    // Against Random.Range(0,100) with a rate of 42 and resistance 1.5, the
                    // ailment lands 63% of the time.
                    result.AttackResult = UnityEngine.Random.Range(0, 100) < successrate * elementResistance;

                    //状態異常ガード有り
                    if (hasGard)
                    {
                        result.AttackResult = false;
                    }

                    if (result.AttackResult)
                    {
                        if (isHaveMahoHansya == false)
                        {
                            result.isWeakAttackAndKizetsu = WeakAttackKizetsu;
                            // Sleeping from a new ailment must not count as already damaged, or
                            // the target wakes at once.
                            if (skillState.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP)
                                target_Property.isOnDamage = false;
                            target_Property.AddNewSkillState(skillState);
                        }
                        else
                        {
                            if (skillState.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP)
                                host_Property.isOnDamage = false;

                            host_Property.AddNewSkillState(skillState);
                        }
                    }

                    break;

                case SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE:
                    result.AttackResult = true;
                    target_Property.AddNewSkillState(skillState);
                    break;

                default:
                    //通常物理系
                    int totalDamage = NormalDamage + MagicDamage + CriticalDamage;
                    if (target_Property.BattleSlot.CharacterGroup == TurnSet.PLAYER)
                    {
                        if (skillState.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU)
                        {
                            //とりあえず対象が味方なら取り除く
                            skillState.statusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
                        }
                    }

                    if (totalDamage > 0)
                    {
                        int successSkillRate =
                            host_Property.GetBP().GetCalculateAccuracyRate(target_Property.GetBP().GetAgi());
                        if (host_Property.currentSkillStates.Where(
                                item => item.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND).Count()>0)
                        {
                            successSkillRate = host_Property.GetBP().GetOnBlindStateAccuracyRate(target_Property.GetBP().GetAgi());
                        }


                        int actionSuccessPer = UnityEngine.Random.Range(0, 100);
                        Debug.Log("AttackSuccessRate => " + successSkillRate + " || Get Rate => " + actionSuccessPer);
                        result.AttackResult = actionSuccessPer < successSkillRate;
                        // Criticals, the listed behaviour, any magic damage and normal attacks in
                        // training mode always hit.
                        if (CriticalDamage > 0)
                        {
                            result.isCriticalDamage = true;
                            result.AttackResult = true;
                        }

                        if (SkillBase.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_SIPPUKEN)
                        {
                            result.AttackResult = true;
                        }

                        if (MagicDamage > 0)
                        {
                            result.AttackResult = true;
                        }

                        if (isNormalAttack && BattleSystem.Instance.battleModal.isIkuseiMode)
                        {
                            result.AttackResult = true;
                        }

                        if (result.AttackResult)
                        {
                            Debug.Log("Damage !!! => " + (NormalDamage + MagicDamage + CriticalDamage));
                            // Reflected magic damages the caster. An elemental guard stops the
                            // damage but still adds the state.
                            if (isHaveMahoHansya && MagicDamage > 0)
                            {
                                Debug.Log("CurrentHp:" + host_Property.GetBP().GetCurrentHp());
                                if (!ElementGard)
                                {
                                    host_Property.GetBP().AddCurrentHp(-MagicDamage);
                                    host_Property.GotDamageValue = MagicDamage;
                                }

                                if (host_Property.BattleSlot.CharacterGroup == TurnSet.PLAYER &&
                                    skillState.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU)
                                {
                                    //スキル使用者が味方なら取り除く
                                    skillState.statusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
                                    skillState.EffectTime = 0;
                                }
                                Debug.Log("After CurrentHp:" + host_Property.GetBP().GetCurrentHp());
                                host_Property.AddNewSkillState(skillState);
                            }
                            else
                            {
                                if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                                {
                                    //敵のみ　ウィークアタック成功
                                    result.isWeakAttackAndKizetsu = WeakAttackKizetsu;

                                    //敵のみ　属性耐性効果確認
                                    if (skillState.statusEffectKind == StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU)
                                    {
                                        //****追加。敵の属性耐性を確認
                                        targetInfo =
                                            DataConvertBase<EnemyDataManager>.Instance.GetEnemyByAnyID(target_Property
                                                .BattleSlot
                                                .EnemyData.id);
                                        // Faint on an enemy only sticks when the enemy is weak to
                                        // the attribute, shown by a resistance of exactly 2.
                                        if (GetEnemyAttribute_Resistance(targetInfo,SkillBase.m_Attribute) != 2)
                                        {
                                            result.isWeakAttackAndKizetsu = false;
                                            skillState.statusEffectKind =
                                                StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
                                            skillState.EffectTime = 0;
                                        }
                                    }
                                }

                                int dagamge = NormalDamage + MagicDamage + CriticalDamage;

                                //ELMG効果発動時は
                                if (ElementGard)
                                {
                                    // A full elemental guard cancels the damage, but the skill
                                    // state is still added.
                                    dagamge = 0;
                                }

                                {
                                    Debug.Log("CurrentHp:" + target_Property.GetBP().GetCurrentHp());
                                    target_Property.GetBP().AddCurrentHp(-dagamge);
                                    target_Property.GotDamageValue = dagamge;
                                    Debug.Log("After CurrentHp:" + target_Property.GetBP().GetCurrentHp());
                                    if (dagamge > 0)
                                    {
                                        // Marked only on real damage, so a sleeper hit for 0 stays
                                        // asleep.
                                        target_Property.isOnDamage = true;
                                    }

                                    target_Property.AddNewSkillState(skillState);
                                }
                            }
                        }
                        else
                        {
                            //効果追加：攻撃が外れても付与する
                            target_Property.AddNewSkillState(skillState);
                        }
                    }
                    else
                    {
                        // Zero-damage instant-kill skills set damage to the target's current HP.
                        // Enemies with SOKUSHI resistance 0, or a skill whose state kind is not
                        // SOKUSHI, evade.
                        if (SkillBase.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_INSTANT_KILL)
                        {
                            //*完全耐性なら回避
                            if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                            {
                                targetInfo =
                                    DataConvertBase<EnemyDataManager>.Instance.GetEnemyByAnyID(target_Property.BattleSlot
                                        .EnemyData.id);
                                if (CharacterPropertyBase.GetEnemyBadState_Resistance(targetInfo,
                                        StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI) == 0 ||
                                    skillState.statusEffectKind != StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI
                                   )
                                {
                                    result.AttackResult = false;
                                    break;
                                }
                            }

                            result.AttackResult = true;
                            NormalDamage = target_Property.GetBP().GetCurrentHp();
                            target_Property.GetBP().AddCurrentHp(-NormalDamage);
                            target_Property.GotDamageValue = NormalDamage;
                        }
                    }

                    break;
            }


            result.CalculateResult = this;
            // The copies keep the damage taken this action, then the live objects reset to 0.
            result.HostNewProperty = new BattleProperty(host_Property, false);
            host_Property.GotDamageValue = 0;

            result.TargetNewProperty = new BattleProperty(target_Property, false);
            target_Property.GotDamageValue = 0;
            return result;
        }

        public void ShowOperationMethod()
        {
            Debug.Log(Operation);
        }

        /// <summary>
        /// Returns the attack multiplier for the attribute, or the damage reduction when isGetPower
        /// is false. Elemental attacks add element, all-attribute and normal power. Unknown
        /// attributes give 0.
        /// </summary>
        float CheckSkillType(DraIkuseiEnums.SkillAttribute skillType,
            CharacterPropertyBase.SkillState currentState, bool isGetPower = true)
        {
            if (isGetPower)
            {
                Debug.Log("ICE Power :" + currentState.ICE_STRINT_Power + currentState.All_STRINT_Power);
                Debug.Log("THUNDER Power :" + currentState.THUNDER_STRINT_Power + currentState.All_STRINT_Power);
                Debug.Log("WIND Power :" + currentState.WIND_STRINT_Power + currentState.All_STRINT_Power);
                Debug.Log("Normal Power :" + currentState.Normal_STRINT_Power);
            }
            else
            {
                Debug.Log("ICE DamageDecrease :" + currentState.ICE_DamageDecrease);
                Debug.Log("THUNDER DamageDecrease :" + currentState.THUNDER_DamageDecrease);
                Debug.Log("WIND DamageDecrease :" + currentState.WIND_DamageDecrease);
                Debug.Log("Normal DamageDecrease :" + currentState.NormalDamageDecrease);
                Debug.Log("CHOBOUGYO DamageDecrease :" + currentState.CHOBOUGYODamageDecrease);
            }

            switch (skillType)
            {
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_ICE:
                    if (isGetPower)
                        return currentState.ICE_STRINT_Power + currentState.All_STRINT_Power +
                               currentState.Normal_STRINT_Power;
                    return currentState.ICE_DamageDecrease;
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_THUNDER:
                    if (isGetPower)
                        return currentState.THUNDER_STRINT_Power + currentState.All_STRINT_Power +
                               currentState.Normal_STRINT_Power;
                    return currentState.THUNDER_DamageDecrease;
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_WIND:
                    if (isGetPower)
                        return currentState.WIND_STRINT_Power + currentState.All_STRINT_Power +
                               currentState.Normal_STRINT_Power;
                    return currentState.WIND_DamageDecrease;
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_PHYSIC:
                    if (isGetPower)
                        return currentState.Normal_STRINT_Power;
                    return currentState.NormalDamageDecrease;
            }

            return 0;
        }

        /// <summary>
        /// Computes one hit. Critical hits ignore defence and element defence. Normal hits subtract
        /// half of the defence and apply every multiplier. The result is clamped to 1..the cap.
        /// </summary>
        int DamageCalculate(BattleProperty attacker, BattleProperty target, int attacker_atk,
            float skillPower, int target_def, bool isCriticalDamage, ActionType actionType = ActionType.SKILL)
        {
            int result = 0;
            {
                //--Kakusei
                float[] kakuseiModePower = new float[] { 1, 1.4f, 2 }; //効果なし＞威勢ゲージ＞神威ゲージ
                // Awakening gives no defensive bonus in any mode.
                float[] kakuseiModeDefPower = new float[] { 1, 1f, 1 }; //効果なし＞威勢ゲージ＞神威ゲージ
                float attacker_Kakusei_atk_Power =
                    kakuseiModePower[CheckIsOnKakuseiMode(attacker)];
                float target_Kakusei_def_Power = kakuseiModeDefPower[CheckIsOnKakuseiMode(target)];

                // Passive multipliers come from host_Property, not from the attacker parameter.
                // Both are the same object in every caller shown.
                float normalAttackPower = host_Property.passiveSkillCalculate.StrPower;
                float skillAttackPower = host_Property.passiveSkillCalculate.Skill_STRINT_Power;
                float criticalAttackPower =
                    host_Property.passiveSkillCalculate.CriticalPower;

                float attaterPower = CheckSkillType(SkillBase.m_Attribute, host_Property.passiveSkillCalculate);

                float TokushaWiseiAup = 1.0f; //威勢補正用
                // At full HP a full-HP bonus above 1 is added to the attack multipliers and taken
                // out of the attribute multiplier. It is also a separate factor on criticals.
                if (host_Property.GetBP().GetCurrentHp() == host_Property.GetBP().GetHp())
                {
                    TokushaWiseiAup = Mathf.Max(host_Property.fullHpOnlyPassiveSkillCalculate.Normal_STRINT_Power,0);
                    if (TokushaWiseiAup > 1)
                    {
                        normalAttackPower += TokushaWiseiAup;
                        skillAttackPower += TokushaWiseiAup;
                        attaterPower -= TokushaWiseiAup;
                    }

                    // 0 means no bonus, so the factor becomes neutral. A value between 0 and 1 is
                    // left as it is and lowers critical damage.
                    if (TokushaWiseiAup == 0)
                    {
                        TokushaWiseiAup = 1.0f;
                    }
                }

                //強醒効果
                CharacterPropertyBase.SkillState hostSkillStates = attacker.GetCurrentSkillEffect_ForDamageCalculate();

                //********selfEffect
                float hostSkillPower = CheckSkillType(SkillBase.m_Attribute, hostSkillStates);
                float hostSkillStrPower = hostSkillStates.StrPower;
                float jinkiAttackPower = 1.0f;
                float wakuwakuPower = 1.0f;
                attaterPower += hostSkillPower;
                attaterPower += hostSkillStrPower;

                //********targetEffect
                CharacterPropertyBase.SkillState targetSkillStates = target.GetCurrentSkillEffect_ForDamageCalculate();
                float ChoBougyoPower = targetSkillStates.CHOBOUGYODamageDecrease;
                float targetSkillPower = CheckSkillType(SkillBase.m_Attribute, targetSkillStates, false);

                // Summed reductions of 1 or more reduce damage to 0 before the final floor of 1.
                float target_elements_Def = Mathf.Max(1.0f - (targetSkillPower + ChoBougyoPower), 0);
                Debug.Log(String.Format("Enemy Element Def:{0}", targetSkillPower));
                //チョボウギョスキル持ち。敵属性の値
                if (targetSkillPower == 1.0f)
                    ElementGard = true;
                
                //--Skill Element
                float target_elements_Resistance = 1.0f;

                //追加。特性値を参照。

                float target_damge_decrease = 1.0f;
                float jinki_damge_decrease = 1.0f;

                // Mirrors the normal-hit formula for the debug damage range. It reads the
                // multiplier variables at call time, after they have been adjusted.
                float caculateDamage(float orgDamage)
                {
                //--Skill Element
                switch (actionType)
                {
                    case ActionType.ATTACK:
                        orgDamage =
                            Mathf.FloorToInt(orgDamage * normalAttackPower);
                        break;
                    case ActionType.SKILL:
                        orgDamage =
                            Mathf.FloorToInt(orgDamage * skillAttackPower);
                        break;
                }

                orgDamage = Mathf.Max(orgDamage - target_def / 2, 1);
                orgDamage = (int)(orgDamage
                                  * wakuwakuPower
                                  * attaterPower //*猛者名声
                                  * skillPower //*必殺威力
                                  * attacker_Kakusei_atk_Power //*覚醒補正
                                  * jinkiAttackPower //*神器補正
                                  * target_Kakusei_def_Power //*覚醒防御。敵防御時使用
                                  * target_elements_Def //*地属性無効補正(対象スキル状態に記載がない場合は1.0)
                                  * target_elements_Resistance //* 属性抵抗
                                  * target_damge_decrease //*【ワクワク】敵ダメージダウン
                                  * jinki_damge_decrease //*神器ダメージダウン
                                  );
                return orgDamage;
                }

                    int maxDamgeValue = 99999;
                    // Using the variety effect caps this hit at 1 and uses up its flag.
                    if (target.CheckVarietySkillActive())
                    {
                        maxDamgeValue = 1; //食べ物補正
                    }

                    EnemyTable.EnemyList targetInfo;
                    if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                    {
                        // Ids of 1000 and up come from the training enemy table.
                        if(target_Property.BattleSlot.EnemyData.id >= 1000)
                        {
                            targetInfo = DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(target_Property.BattleSlot.EnemyData.id);
                        }
                        else
                        {
                            targetInfo = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(target_Property.BattleSlot.EnemyData.id);
                        }
                        target_elements_Resistance =
                            CharacterPropertyBase.GetEnemyAttribute_Resistance(targetInfo, SkillBase.m_Attribute);
                        // A resistance of exactly 2 marks a weak-point hit.
                        if (target_elements_Resistance == 2.0f)
                            skillState.IsWeakAttack = true;


                        //【神器】
                        if (host_Property.BattleSlot.CharacterGroup == TurnSet.PLAYER)
                        {
                            if (host_Property.BattleSlot.Data.EquipmentInfo.Jinki.Count > 0)
                            {
                                foreach (IkuseiEquipmentList.SimpleEquipment kai in host_Property.BattleSlot.Data
                                             .EquipmentInfo.Jinki)
                                {
                                    switch (kai.languageKey)
                                    {
                                        case "jingi000":
                                            if(target_Property.BattleSlot.EnemyData.id == 1004)
                                            {
                                                jinkiAttackPower = 2.0f;
                                            }
                                            break;
                                        case "jingi001":
                                            if(target_Property.BattleSlot.EnemyData.id == 1019)
                                            {
                                                jinkiAttackPower = 2.0f;
                                            }
                                            break;
                                        case "jingi002":
                                            if(target_Property.BattleSlot.EnemyData.id == 1009)
                                            {
                                                jinkiAttackPower = 2.0f;
                                            }
                                            break;
                                        case "jingi003":
                                            if(target_Property.BattleSlot.EnemyData.id == 1014)
                                            {
                                                jinkiAttackPower = 2.0f;
                                            }
                                            break;
                                        case "jingi004": //アロムアク打倒補正
                                            if (target_Property.BattleSlot.EnemyData.id == 1024)
                                            {
                                                jinkiAttackPower = 2.0f;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    if (target.BattleSlot.CharacterGroup == TurnSet.PLAYER)
                    {
                        //****ワクワクダメージ軽減
                        if (target.BattleSlot.Data.CharacterWakuwakuEffect.BattleDamageDecrease > 0)
                        {
                            // A percentage reduction floored at 0. 30 gives ×0.7.
                            target_damge_decrease =
                                Mathf.Max(
                                    1.0f - target.BattleSlot.Data.CharacterWakuwakuEffect.BattleDamageDecrease / 100.0f,
                                    0);
                        }

                        //****自身神器ダメージ軽減
                        if (target.BattleSlot.Data.EquipmentInfo.Jinki.Count > 0)
                        {
                            foreach (IkuseiEquipmentList.SimpleEquipment kai in target.BattleSlot.Data.EquipmentInfo
                                         .Jinki)
                            {
                                switch (kai.languageKey)
                                {
                                    case "jingi000": //ゾーマ打倒補正
                                        if(host_Property.BattleSlot.EnemyData.id == 1004)
                                        {
                                            jinki_damge_decrease = 0.2f;
                                        }
                                        break;
                                    case "jingi001": //ガイアー打倒補正
                                        if(host_Property.BattleSlot.EnemyData.id == 1019)
                                        {
                                            jinki_damge_decrease = 0.2f;
                                        }
                                        break;
                                    case "jingi002": //キングヒドラ打倒補正
                                        if(host_Property.BattleSlot.EnemyData.id == 1009)
                                        {
                                            jinki_damge_decrease = 0.2f;
                                        }
                                        break;
                                    case "jingi003": //ザルダブルス打倒補正
                                        if(host_Property.BattleSlot.EnemyData.id == 1014)
                                        {
                                            jinki_damge_decrease = 0.2f;
                                        }
                                        break;
                                    case "jingi004": //アロムアク打倒補正
                                        if(host_Property.BattleSlot.EnemyData.id == 1024)
                                        {
                                            jinki_damge_decrease = 0.2f;
                                        }
                                        break;
                                }
                            }
                        }
                    }

                    if (host_Property.BattleSlot.CharacterGroup == TurnSet.PLAYER)
                    {
                        // The player's cap replaces every other cap, including the variety cap of
                        // 1. A cap of 0 makes every hit deal 0.
                        maxDamgeValue = host_Property.BattleSlot.Data.CharacterWakuwakuEffect.BattleMaxDamage;

                        if (host_Property.BattleSlot.Data.CharacterWakuwakuEffect.BattleAtkPower > 0)
                        {
                            // Attack percentage bonus. 25 gives ×1.25.
                            wakuwakuPower +=
                                host_Property.BattleSlot.Data.CharacterWakuwakuEffect.BattleAtkPower / 100.0f;
                        }
                    }


                    // Zero sums mean no passive, so they become neutral ×1. Negative sums are
                    // kept.
                    if (normalAttackPower == 0.0f)
                    {
                        normalAttackPower = 1.0f;
                    }

                    if (skillAttackPower == 0.0f)
                    {
                        skillAttackPower = 1.0f;
                    }

                    if (criticalAttackPower == 0.0f)
                    {
                        criticalAttackPower = 1.0f;
                    }

                    // A non-positive attribute multiplier, possibly after the full-HP adjustment,
                    // falls back to 1.
                    if (attaterPower <= 0)
                    {
                        attaterPower = 1.0f;
                    }

                    if (target_Kakusei_def_Power == 0)
                    {
                        target_Kakusei_def_Power = 1.0f;
                    }



                    //***
                    //***doCaculate
                    //***
                    Debug.Log("normalAttackPower:" + normalAttackPower);
                    Debug.Log("criticalAttackPower:" + criticalAttackPower);
                    Debug.Log("attaterPower:" + attaterPower);
                    Debug.Log("target_Kakusei_def_Power:" + target_Kakusei_def_Power);
                    Debug.Log("target_elements_Def:" + target_elements_Def);
                    Debug.Log("target_has_CHOBOUGYO:" + ChoBougyoPower);
                    Debug.Log("target_elements_Resistance:" + target_elements_Resistance);
                    //--計算式-----
                    string skillNameText = SkillBase.m_SkillID != SkillId.SKILL_ID_NONE ? SkillBase.m_SkillID.ToString() : "通常攻撃";
                    if (GameSetting.DebugMenuEnabled && MonoSingleton<DebugMenu>.Instance)
                    {
                            DebugMenu.PutTMPLog(
                                $"攻撃者({host_Property.BattleSlot.Name.text}) ATK:{attacker_atk} ,ターゲット({target.BattleSlot.Name.text}) DEF:{target_def}" +
                                "\n攻撃タイプ:" + skillNameText + "\n攻撃者 攻撃バフ\n" +
                                $"通常攻撃倍率:{normalAttackPower},会心攻撃倍率:{criticalAttackPower},威勢攻撃アップ:{TokushaWiseiAup}" +
                                "\n" +
                                $"(A)攻撃属性倍率[A+B+C]:{attaterPower},(B)アクティブスキルのステータス上昇攻撃倍率:{hostSkillPower},ワクワク効果(C){wakuwakuPower}" +
                                "\n" +
                                $"覚醒効果倍率:{attacker_Kakusei_atk_Power},神器効果倍率(育成専用):{jinkiAttackPower}" +
                                "\n===============\nターゲット 防御バフ\n" +
                                $"属性抵抗:{target_elements_Def},敵の弱属性倍率:{target_elements_Resistance},超防御力スキル効果倍率:{ChoBougyoPower}," +
                                "\n" +
                                $"全種類防御倍率（ワクワク）:{target_damge_decrease},神器ダメージダウン倍率(育成専用):{jinki_damge_decrease},覚醒防御倍率(キャラ専用):{target_Kakusei_def_Power}"
                                );
                    }

                    if (isCriticalDamage)
                    {
                        // Critical damage is STR × spread × 1.8, multiplied by the critical power
                        // and the skill power. STR 100 at roll 1.0 with ×1 gives 180. Target
                        // defence and element defence are not used.
                        result = (int)(attacker.GetBP().GetCalculateCriticalDamage(attacker_atk)
                                       * criticalAttackPower
                                       * skillPower);
                        Debug.Log(String.Format("[Critical] attacker_atk{0} criticalAttackPower{1} Damage{2} attackerFullHpPowerUp{3}",attacker_atk,criticalAttackPower,result,TokushaWiseiAup));
                        Debug.Log(String.Format("[Critical] Atk{0} Def{1} Damage{2}",attacker_atk*criticalAttackPower,target_def,result));
                        Debug.Log(String.Format("CriticalDamage{0}",result));
                        result = (int)(result
                                       * attacker_Kakusei_atk_Power
                                       * wakuwakuPower
                                       * jinkiAttackPower
                                       * target_elements_Resistance
                                       * target_damge_decrease
                                       * jinki_damge_decrease
                                       * TokushaWiseiAup
                        );
                        Debug.Log(string.Format("Final Damage{0}  [Kakusei Power]",result));
                        // Super defence still applies to criticals as a separate reduction.
                        if (ChoBougyoPower > 0)
                        {
                            //通常倍率
                            result = (int)(result * Mathf.Max(1.0f - ChoBougyoPower, 0));
                        }
                    }
                    else
                    {
                        // The spread roll is taken without defence, then multiplied, and only then
                        // half the defence is subtracted. ATK 100 at roll 1.0 with ×1.2 gives 120,
                        // and DEF 40 leaves 100.
                        result = (int)attacker.GetBP().GetCalculateAtk(attacker_atk,0);
                        //--Skill Element
                        switch (actionType)
                        {
                            case ActionType.ATTACK:
                                result =
                                    Mathf.FloorToInt(result * normalAttackPower);
                                break;
                            case ActionType.SKILL:
                                result =
                                    Mathf.FloorToInt(result * skillAttackPower);
                                break;
                        }

                        result = Mathf.Max(result - target_def / 2, 1);
                        Debug.Log(String.Format("[Normal] Atk{0} Def{1} Result{2} Damage{3}",attacker_atk * attaterPower * normalAttackPower, target_def,attacker.GetBP().GetCalculateAtk(attacker_atk,target_def)*skillPower,result));
                        // Every factor is multiplied in float and truncated once. 100 × 1.25 × 2.0
                        // (weak) × 0.7 gives 175.
                        result = (int)(result
                                       * wakuwakuPower
                                       * attaterPower //猛者名声
                                       * skillPower //*必殺威力
                                       * attacker_Kakusei_atk_Power //*覚醒補正
                                       * jinkiAttackPower //*神器補正
                                       * target_Kakusei_def_Power //*覚醒防御。敵防御時使用
                                       * target_elements_Def //*地属性無効補正(対象スキル状態に記載がない場合は1.0)
                                       * target_elements_Resistance
                                       * target_damge_decrease
                                       * jinki_damge_decrease
                        );
                        Debug.Log(string.Format("Final Damage{0} [Kakusei Power][Kakusei Enemy Def, DecreasePower, elements_Resistance]",result));
                        if (MonoSingleton<DebugMenu>.Instance)
                        {
                            var str = $"===== ダメージ範囲:{caculateDamage(attacker_atk * 0.9f)} - {caculateDamage(attacker_atk * 1.1f)} =====";
                            DebugMenu.PutTMPLog(str);
                            Debug.Log(str);
                        }
                    }

                    // The lower bound 1 comes first, so a cap of 0 still yields 0.
                    return Mathf.Min(Mathf.Max(result, 1), maxDamgeValue);
            }
        }

        /// <summary>
        /// Returns the awakening mode (0, 1 or 2) of the first active awakening state. This value
        /// indexes the power arrays and must stay within them.
        /// </summary>
        int CheckIsOnKakuseiMode(BattleProperty property)
        {
            foreach (SkillState data in property.currentSkillStates)
            {
                if (data.IsOnKakuseiMode)
                    //*effect
                    if (data.EffectTime > 0)
                        return data.kakuseiMode;
            }

            return 0;
        }

        /// <summary>
        /// True while any reflection state has turns left.
        /// </summary>
        bool CheckIsOnMahohansya(BattleProperty property)
        {
            foreach (SkillState data in property.currentSkillStates)
            {
                if (data.Mahohansya)
                    //*effect
                    if (data.EffectTime > 0)
                        return true;
            }

            return false;
        }

        /// <summary>
        /// True while any ailment-guard state has turns left.
        /// </summary>
        bool CheckIsOnBadStateGard(BattleProperty property)
        {
            foreach (SkillState data in property.currentSkillStates)
            {
                if (data.BadStateGard)
                {
                    if (data.EffectTime > 0)
                        return true;
                }
            }

            return false;
        }
    }
}
