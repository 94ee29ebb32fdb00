/*
 * Shows one skill row: it keeps the skill data, displays the localized skill name and a level
 * label, and exposes the row's button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ReplaceSkillInfo : MonoBehaviour
{
    public Button button;
    public RectTransform SelectContainter;
    public TextMeshProUGUI SkillName;
    public TextMeshProUGUI SkillLv;

    public DraCharacterSkill.SkillNamePack Data;
    public void SetSkillInfo(DraCharacterSkill.SkillNamePack skillInfo)
    {
        Data = skillInfo;
        SkillName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, skillInfo.m_skillName);
        // A skill at level 3 shows as "LV:3".
        SkillLv.text = $"LV:{skillInfo.GetSkillLevel()}";
    }
}
