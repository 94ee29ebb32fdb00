/*
 * Drives one row of a character-select list: a header with the character's dot texture, name, card
 * type and trained mark, plus one CharacterPack slot per card rarity, indexed by the rarity's
 * integer value. SetCharacterBaseInfo must run before SetChar or any click handler, because those
 * read Data.m_ID and Data.Index. In touch mode a click goes through DoubleClickCheck, which opens
 * the page only when the slot is already the current selection and otherwise selects it; in other
 * modes a click goes straight to ShowSelectPresentPage. Long taps reach SetLongTapEvent through
 * the shared DraLongTap singleton, which opens a card-detail modal.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CharacterPanel : MonoBehaviour
{

    public RawImage DotIcon;
    public TMPro.TextMeshProUGUI CharacterName;
    public Image CardTypeIcon;
    public Image TypeBackground;
    public TMPro.TextMeshProUGUI CardTypeName;
    public Image TrainnedIcon;
    public UiCharacterBaseInfo Data;
    /// <summary>
    /// Indexed directly by (int)CardRarity in SetLockByRare, SetUnlockByRare, SetChar and
    /// SetOnSelect, so the inspector order must match the enum's values.
    /// </summary>
    public System.Collections.Generic.List<CharacterPack> characterPack = new System.Collections.Generic.List<CharacterPack>();

    /// <summary>
    /// One rarity slot in the row. SetCharacter and SetLock each replace all button listeners, so
    /// whichever of the two ran last decides what a click does.
    /// </summary>
    [System.Serializable]
    public class CharacterPack
    {
        public Button button;
        public Image CenterType;
        public Image CenterIcon;
        public Image CenterLock;
        public GameObject Cursor;

        public DraIkuseiEnums.CardRarity Rare;
        /// <summary>
        /// Invoked without a null check by the listener that SetCharacter adds, so BindClickEvent
        /// must come first; SetChar keeps that order.
        /// </summary>
        public System.Action<DraIkuseiEnums.CardRarity> ClickEvent;
        public System.Action<CharacterPack> LongTapEvent;

        /// <summary>
        /// Gates SetLongTapEvent, GetCurrentSelectRank and the preview branch in SetOnSelect.
        /// </summary>
        public bool isUnlock = false;
        public int Id;

        public void BindClickEvent(System.Action<DraIkuseiEnums.CardRarity> clickEvent)
        {
            this.ClickEvent = clickEvent;
        }

        public void BindLongTapEvent(System.Action<CharacterPack> longTapEvent)
        {
            this.LongTapEvent = longTapEvent;
        }

        /// <summary>
        /// A null type sprite keeps the previous CenterType sprite, while the icon is always
        /// overwritten. Clearing listeners before adding one keeps repeated calls from stacking
        /// handlers, and the lambda reads Rare at click time rather than at bind time.
        /// </summary>
        public void SetCharacter(int id,DraIkuseiEnums.CardRarity rare,Sprite type,Sprite icon)
        {
            this.Rare = rare;
            if(type!=null)
                CenterType.sprite = type;
            this.Id = id;
            CenterIcon.sprite = icon;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(delegate
            {
                this.ClickEvent(this.Rare);
            });
        }

        /// <summary>
        /// Changes only the flag and visibility, not the button listeners, so a slot that was
        /// locked keeps the lock sound until SetCharacter rebinds it.
        /// </summary>
        public void SetUnLock()
        {
            this.isUnlock = true;
            this.CenterLock.enabled = false;
            this.CenterType.enabled = true;
            this.CenterIcon.enabled = true;
        }

        /// <summary>
        /// The click now only plays a sound, and the type and icon are hidden behind the lock
        /// image.
        /// </summary>
        public void SetLock()
        {
            this.isUnlock = false;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(delegate
            {
                AudioSystem.PlaySe("V3_SE_000",false);
            });
            this.CenterLock.enabled = true;
            this.CenterType.enabled = false;
            this.CenterIcon.enabled = false;
        }
    }

    public class UiCharacterBaseInfo
    {
        /// <summary>
        /// Position of this row in the list; SetOnSelect compares it with CurrentDataLength - 1 to
        /// detect the last row.
        /// </summary>
        public int Index;
        public int m_ID;
        public string Name;
        public string TypeName;
        public string DotTexture;
        public Sprite TypeMiniIcon;
        public Sprite TypeBackground;
        public Sprite TrainnedIcon;
        public bool HasTrainned;
    }

    /// <summary>
    /// The rarity's integer value is the list index; a value past the end of the list throws.
    /// </summary>
    public  void SetLockByRare(DraIkuseiEnums.CardRarity rare)
    {
        characterPack[(int)rare].SetLock();
    }

    /// <summary>
    /// Also hides the trained mark, which SetUnlockAll does not show again; only
    /// SetCharacterBaseInfo enables it.
    /// </summary>
    public void SetAllLock()
    {
        this.TrainnedIcon.enabled = false;
        foreach(var centerChar in characterPack)
        {
            centerChar.SetLock();
        }
    }

    public void SetUnlockByRare(DraIkuseiEnums.CardRarity rare)
    {
        characterPack[(int)rare].SetUnLock();
    }
    public void SetUnlockAll()
    {
        foreach (var centerChar in characterPack)
        {
            centerChar.SetUnLock();
        }
    }

    /// <summary>
    /// The trained mark is only ever enabled here, so a row reused for an untrained character
    /// depends on SetAllLock to hide it.
    /// </summary>
    public void SetCharacterBaseInfo(UiCharacterBaseInfo data)
    {
        this.Data = data;
        this.DotIcon.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(data.DotTexture);
        this.CharacterName.text = data.Name;
        this.CardTypeName.text = data.TypeName;
        this.CardTypeIcon.sprite = data.TypeMiniIcon;
        this.TypeBackground.sprite = data.TypeBackground;
        this.TrainnedIcon.sprite = data.TrainnedIcon;
        if (data.HasTrainned)
        {
            this.TrainnedIcon.enabled = true;
        }
    }

    /// <summary>
    /// Sets only the type label and mini icon.
    /// </summary>
    public void SetType(Sprite typeMiniIcon, Sprite typeNrareBackground, string typeText)
    {
        this.CardTypeName.text = typeText;
        this.CardTypeIcon.sprite = typeMiniIcon;
    }

    /// <summary>
    /// rare is both the list index and the CardRarity value. Indexes at or past the count are
    /// ignored, for example rare 3 with three packs. The handler is chosen from IsTouchMode when
    /// this runs, so a later mode change needs SetChar again.
    /// </summary>
    public void SetChar(int rare,Sprite type,Sprite icon)
    {
        if (rare>=this.characterPack.Count)
            return;

        System.Action<DraIkuseiEnums.CardRarity> aa ;
        if (GameSetting.IsTouchMode)
        {
            aa = this.DoubleClickCheck;
        }
        else
        {
            aa = this.ShowSelectPresentPage;
        }

        this.characterPack[rare].BindClickEvent(aa);
        // The slot's Id is the row character's m_ID, which SetOnSelect later passes to the
        // preview.
        this.characterPack[rare].SetCharacter(this.Data.m_ID, (DraIkuseiEnums.CardRarity)rare,type, icon);
    }

    /// <summary>
    /// Gamepad input and the list's canvas are locked before either branch. In normal mode it opens
    /// the SelectBaseCard modal with the rarity as a query value and this row's data, then closes
    /// the selection screen. In final bug-world mode it starts the new run at once and asks for
    /// confirmation. On false it restores input, guide and long-tap state. On true it resets the
    /// present list to empty.
    /// </summary>
    public void ShowSelectPresentPage(DraIkuseiEnums.CardRarity rare)
    {
        if (!GameSetting.IsTouchMode)
        {
            AudioSystem.Common_DecideSe();
        }

        SelectBaseCharacter.Instance.SGPC.LockGamePadInput();
        SelectBaseCharacter.Instance.CanvasGroup.interactable = false;
        SelectCharacter.Instance.SetCharacter(this.Data.m_ID, (DraIkuseiEnums.CardRarity)rare,this.Data.Index);

        if (!MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            SelectCharacter.Instance.lastPickInfo.lastTitle = SelectBaseCharacter.Instance.Debug_lastSelectId;

            SelectBaseCharacter.Instance.SGPC.LockGamePadInput();

            if (SimpleGuideController.Instance)
            {
                SimpleGuideController.Instance.SkipShowGuideOnce();
            }

            Browser.ShowModal(string.Format("SelectBaseCard?rare={0}", (int)rare), new ModalOption { Param = this.Data });

            SelectBaseCharacter.Instance.DoClose();
        }
        else
        {
            MonoSingleton<DRAUserData>.Instance.StartNewIkuseiCharacter(this.Data.m_ID, rare);
            var res = Browser.ShowModal<bool>("TalentDevelopConfirm");
            // The callback gets the confirm modal's bool result.
            res.Then(delegate (bool obj)
            {
                if (!obj)
                {

                    SelectBaseCharacter.Instance.SGPC.UnlockGamePadInput(0.15f);
                    SelectBaseCharacter.Instance.CanvasGroup.interactable = true;
                    SelectBaseCharacter.Instance.ShowGuide();
                    SelectBaseCharacter.Instance.ResetLongTapLastSelect();
                }

                if (obj)
                {
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.SetUpPresentList(new System.Collections.Generic.List<int>());
                }
            });
        }
    }

    /// <summary>
    /// Walks unlocked slots in rarity order and calls SetLongTapEvent on each before comparing, so
    /// this can open the card modal as a side effect. Returns true as soon as a slot's button is
    /// DraLongTap's lastSelect.
    /// </summary>
    public bool GetCurrentSelectRank()
    {
        foreach (var characterPack in this.characterPack)
        {
            if (characterPack.isUnlock)
            {
                SetLongTapEvent(characterPack);
                if (DraLongTap.Instance.lastSelect == characterPack.button.gameObject)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces DraLongTap's single listener with one bound to the pack at rank; the pack is taken
    /// from the list now, so the listener keeps pointing at that pack.
    /// </summary>
    public void UpdateLongTapEvent(int rank)
    {
        var rarityPack = characterPack[rank];
		DraLongTap.Instance.UpdateLongTapEvent(delegate
        {
            SetLongTapEvent(rarityPack);
        });
	}

    public void ClearLongTapEvent()
    {
        DraLongTap.Instance.ClearEvent();
    }

    /// <summary>
    /// Skips when, in touch mode, this slot is not under the current press, when the card modal is
    /// already open, or when the slot is locked. Detection stops first so lastSelect cannot change
    /// while the modal is up. On close it plays a sound, shows the guide and reopens detection, but
    /// restores input and scrolling only when the modal returns false.
    /// </summary>
    public void SetLongTapEvent(CharacterPack pack)
    {
        if(GameSetting.IsTouchMode &&DraLongTap.Instance.lastSelect != pack.button.gameObject)
            return;

        if (Browser.ExistModal("DraGachaShowDrawnCardModal"))
            return;

        if(!pack.isUnlock)
            return;

        DraLongTap.Instance.CloseDetectSelecteObject();


        DraVending.Reward longTapReward = new DraVending.Reward();
        longTapReward.isCard = true;
        // Casts one enum to the other by value, so CardRarity and RewardType must share numbering
        // for card rarities.
        longTapReward.Rarity = (DraVending.RewardType)pack.Rare;
        longTapReward.RewardID = pack.Id;
        longTapReward.isUnlock = pack.isUnlock;

        SelectBaseCharacter.Instance.SGPC.LockGamePadInput();
        SelectBaseCharacter.Instance.CanvasGroup.interactable = false;
        SelectBaseCharacter.Instance.CharactersScrollRect.vertical = false;

        // For every rarity except S, the guide is hidden and its next automatic showing is skipped
        // before the modal opens.
        if (longTapReward.Rarity != DraVending.RewardType.REWARD_CARD_S)
        {
            SimpleGuideController.Instance.SkipShowGuideOnce();
            SimpleGuideController.Instance.HideGuide();
        }

        var res = Browser.ShowModal<bool>("DraGachaShowDrawnCardModal?ShowWakuBtn=true", new ModalOption { Param = longTapReward ,ClearHistory = true});
        res.Then(delegate (bool obj) 
          {
              AudioSystem.PlaySe("DRA_SE_007", false);
              if (!obj)
              {
                  SelectBaseCharacter.Instance.CanvasGroup.interactable = true;
                  SelectBaseCharacter.Instance.CharactersScrollRect.vertical = true;
                  SelectBaseCharacter.Instance.SGPC.UnlockGamePadInput(0.15f);
              }
              
              SelectBaseCharacter.Instance.ShowGuide();
              DraLongTap.Instance.OpenDetectSelecteObject();
          });
    }


    /// <summary>
    /// Used in touch mode. The first tap on a slot selects it; a second tap on the same slot plays
    /// the decide sound and opens the selection page.
    /// </summary>
    private void DoubleClickCheck(DraIkuseiEnums.CardRarity cardRarity)
    {
        if (SelectBaseCharacter.Instance.SameAsCurrentSelectingCharacter(characterPack[(int)cardRarity]))
        {
            AudioSystem.Common_DecideSe();
            this.ShowSelectPresentPage(cardRarity);
        }
        else
        {
            this.SetOnSelect((int)cardRarity);
        }
    }

    /// <summary>
    /// In touch mode selection goes through DoubleClickCheck instead, so this call does nothing
    /// there.
    /// </summary>
    public void OnCharacterMaskSelect(int cardRarity)
    {
        if (!GameSetting.IsTouchMode)
            SetOnSelect(cardRarity);
    }

    /// <summary>
    /// Stores this row and rarity on the selection screen as the last selection. The skip-sound
    /// flag is cleared on every call. On the first selection the cursor sound plays only in touch
    /// mode, and the list scrolls to this row. An unlocked slot previews its character; a locked
    /// one previews id -1 and clears the current selection.
    /// </summary>
    public void SetOnSelect(int cardRarity)
    {
        SelectBaseCharacter.Instance.SetLastSelectIconActive(false);
        if (SelectBaseCharacter.Instance != null)
        {
            SelectBaseCharacter.Instance.LastSelectCharacterIndex = Data.Index;
            SelectBaseCharacter.Instance.LastSelectCharacterRarity = cardRarity;
            if (!SelectBaseCharacter.Instance.IsFirstSelect)
            {
                if (!SelectBaseCharacter.Instance.IsNeedSkipCursorSe)
                {
                    AudioSystem.DefaultCursorSelectSe();
                }
                SelectBaseCharacter.Instance.IsNeedSkipCursorSe = false;
                // With CurrentDataLength 10, Index 9 sets IsOverSelect true and Index 8 sets it
                // false.
                SelectBaseCharacter.Instance.IsOverSelect = this.Data.Index >= SelectBaseCharacter.Instance.CurrentDataLength - 1;
            }
            else
            {
                if (GameSetting.IsTouchMode && !SelectBaseCharacter.Instance.IsNeedSkipCursorSe)
                {
                    AudioSystem.DefaultCursorSelectSe();
                }
                SelectBaseCharacter.Instance.IsNeedSkipCursorSe = false;
                SelectBaseCharacter.Instance.IsFirstSelect = false;
                var select = this.GetComponent<SimpleListItemSelecter>();
                if (select != null)
                {
                    select.SetScrollToCurrentPosition();
                }
            }
        }

        if (characterPack[cardRarity].isUnlock)
        {
            SelectCharacter.Instance.SetCharacter(characterPack[cardRarity].Id, (DraIkuseiEnums.CardRarity)cardRarity, this.Data.Index);
			SelectBaseCharacter.Instance.SetCurrentSelectingCharacter(characterPack[cardRarity]);
		}
		else
        {
            SelectCharacter.Instance.SetCharacter(-1, (DraIkuseiEnums.CardRarity)cardRarity, -1);
			SelectBaseCharacter.Instance.SetCurrentSelectingCharacter(null);
		}
        SelectBaseCharacter.Instance.SetLastSelectIconActive(true);

        var isCardUnlock = characterPack[cardRarity].isUnlock;

        // The frame-effect button is enabled only for an unlocked card.
        SelectBaseCharacter.Instance.SetWakuEffectBtn(isCardUnlock);

    }

    /// <summary>
    /// Clears every long-tap listener, because they capture this panel's packs and would otherwise
    /// outlive it.
    /// </summary>
    public void OnDestroy()
    {
        if(DraLongTap.Instance != null)
        {
            DraLongTap.Instance.ClearEvent();
        }
    }

}
