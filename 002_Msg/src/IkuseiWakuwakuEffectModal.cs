/*
 * Shows a character's wakuwaku effect texts as a list of pooled buttons. Activation reads the "Id"
 * parameter and closes at once on -1. Otherwise it sets the localized character name, builds one
 * button per effect text, links the buttons vertically and binds the gamepad cancel action.
 * Clicking a button locks gamepad input and opens the drawn-card modal, and a flag blocks further
 * clicks until that modal resolves. In touch mode, pointer handlers run a stored click action on
 * release, and in other modes the select and deselect handlers recolour item images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Color = UnityEngine.Color;

public class IkuseiWakuwakuEffectModal : Modal
{
    public SimpleGamePadCatcher SGPC;
    public SimplePlatformSubUiController SPSC;
    public TextMeshProUGUI CharacterName;

    public GameObject Dialogue;

    public PoolBehaviour WakuWakuEffectPool;

    private bool isShowingWakuCard;
    private Action invokeAction;

    [SerializeField] private Color ItemHighlightColor;

    [SerializeField] private Color ItemNormalColor;

    public override void OnActivateWidget(ModalOption Option)
    {
        // The result is set to true before the Id check, so the early close on -1 also leaves it
        // true.
        ModalResult = true;

        var charaId = Option.GetIntParam("Id");
        if (charaId == -1)
        {
            Close(null);
            return;
        }

        var character = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(charaId);

        SetCharacterName(DataConvertBase<CommonTextManager>
            .Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName,
                character.Name));
        SetWakuwakuEffectText(character);
        SetSGPCAction();
        SetWakuItemHighlightColor();
    }

    private void SetCharacterName(string name)
    {
        CharacterName.text = name;
    }

    private void SetWakuwakuEffectText(CharacterGrothTable.CharacterList character)
    {
        // Levels 1 to 9 are scanned. A level that CheckIsWRCard flags overwrites description and
        // lastLv, so only the last flagged level's "_WR" text survives, and every other level is
        // stored under its own number.
        var description = "";
        var lastLv = -1;
        var container = new Dictionary<int, string>();
        for (var i = 0; i < 9; i++)
        {
            var lv = i + 1;
            var key = character.Name + "_" + lv;

            // A flagged level skips the Add below, so the post-loop Add under lastLv cannot
            // collide with a level already stored.
            if (GachaCardAndPresentManager.Instance.CheckIsWRCard(character.SpriteId, lv.ToString()))
            {
                key = key + "_WR";
                description = DataConvertBase<CommonTextManager>
                    .Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharaWakuCardInfo, key);
                lastLv = lv;
                continue;
            }

            container.Add(
                lv,
                DataConvertBase<CommonTextManager>
                    .Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharaWakuCardInfo, key)
            );
        }

        // This adds the WR entry once. If no level was flagged, it adds key -1 with an empty
        // description, so the container is never empty.
        container.Add(lastLv, description);

        var btns = new List<Button>();

        var Inx = 1;
        foreach (var pair in container)
        {
            var btn = WakuWakuEffectPool.LoadOrCreate();
            // The name gets a suffix from the enumeration position, such as "_1" or "_2".
            btn.name += string.Format("_{0}", Inx);
            // The text component is taken from the button's second child (index 1).
            var btnText = btn.transform.GetChild(1).GetComponent<TextMeshProUGUI>();
            btnText.text = pair.Value;
            // Ownership is checked by character m_ID and the container key. Unowned entries turn
            // grey but stay clickable and pass isUnlock false to the card modal.
            var unlock = GachaCardAndPresentManager.Instance.CheckHaveOwnedWakuCardByCharaIdAndWakuId(
                character.m_ID, pair.Key);

            if (!unlock)
                btnText.SetColor(Color.gray);

            var b = btn.GetComponent<Button>();
            b.onClick.AddListener(() =>
                {
                    // The flag is cleared only in the Then callback, so clicks are ignored while
                    // the card modal is open.
                    if (isShowingWakuCard)
                        return;
                    isShowingWakuCard = true;
                    SGPC.LockGamePadInputAndClearSelect(false);
                    var cgId = character.SpriteId;
                    var charId = character.m_ID;
                    var reward = new DraVending.Reward()
                    {
                        isCard = true, RewardID = charId, Rarity = DraVending.RewardType.REWARD_WAKU_CARD,
                        WakuCardID = pair.Key, isUnlock = unlock
                    };
                    // The guide is hidden for the card display and restored by page name once the
                    // modal resolves.
                    SimpleGuideController.Instance.SkipShowGuideOnce();
                    SimpleGuideController.Instance.HideGuide();
                    AudioSystem.PlaySe("DRA_SE_006", false);
                    Browser.ShowModal<bool>("DraGachaShowDrawnCardModal?ShowCardSE=false",
                            new ModalOption {Param = reward})
                        .Then
                        (res =>
                        {
                            AudioSystem.PlaySe("DRA_SE_007", false);
                            SGPC.UnlockGamePadInput();
                            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(IkuseiWakuwakuEffectModal));
                            isShowingWakuCard = false;
                        });
                }
            );
            btns.Add(b);
            Inx++;
        }

        // The container always holds at least one entry, so First finds a button.
        SGPC.BindDefaultButtonAndAutoSelect(btns.First());
        ListButtonNavigationSetter.SettingVerticalNavigation(btns);
    }

    private void SetSGPCAction()
    {
        // Cancel plays out the top-level sub UI before closing.
        SGPC.Cancel_ButtonDownAction = () =>
        {
            SPSC.AllTopLevelPlayOut();
            Close();
        };
    }

    private void SetWakuItemHighlightColor()
    {
        if (GameSetting.IsTouchMode) //タッチモード
        {
            var btn = WakuWakuEffectPool.GetComponent<Button>();
            var colors = btn.colors;
            colors.highlightedColor = colors.normalColor;
        }
    }

    /// <summary>
    /// In touch mode the button's click is only stored here. OnPointerUpAtWakuCard runs it on
    /// release, and CancelInvokeAction clears it, so a press that is cancelled before release does
    /// nothing.
    /// </summary>
    public void UpdateShowingWakuCard(Button btn)
    {
        if (GameSetting.IsTouchMode) //タッチモード
            invokeAction = btn.onClick.Invoke;
    }

    public void CancelInvokeAction()
    {
        invokeAction = null;
    }

    public void OnPointerUpAtWakuCard()
    {
        if (GameSetting.IsTouchMode) //タッチモード
        {
            Debug.Log("Invoke Action");
            invokeAction?.Invoke();
        }
    }

    public void SetEnterImgColor(Image img)
    {
        img.color = ItemHighlightColor;
    }

    public void SetExitImgColor(Image img)
    {
        img.color = ItemNormalColor;
    }

    /// <summary>
    /// Selection recolours the image and plays the select sound only when touch mode is off.
    /// </summary>
    public void OnItemSelect(Image img)
    {
        if (!GameSetting.IsTouchMode)
        {
            SetEnterImgColor(img);
            AudioSystem.Common_SelectSe();
        }
    }

    public void OnItemDeselect(Image img)
    {
        if (!GameSetting.IsTouchMode) SetExitImgColor(img);
    }

    /// <summary>
    /// Closes without the sub UI play-out that the cancel action performs.
    /// </summary>
    public void DoClose()
    {
        Close();
    }
}
