/*
 * Represents one event entry in the gallery list. SetData stores the event and shows its label,
 * and selection is passed on to the owning view. Touch mode reacts to clicks, with a select sound,
 * while other modes react to selection. Pick and UnPick only switch the highlight animation.
 */
using static DraIkuseiEnums;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;


/// <summary>
/// EventGalleryViewで使用する、選択イシューオブジェクト
/// </summary>
public class DraEventGalleryViewDataObject : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI dataMessage;
    [SerializeField] private Image backgroundImg;
    [SerializeField] private DraEventGalleryView eventGalleryView;

    public CharacterEventGalleryData thisObjData;
    public SimpleListItemSelecter itemSelector;

    public void SetData(CharacterEventGalleryData data)
    {
        thisObjData = data;
        dataMessage.text = thisObjData.GalleryShowUpString;
    }
    public void OnClick()
    {
        if (GameSetting.IsTouchMode)
        {
            AudioSystem.Common_SelectSe();
            SelectThis();
        }
    }

    public void OnSelect()
    {
        if (GameSetting.IsTouchMode)
        {
            return;
        }
        SelectThis();
    }

    private void SelectThis()
    {
        // The pick is ignored during playback or when this entry is already picked, so the preview
        // does not replay.
        if (eventGalleryView.isPlaying || eventGalleryView.SameAsCurrentPicked(this))
        {
            return;
        }
        itemSelector.OnSelect();
        eventGalleryView.GalleryObjectPicked(this);
    }

    public void UnPick()
    {
        GetComponent<UIPlayable>().Play("fl_wait");
    }

    public void Pick()
    {
        GetComponent<UIPlayable>().Play("fl_wait_on");
    }
}
