/*
 * One row in the equipment list. It forwards clicks and selection to the owning
 * DraBattleEquipmentModal and switches its own animation between the picked and unpicked states.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DraBattleEquipmentInfo : MonoBehaviour
{
    
    public RectTransform Cointainer;
    public Image SelectedBG;
    public TextMeshProUGUI EquipmentName;
    public IkuseiEquipmentList.SimpleEquipment EquipmentList;
    public DraBattleEquipmentModal equipmentModal;
    public Button self;
    public GameObject EquipmentIcon;
    public UIPlayable UiPlayable;

    public void OnClick()
    {
        // In touch mode a tap acts as selection rather than as confirmation.
        if (GameSetting.IsTouchMode)
        {
            OnSelect();
            return;
        }
        equipmentModal.OnEquipmentItemBtnClick();
    }

    public void OnSelect()
    {
        equipmentModal.OnEquipmentSelect(this);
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
