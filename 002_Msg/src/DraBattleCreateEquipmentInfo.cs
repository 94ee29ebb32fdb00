/*
 * One row in the equipment creation list. SetEquipment stores the catalogue entry, shows its
 * localized name and counts how many bag items share its m_ID. Clicks and selections are forwarded
 * to the owning page, which calls Pick and UnPick to switch the row between its highlighted and
 * idle animations.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraBattleCreateEquipmentInfo : MonoBehaviour, ISelectHandler
{
    public BattleEquipmentList ThisEquipment;
    public DraBattleCreatePage CreatePage;

    public TextMeshProUGUI EquipmentName;
    public TextMeshProUGUI HavingCount;
    public Image FocusImage;
    public UIPlayable UiPlayable;

    public Button Self;

    public void SetEquipment(BattleEquipmentList battleEquipment)
    {
        ThisEquipment = battleEquipment;
        EquipmentName.text =
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.BattleItemName, ThisEquipment.languageKey);
        UpdateHavingCount();
    }

    public void UpdateHavingCount()
    {
        // Counts bag items with the same m_ID, so zero matches shows "0"; the page calls this
        // again on every row after a creation.
        HavingCount.text = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag
            .Where(i => i.m_ID == ThisEquipment.m_ID).Count()
            .ToString();
    }

    public void OnClick()
    {
        CreatePage.OnEquipmentClick(ThisEquipment, this);
    }

    public void OnSelect(BaseEventData eventData)
    {
        // Selection comes from gamepad navigation; in touch mode the page picks rows through
        // OnClick instead, so selection is ignored here.
        if (!GameSetting.IsTouchMode) CreatePage.OnEquipmentSelect(ThisEquipment, this);
    }

    public void Pick()
    {
        UiPlayable.Play("fl_wait_on");
    }

    public void UnPick()
    {
        UiPlayable.Play("fl_wait");
    }
}
