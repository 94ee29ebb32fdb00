/*
 * Tallies a battle's statistics for missions: fields are counters, UpdateHighestDamageValue keeps
 * the running maximum and total damage, and GetMissionTypeCount maps a mission type code to one
 * counter. Codes 11 and 12 read the same counter, TotalDamageValue has no code, and any unmapped
 * code returns -1.
 */
using static DraIkuseiEnums;
using UnityEngine;
using Character = CharacterPropertyBase;


/// <summary>
/// バトル生存記録
/// </summary>
public class BattleMissionRecord
{
    public int TurnCount;
    public int DeadCount;
    public int GotDamage;
    public int KakusaiCount;
    public int GotAbnormalStatusCount;
    public int UsedHealSkillCount;
    public int UsedSkillCount;
    public int SportTypeCharacterCount;
    public int IntelligenceCharacterCount;
    public int VarietyCharacterCount;
    public int HighestDamageValue;
    public int TotalDamageValue;
    public int EnemyWeakenAbilityAttackCount;
    public int CharacterInAbnormalStatusCountWhenClear;

    /// <summary>
    /// Every value adds to the total, but only a larger one replaces the highest; for example, 30
    /// then 20 leaves the highest at 30 and the total at 50.
    /// </summary>
    public void UpdateHighestDamageValue(int value)
    {
        if (value > HighestDamageValue)
        {
            this.HighestDamageValue = value;
        }

        TotalDamageValue += value;
    }

    /// <summary>
    /// ミッションの種類ごとの記録を取得する
    /// </summary>
    /// <param name="missionType"></param>
    /// <returns></returns>
    public int GetMissionTypeCount(int missionType)
    {
        switch (missionType)
        {
            case 1:
                return TurnCount;
            case 2:
                return DeadCount;
            case 3:
                return GotDamage;
            case 4:
                return GotAbnormalStatusCount;
            case 5:
                return UsedHealSkillCount;
            case 6:
                return UsedSkillCount;
            case 7:
                return SportTypeCharacterCount;
            case 8:
                return IntelligenceCharacterCount;
            case 9:
                return VarietyCharacterCount;
            case 10:
                return HighestDamageValue;
            case 11:
            case 12:
                return EnemyWeakenAbilityAttackCount;
            case 13:
                return CharacterInAbnormalStatusCountWhenClear;
            case 14:
                return KakusaiCount;
            default:
                // Callers get -1 for any code outside 1–14.
                return -1;
        }
    }
}
