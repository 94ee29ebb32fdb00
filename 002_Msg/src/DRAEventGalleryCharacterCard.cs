/*
 * Drives one character card in the event gallery menu: it turns clicks, taps, select/deselect and
 * hover into the card's UIPlayable animations and reports selection and decisions back to
 * DraEventGalleryMenu. In touch mode a first tap selects the card and a second tap on the same
 * card decides it; otherwise a click decides at once. While selected, the card counts its owned
 * and total gallery entries and shows them in ReleaseRateMsg, which is moved under the menu and
 * then restored to its saved position and size on deselect. IsDecideChara on the menu is the
 * shared flag that stops a second decide from starting.
 */
using UnityEngine;
using UnityEngine.UI;
using static CharacterGrothTable;
using DG.Tweening;
using TMPro;
using UnityEngine.EventSystems;

public class DraEventGalleryCharacterCard : MonoBehaviour
{
    [SerializeField]
    private DraEventGalleryMenu eventGalleryMenu;
    public CharacterList characterData;
    public Image SelectingBG;
    //决定箭头
    public GameObject ArrowImg;
    public GameObject ReleaseRateMsg;
    public TextMeshProUGUI ReleaseRateText;
    public RectTransform ReleaseRateMsgRectTransform;
    public RectTransform ReleaseRateMsgDialogRectTransform;

    [SerializeField]
    private UIPlayable uiPlayable_;

    /// <summary>
    /// Layout of ReleaseRateMsg recorded in Start, and again after SettingReleaseRatePositionAtTop,
    /// so SetSelecting(false) can put the message back after it was moved under the menu.
    /// </summary>
    private Vector2 oriReleaseRateMsgPosData;
    private Vector2 oriReleaseRateMsgSizeData;

