/*
 * Builds and runs the event gallery character selection page: it shows the characters of one
 * product tag as pooled cards in rows of seven, wires gamepad navigation between them, and moves
 * to the gallery view when a card is decided. OnActivatePage picks the starting tag from the
 * FocusCharacterID option. The shoulder buttons cycle tags through GetNextProductTag and ShowData,
 * which clears the selection and rebuilds all cards. The selected card is held in
 * currentSelectingCharacterCard_, which the cards update through
 * SettingCurrentSelectingCharacterCard and which drives the decide button's state, while
 * IsDecideChara and the canvas groups are shared with the cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static CharacterGrothTable;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Board images and tag buttons for the view; RenderTag reads Boards at the same position as the
/// chosen button, in the order V1, V2, ZZS, V3.
/// </summary>
[Serializable]
public class ViewWindow
{
    public Image View;
    public Sprite[] Boards;
    public Button[] Buttons;
}
public class DraEventGalleryMenu : Page
{
    [SerializeField]
    private PoolBehaviour cardPool;

    [SerializeField]
    private ViewWindow viewWindow;

    public SimpleGamePadCatcher SGPC;

    /// <summary>
    /// Tag currently shown; GetNextProductTag steps from it.
    /// </summary>
    private DraIkuseiEnums.ProductTag nowTag;

    private DraEventGalleryCharacterCard currentSelectingCharacterCard_ = null;
    public Button DecideBtn;

    public bool IsDecideChara = false;

    /// <summary>
    /// Sprite id from the page option, empty when the page opened without one; CreateCharacterCards
    /// compares each card against it to pre-select that card.
    /// </summary>
    string focusCharacterID = "";//是否要关注某角色

    public CanvasGroup CharacterCardCanvasGroup;
    public CanvasGroup CanvasGroup;

    public override void OnActivatePage(PageOption opt)
    {
        //待機中音樂
        AudioSystem.SwitchBgm("V3_BGM_066", true);

        // An empty option shows V1; otherwise the value goes to RenderTagData, which accepts
        // either a tag name or a sprite id.
        focusCharacterID = opt.GetStringParam("FocusCharacterID");
        if(focusCharacterID == "")
        {
            RenderTagData("V1");
        }
        else
        {
            RenderTagData(focusCharacterID);
        }

        SettingSGPCAction();

        // Starts with no card selected, so the decide button stays disabled until a card is
        // chosen.
        SettingCurrentSelectingCharacterCard(null);

        IsDecideChara = false;
        //退回选择时，把已经加载过的立绘资源给释放
        ResourceCache.ReleaseAllBustup();
    }

    private void SettingSGPCAction()
    {
        SGPC.Cancel_ButtonDownAction = delegate
        {
            GoToDraMenu();
        };

        SGPC.LS_ButtonAction = delegate
        {
            ShowData(GetNextProductTag(-1));
            AudioSystem.PlaySe("DRA_SE_005");
        };

        SGPC.RS_ButtonAction = delegate
        {
            ShowData(GetNextProductTag(1));
            AudioSystem.PlaySe("DRA_SE_005");
        };
    }

    private DraIkuseiEnums.ProductTag GetNextProductTag(int offset)
    {
        // Integer step from the current tag: results of zero or below return V3, results above
        // four return V1, and anything else is cast back to the enum.
        int nextTag = (int)nowTag  +  offset; 
        if (nextTag <= 0) return DraIkuseiEnums.ProductTag.V3;
        if (nextTag > 4) return DraIkuseiEnums.ProductTag.V1;
        return (DraIkuseiEnums.ProductTag)nextTag;
    }

    public void RenderTagData(string productTag)
    {
        DraIkuseiEnums.ProductTag useTag = TranferToProductTag(productTag);
        
        // Not a tag name, so productTag is treated as a sprite id, and the character's own Tag
        // decides which tag opens.
        if(useTag == DraIkuseiEnums.ProductTag.None)
        {
            CharacterGrothTable.CharacterList characterData = CharacterDataManager.Instance.GetCharacterBySpriteId(productTag);
            useTag = characterData.Tag;
        }

        ShowData(useTag , focusCharacterID);
    }

    private void ShowData(DraIkuseiEnums.ProductTag tag , string focusSpriteID = "")
    {
        // Card input is re-enabled here because CheckDoubleClick turns it off.
        CharacterCardCanvasGroup.blocksRaycasts = CharacterCardCanvasGroup.interactable = true;

        // Clearing the selection before DestroyAll calls SetSelecting(false) on the old card,
        // which moves its ReleaseRateMsg from the menu back under the card before the card returns
        // to the pool.
        SettingCurrentSelectingCharacterCard(null);
        cardPool.DestroyAll();
        nowTag = tag;
        RenderTag(tag);
        
        List<CharacterList> characterList = CharacterDataManager.Instance.GetCharacterListByTitle(tag);
        // The entry with m_ID 17, if present, is moved to the end so its card is created last.
        if (characterList.Select(i => i.m_ID).Contains(17))
        {
            CharacterList ucCharacter = characterList.Find((i) => i.m_ID == 17);
            characterList.Remove(ucCharacter);
            characterList.Add(ucCharacter);
        }
        CreateCharacterCards(characterList,focusSpriteID);

    }

    public void RenderTag(DraIkuseiEnums.ProductTag tag)
    {
        // Maps the tag to a position in viewWindow; any other tag returns without touching the
        // buttons or board.
        int tagIndex = 0;
        switch (tag)
        {
            case DraIkuseiEnums.ProductTag.V1:
                tagIndex = 0;
                break;
            case DraIkuseiEnums.ProductTag.V2:
                tagIndex = 1;
                break;
            case DraIkuseiEnums.ProductTag.ZZS:
                tagIndex = 2;
                break;
            case DraIkuseiEnums.ProductTag.V3:
                tagIndex = 3;
                break;
            default:
                return;
        }

        for (var i = 0; i < viewWindow.Buttons.Length; i++)
        {
            // The current tag's button is disabled and its board is shown; every other button is
            // enabled.
            if (i == tagIndex)
            {
                viewWindow.Buttons[i].interactable = false;
                viewWindow.View.sprite = viewWindow.Boards[i];
                continue;
            }
            viewWindow.Buttons[i].interactable = true;
        }
    }

    private DraIkuseiEnums.ProductTag TranferToProductTag(string productTag)
    {
        switch (productTag)
        {
            case "V1":
                return DraIkuseiEnums.ProductTag.V1;
            case "V2":
                return DraIkuseiEnums.ProductTag.V2;
            case "ZZS":
                return DraIkuseiEnums.ProductTag.ZZS;
            case "V3":
                return DraIkuseiEnums.ProductTag.V3;
        }
        // Any other string, including a sprite id, yields None.
        return DraIkuseiEnums.ProductTag.None;
    }

    private void CreateCharacterCards(List<CharacterList> characterList,string focusSpriteID = "")
    {
        // Cards are grouped seven per row for navigation. For example, 15 characters give rows of
        // 7, 7 and 1. When the count is an exact multiple of seven, the row added after the loop
        // is empty.
        int instCount = 0;
        int maxCardCountPerRow = 7;

        List<List<Button>> characterButtons = new List<List<Button>>();
        List<Button> rowButtons = new List<Button>();

        foreach (CharacterList m in characterList)
        {
            // Texture ids are padded to three digits, so "5" becomes "005", while focus matching
            // uses the unpadded SpriteId.
            string cutSpriteID = m.SpriteId.PadLeft(3, '0');
            GameObject card = cardPool.LoadOrCreate();
            
            //設定圖片
            card.GetComponentInChildren<RawImage>().texture = CharacterDataManager.Instance.GetDotTextureById(cutSpriteID);
            //設定按鈕資料
            card.GetComponent<DraEventGalleryCharacterCard>().characterData = m;

            // Compares against the field set in OnActivatePage, not the focusSpriteID parameter,
            // and selects that card after 0.1 seconds.
            if(focusCharacterID == m.SpriteId)
            {
                SGPC.BindDefaultButtonAndAutoSelect(card.GetComponent<Button>(), 0.1f);
            }

            // Without a focus parameter the first card becomes the default and is auto-selected
            // after 0.5 seconds; the LS and RS actions always call ShowData this way.
            if (instCount == 0 && focusSpriteID == "")
                SGPC.BindDefaultButtonAndAutoSelect(card.GetComponent<Button>(), 0.5f);
            instCount++;
            Button cardButton = card.GetComponent<Button>();

            rowButtons.Add(cardButton);

            if (instCount % maxCardCountPerRow == 0)
            {
                characterButtons.Add(rowButtons);
                rowButtons = new List<Button>();
            }
        }
        // The last row, possibly partial, is added after the loop. When there are more than two
        // rows, its cards then get SettingReleaseRatePositionAtTop so their release rate message
        // uses the alternate layout.
        characterButtons.Add(rowButtons);

        //設定按鈕的上下左右參考
        SetCharacterButtonNavigation(characterButtons);

        //設定特定區域(Last)的DataContainer的釋出率位置
        if (characterButtons.Count > 2)
            foreach (var buttons in characterButtons.Last())
                buttons.GetComponent<DraEventGalleryCharacterCard>().SettingReleaseRatePositionAtTop();
    }

    private void BindSelectEvent(GameObject target)
    {
        if (target == null)
            return;
        EventTrigger eventTrigger = target.GetComponent<EventTrigger>();
        if (eventTrigger != null)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.Select;
            entry.callback.AddListener((e) =>
            {
                if (!SGPC.IsOnLockInput && !SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT)
                    AudioSystem.DefaultCursorSelectSe();
            });
            eventTrigger.triggers.Add(entry);
        }
    }

    private void SetCharacterButtonNavigation(List<List<Button>> characterButtons)
    {
        // Navigation is a struct, so each edited copy is assigned back to its button. Right wraps
        // within a row: the last card points to the row's first card, which points left back to
        // it. Up and down are linked only where the next row has a card in the same column; for
        // example, with rows of 7 and 1, only column 0 links to the card below.
        for (int rowNum = 0; rowNum < characterButtons.Count; rowNum++)
        {
            for (int columnNum = 0; columnNum < characterButtons[rowNum].Count; columnNum++)
            {

                Button currentCharacterButton = characterButtons[rowNum][columnNum];
                Navigation currentCharacterNavigation = currentCharacterButton.navigation;
                Button nextCharacterButton;

                if (columnNum == characterButtons[rowNum].Count - 1)
                {
                    nextCharacterButton = characterButtons[rowNum][0];
                }
                else
                {
                    nextCharacterButton = characterButtons[rowNum][columnNum + 1];
                }
                Navigation nextCharacterNavigation = nextCharacterButton.navigation;


                if (rowNum != characterButtons.Count - 1 && columnNum < characterButtons[rowNum + 1].Count)
                {
                    Button bottomCharacterButton = characterButtons[rowNum + 1][columnNum];
                    Navigation bottomCharacterNavigation = bottomCharacterButton.navigation;
                    bottomCharacterNavigation.selectOnUp = currentCharacterButton;

                    currentCharacterNavigation.selectOnDown = bottomCharacterButton;
                    bottomCharacterButton.navigation = bottomCharacterNavigation;
                }
                currentCharacterNavigation.selectOnRight = nextCharacterButton;
                nextCharacterNavigation.selectOnLeft = currentCharacterButton;

                currentCharacterButton.navigation = currentCharacterNavigation;
                nextCharacterButton.navigation = nextCharacterNavigation;
            }
        }
    }
    public void GoToDraMenu()
    {
        // Gamepad input is locked and the selection cleared so no further card or tag action fires
        // during the fade.
        SGPC.LockGamePadInputAndClearSelect();
        //戻る決定
        AudioSystem.PlaySe("V3_SE_004");

        //取消進入提示燈選單的自動流程
        SimpleGuideController.Instance.SkipShowGuideOnce();
        Browser.GoTo("DraMenu", new PageOption() { Fade = true, ClearHistory = true });
    }

    public void GoToEventGalleryView(CharacterList cardData)
    {
        SetCanvasGroup(false);
        SGPC.LockGamePadInputAndClearSelect();
        // EventGalleryManager receives the character before the page change, and the sprite id
        // travels in the query as FocusCharacterID.
        EventGalleryManager.Instance.Search(cardData);
        Browser.GoTo($"DraEventGalleryView?FocusCharacterID={cardData.SpriteId}", new PageOption() { Fade = true, ClearHistory = true, FadeDuration = 0.5f });
    }

    public void OnDecideBtnclick()
    {
        // Does nothing until a card is selected; SettingCurrentSelectingCharacterCard also keeps
        // the button non-interactable in that state.
        if (currentSelectingCharacterCard_ == null)
            return;

        SetCanvasGroup(false);

        SGPC.LockGamePadInputAndClearSelect();
        AudioSystem.Common_DecideSe();
        // The card's fl_ok plays without a callback; the page change waits for the decide button's
        // own fl_ok instead.
        currentSelectingCharacterCard_.PlayDecide(null);
        DecideBtn.GetComponent<UIPlayable>().Play("fl_ok" , delegate {
            GoToEventGalleryView(currentSelectingCharacterCard_.characterData);
        });
    }

    //防止觸屏的同時按了其他按鈕 -> 出現報錯
    public void SetCanvasGroup(bool interactable)
    {
        if (CanvasGroup.interactable != interactable)
            CanvasGroup.blocksRaycasts = interactable;
    }

    public void SettingCurrentSelectingCharacterCard(DraEventGalleryCharacterCard cardData)
    {

        // The previous card is deselected only when a different one is chosen; passing the same
        // card again re-runs SetSelecting(true), which recounts the release rate.
        if (currentSelectingCharacterCard_ != null && currentSelectingCharacterCard_ != cardData)
        {

            currentSelectingCharacterCard_.SetSelecting(false);
        }
        currentSelectingCharacterCard_ = cardData;
        if(currentSelectingCharacterCard_ != null)
        {
            currentSelectingCharacterCard_.SetSelecting(true);
            DecideBtn.interactable = true;
            DecideBtn.GetComponent<UIPlayable>().Play("fl_wait");
        }
        else
        {
            // With null, the selection is cleared and the decide button shows its disabled
            // animation.
            DecideBtn.interactable = false;
            DecideBtn.GetComponent<UIPlayable>().Play("fl_disable");
        }
    }

    public bool SameAsCurrentSelectingCharacterCard(DraEventGalleryCharacterCard cardData)
    {
        // False when nothing is selected, even if cardData is null.
        return currentSelectingCharacterCard_ != null && 
            currentSelectingCharacterCard_ == cardData;
    }
}
