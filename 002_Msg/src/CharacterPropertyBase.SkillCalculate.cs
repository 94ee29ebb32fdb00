/*
 * Turns a skill's operation strings into effects on one calculation. CheckMethod sends each part
 * to a status effect, an effect removal or SetValue. A status effect loads its row for the skill's
 * level and runs that row's own parts back through SetValue. SetValue writes damage, recovery and
 * cost amounts, stat deltas on the state, or a SkillState field found by name through reflection.
 * It acts on target_Property, or on host_Property when there is no target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static DraIkuseiEnums;

public partial class CharacterPropertyBase
{
    public partial class SkillCalculate
    {
        public bool EnableTargetSkill = true;

        public int DisplayDamage
        {
            get { return NormalDamage + MagicDamage + CriticalDamage; }
        }

        /// <summary>
        /// The icon name ("" for none) and status effect row id of the state this calculation gives.
        /// </summary>
        public List<string> SkillStateStatusEffectImageFilenameList
        {
            // Built again on every read and always one item long, the same length as
            // SkillStateStatusEffectValueList.
            get { return new List<string> { BattleSystem.Instance.battleModal.statusSpriteCatche.TryGetValue(skillState.statusEffectKind, out var icon) ? icon.name : "" }; }
        }

        public List<int> SkillStateStatusEffectValueList
        {
            get { return new List<int> { skillState.statusEffectValue }; }
        }

        /// <summary>
        /// One operation part: "[value]Return_Int=Set_[name]". The value is a number, empty (1), or
        /// "Normal[xN]" (a plain attack's damage times N). The name is a status effect kind
        /// ("Return_Int=Set_POISON", whose strength comes from the status effect row of the skill's
        /// level), an EffectRemove kind, NormalDamage, MagicDamage, HpRecover, MpRecover (percent of
        /// the target's maximum), HpCost (percent of the caster's maximum), "[Stat]_Up"/"[Stat]_Down"
        /// (the target's stat times value-1 as a state delta; Def is Vit, Agl is Agi, All is every
        /// stat) or a SkillState field written with or without underscores (Str_Power, Mahohansya, MIGAWARI_Character
        /// for the caster...).
        /// </summary>
        void CheckMethod(string method)
        {
            // Parts without Return_Int are only stored in otherMethod here.
            if (!method.Contains("Return_Int"))
            {
                otherMethod.Add(method);
                return;
            }

            // '2Return_Int=Set_Str_Up' gives the expression '2' and the name 'Str_Up'. If there
            // are more '=' signs, the middle pieces are dropped.
            string expression = method.Split('=').First().Replace("Return_Int", "");
            string name = method.Split('=').Last().Replace("Set_", "");

            // Checked on the whole part before anything else, so a part that names a status effect
            // never reaches removal or SetValue.
            StatusEffectKind kind = FindStatusEffectKind(method);
            if (kind != StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE)
            {
                skillState.statusEffectKind = kind;
                CheckStatusEffectMethod(kind);
                return;
            }

            EffectRemove remove;
            // A removal matches by its full enum name or by a short form, so 'bad' is tried as
            // EFFECT_REMOVE_BAD.
            if (effectRemoveCache.TryGetValue(name, out remove) ||
                effectRemoveCache.TryGetValue("EFFECT_REMOVE_" + name.ToUpper(), out remove))
            {
                skillState.effectRemove = remove;
                // Removal happens at once. ALL passes both checks below, so both removals run.
                BattleProperty removeTarget = target_Property ?? host_Property;
                if (remove == EffectRemove.EFFECT_REMOVE_BAD || remove == EffectRemove.EFFECT_REMOVE_ALL)
                    removeTarget.RemoveAllBadState();
                if (remove == EffectRemove.EFFECT_REMOVE_GOOD || remove == EffectRemove.EFFECT_REMOVE_ALL)
                    removeTarget.RemoveGood();
                return;
            }

            SetValue(name, expression);
        }

        void CheckStatusEffectMethod(StatusEffectKind kind)
        {
            var rows = DataConvertBase<SkillDataManager>.Instance.GetStatusEffectByType(kind);
            // Falls back to the kind's first row when no row has the skill's level. The row id is
            // stored even when that row has no operation.
            var row = rows.FirstOrDefault(item => item.m_Level == SkillBase.m_Level) ?? rows.FirstOrDefault();
            if (row != null)
                skillState.statusEffectValue = row.m_ID;
            if (row == null || string.IsNullOrEmpty(row.Operation))
                return;

            // en-US keeps the dot as the decimal point, so the values written into the text parse
            // back in SetValue on any device locale.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            string operation = row.Operation.Replace("<value1>", row.m_Value_1.ToString(culture))
                .Replace("<value2>", row.m_Value_2.ToString(culture));
            foreach (string part in operation.Split('/'))
            {
                if (part.Contains("EffectTime"))
                    skillState.EffectTime = int.Parse(part.Split('=').Last());
                else if (part.Contains("Return_Int") && FindStatusEffectKind(part) == StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE)
                    SetValue(part.Split('=').Last().Replace("Set_", ""), part.Split('=').First().Replace("Return_Int", ""));
            }
        }

        void SetValue(string name, string expression)
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            bool isNormal = expression.StartsWith("Normal");
            // 'Normalx2' becomes '2' because every 'x' is removed. A bare 'Normal' leaves an empty
            // string, which is read as 1.
            if (isNormal)
                expression = expression.Replace("Normal", "").Replace("x", "");
            float value = expression.Length > 0 ? float.Parse(expression, culture) : 1.0f;

            BattleProperty target = target_Property ?? host_Property;
            switch (name)
            {
                case "NormalDamage":
                    // Compares the caster's Str with the target's Vit, each taken as base plus
                    // current skill effect and floored at 0. Only the Normal form passes
                    // ActionType.ATTACK.
                    NormalDamage = DamageCalculate(host_Property, target,
                        Mathf.Max(host_Property.GetBP().GetStr() + host_Property.GetCurrentSkillEffect_Status().GetStr(), 0), value,
                        Mathf.Max(target.GetBP().GetVit() + target.GetCurrentSkillEffect_Status().GetVit(), 0), false,
                        isNormal ? ActionType.ATTACK : ActionType.SKILL);
                    return;
                case "MagicDamage":
                    MagicDamage = DamageCalculate(host_Property, target,
                        Mathf.Max(host_Property.GetBP().GetInt() + host_Property.GetCurrentSkillEffect_Status().GetInt(), 0), value,
                        Mathf.Max(target.GetBP().GetEnd() + target.GetCurrentSkillEffect_Status().GetEnd(), 0), false);
                    return;
                case "HpRecover":
                    // A truncated percentage applied at once: value 25 with GetHp() 400 heals 100.
                    HpRecover = (int)(target.GetBP().GetHp() * value / 100.0f);
                    target.GetBP().AddCurrentHp(HpRecover);
                    hasHpHeal = true;
                    return;
                case "MpRecover":
                    MpRecover = (int)(target.GetBP().GetMaxCp() * value / 100.0f);
                    target.GetBP().AddCurrentMp(MpRecover);
                    return;
                case "HpCost":
                    // Always charged to the caster: 10 with GetHp() 350 costs 35.
                    SkillHpCost = (int)(host_Property.GetBP().GetHp() * value / 100.0f);
                    host_Property.GetBP().AddCurrentHp(-SkillHpCost);
                    return;
            }

            if (name.EndsWith("_Up") || name.EndsWith("_Down"))
            {
                // The stat is the lowered text before the last underscore, so 'Def_Down' gives
                // 'def', which maps to 'vit'.
                string stat = name.Substring(0, name.LastIndexOf('_')).ToLower();
                stat = stat == "def" ? "vit" : stat == "agl" ? "agi" : stat;
                string[] stats = stat == "all" ? new[] { "str", "vit", "int", "end", "agi", "lck" } : new[] { stat };
                foreach (string s in stats)
                {
                    FieldInfo statField = typeof(CharacterBaseProperty).GetField("m_" + s,
                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (statField == null)
                        continue;
                    // The target's base stat times value-1, truncated, is added to
                    // property_for_Calculate. Value 1.2 on Str 50 adds 10, and 0.5 removes 25.
                    // Unknown stat names were skipped just above.
                    int delta = (int)((int)statField.GetValue(target.GetBP()) * (value - 1.0f));
                    statField.SetValue(skillState.property_for_Calculate,
                        (int)statField.GetValue(skillState.property_for_Calculate) + delta);
                }

                return;
            }

            // Underscores are dropped and case is ignored, so 'Str_Power' matches a field named
            // StrPower. The first match wins.
            FieldInfo field = typeof(SkillState).GetFields().FirstOrDefault(item =>
                string.Equals(item.Name.Replace("_", ""), name.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
            if (field == null)
            {
                Debug.LogWarning("Unknown skill operation: " + name);
                return;
            }

            // The field type picks the write: a float as is, an int truncated, a bool as nonzero,
            // and a slot field gets the caster's slot. Other types are left unchanged.
            if (field.FieldType == typeof(float))
                field.SetValue(skillState, value);
            else if (field.FieldType == typeof(int))
                field.SetValue(skillState, (int)value);
            else if (field.FieldType == typeof(bool))
                field.SetValue(skillState, value != 0);
            else if (field.FieldType == typeof(BattleCharacterSlot))
                field.SetValue(skillState, host_Property.BattleSlot);
        }
    }
}