    private void Start()
    {
        SettingOriData();
    }
    private void SettingOriData()
    {
        oriReleaseRateMsgPosData = ReleaseRateMsgRectTransform.anchoredPosition;
        oriReleaseRateMsgSizeData = ReleaseRateMsgRectTransform.sizeDelta;
    }
    public void CardClick()
    {
        // Touch input goes through the two-tap path; mouse or gamepad clicks decide directly.
        if (GameSetting.IsTouchMode)
        {
            CheckDoubleClick();
        }
        else
        {
            // IsDecideChara is cleared again by the menu's OnActivatePage or by
            // SettingReleaseRatePositionAtTop, so until then every further click returns here.
            if (eventGalleryMenu.IsDecideChara)
            {
                return;
            }
            eventGalleryMenu.IsDecideChara = true;
            eventGalleryMenu.SetCanvasGroup(false);
            AudioSystem.Common_DecideSe();
            eventGalleryMenu.SGPC.LockGamePadInput();
            // The page change is passed as the fl_ok animation callback, so it waits for the
            // decide animation to finish.
            PlayDecide(() => eventGalleryMenu.GoToEventGalleryView(characterData));
        }
    }
    public void CheckDoubleClick()
    {
        // A second tap on the card that is already selected decides it, with the same
        // IsDecideChara guard as the non-touch path.
        if (eventGalleryMenu.SameAsCurrentSelectingCharacterCard(this))
        {
            if (eventGalleryMenu.IsDecideChara)
            {
                return;
            }
            eventGalleryMenu.IsDecideChara = true;
            //防止重复点击
            eventGalleryMenu.CharacterCardCanvasGroup.blocksRaycasts = eventGalleryMenu.CharacterCardCanvasGroup.interactable = false;
            AudioSystem.Common_DecideSe();
            eventGalleryMenu.SetCanvasGroup(false);
            PlayDecide(() => eventGalleryMenu.GoToEventGalleryView(characterData));
            return;
        }

        AudioSystem.Common_SelectSe();
        eventGalleryMenu.CharacterCardCanvasGroup.blocksRaycasts = eventGalleryMenu.CharacterCardCanvasGroup.interactable = false;
        // For 0.3 seconds the whole card group stops taking input, while this card's own
        // CanvasGroup ignores the parent settings so it stays clickable for the second tap. The
        // card object is expected to carry a CanvasGroup, and the tween only serves as a timer
        // whose value is unused.
        CanvasGroup canvasGroupTemp = GetComponent<CanvasGroup>();
        canvasGroupTemp.ignoreParentGroups = true;
        int timer = 0;
        DOTween.To(() => timer = 0, x => timer = x, 1, 0.3f).OnComplete(() =>
        {
            canvasGroupTemp.ignoreParentGroups = false;
            eventGalleryMenu.CharacterCardCanvasGroup.blocksRaycasts = eventGalleryMenu.CharacterCardCanvasGroup.interactable = true;
        });
        PlaySelect();
        eventGalleryMenu.SettingCurrentSelectingCharacterCard(this);
    }
    public void SetSelecting(bool isSelecting)
    {
        SelectingBG.enabled = isSelecting;
        ReleaseRateMsg.SetActive(isSelecting);
        if (isSelecting)
        {
            // While selected, the message is parented to the menu; SetParent keeps its world
            // position, which is why localScale is reset to one at the end.
            ReleaseRateMsg.transform.SetParent(eventGalleryMenu.transform);

            // Owned count, for example: five gallery entries for this SpriteId with three owned in
            // EventGallerySaveData gives the localized label followed by 3/5.
            var gallerylist = MonoSingleton<EventManager>.Instance.GetCharacterEventGalleryDataBySpriteId(characterData.SpriteId);
            int galleryTotal = gallerylist.Count;
            int galleryOwn = 0;
            foreach (var gallery in gallerylist)
            {
                string id = gallery.GetEventId();
                if (Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(id))
                {
                    galleryOwn++;
                }
            }

            string gallURate = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll , "gallery_rate");
            ReleaseRateText.text = $"{gallURate} {galleryOwn}/{galleryTotal}";
        }
        else
        {
            // Back under the card, the position and size saved by SettingOriData are reapplied.
            ReleaseRateMsg.transform.SetParent(transform);
            ReleaseRateMsgRectTransform.localPosition = oriReleaseRateMsgPosData;
            ReleaseRateMsgRectTransform.sizeDelta = oriReleaseRateMsgSizeData;
            PlayNormal();
        }
        ReleaseRateMsgRectTransform.localScale = Vector3.one;
    }

    public void SettingReleaseRatePositionAtTop()
    {
        // Alternate layout used for cards in the bottom row: the text offsets and the message's Y
        // are changed, then SettingOriData records this layout so later deselects return to it
        // rather than to the one taken in Start.
        ReleaseRateMsgDialogRectTransform.localRotation = new Quaternion(0, 0, 0, 0);
        ReleaseRateText.GetComponent<RectTransform>().offsetMax = new Vector2(ReleaseRateText.GetComponent<RectTransform>().offsetMax.x, -15);
        ReleaseRateText.GetComponent<RectTransform>().offsetMin = new Vector2(ReleaseRateText.GetComponent<RectTransform>().offsetMin.x, 55);
        ReleaseRateMsgRectTransform.SetLocalPositonY(164);
        SettingOriData();
        eventGalleryMenu.IsDecideChara = false;
    }

    public void OnSelect()
    {
        if (!GameSetting.IsTouchMode)
        {
            //夹子用选中音效
            AudioSystem.Common_SelectSe();
            
            PlaySelect();
        }
    }
    public void OnDeselect()
    {
        if (!GameSetting.IsTouchMode)
        {
            
            PlayNormal();
        }
    }
    public void OnPointerEnter()
    {
        if (GameSetting.IsUsingHover)
        {
            PlaySelect();
        }
    }
    public void OnPointerExit()
    {
        if (GameSetting.IsUsingHover)
        {
            PlayNormal();
        }
    }
    //播选中动画
    public void PlaySelect()
    {
        //如果当前正在播 某一个动画且没有结束则 不允许进行下一步动画操作
        if(uiPlayable_.currentState.name == "fl_ok" && !AnimatorEx.IsEnd(uiPlayable_.animator))
        {
            return;
        }
        // Reached only when fl_ok is not playing or AnimatorEx reports it ended; PlaySelect and
        // PlayNormal both return early otherwise, so a hover, select or deselect cannot replace
        // the decide animation.
        uiPlayable_.Play("fl_wait_on");
        ArrowImg.SetActive(true);
    }
    public void PlayDecide(UnityEngine.Events.UnityAction action = null)
    {
        // With a callback, the action is handed to UIPlayable's Play overload. CardClick and
        // CheckDoubleClick pass the page change here, while the menu's decide button passes null
        // and navigates from its own animation instead.
        if(action != null)
        {
            uiPlayable_.Play("fl_ok", action);
        }
        else
        {
            uiPlayable_.Play("fl_ok");
        }
        ArrowImg.SetActive(false);
    }
    public void PlayNormal()
    {
        //如果当前正在播 某一个动画且没有结束则 不允许进行下一步动画操作
        if (uiPlayable_.currentState.name == "fl_ok" && !AnimatorEx.IsEnd(uiPlayable_.animator))
        {
            return;
        }
        uiPlayable_.Play("fl_wait");
        ArrowImg.SetActive(false);
    }
}
