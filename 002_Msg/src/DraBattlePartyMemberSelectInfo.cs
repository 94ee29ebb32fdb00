/*
 * Drives one row of the pre-battle member selection list: it shows a character's dot image, name,
 * type art and trained mark, and holds one CharacterPack per rarity slot. SetChar wires each
 * slot's button back to this row and its modal, so that a click either switches the team member
 * directly or, in touch mode, selects first and confirms on a repeat tap. SelectThisCharacter
 * handles keyboard and gamepad focus by building nurture data for the modal's message panel. A
 * long tap opens a card detail modal, and list input and long-tap detection stay off until that
 * modal reports back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using System;

/// <summary>
/// バトル前メンバー選択_キャラクター情報
/// </summary>
public class DraBattlePartyMemberSelectInfo : MonoBehaviour
{
    /// <summary>
    /// 新UIキャラクター情報表示
    /// </summary>
    public class UiCharacterBaseInfo
    {
        /// <summary>
        /// Together with a rarity, this identifies a selection in the modal; pack click handlers
        /// read it through Data, so SetCharacterBaseInfo must run before any pack is clicked.
        /// </summary>
        public int m_ID;
        public string Name;
        public string TypeName;
        public Sprite TypeNameBG;
        /// <summary>
        /// A lookup key resolved through CharacterDataManager.GetDotTextureById, not a texture
        /// itself.
        /// </summary>
        public string DotTexture;
        public Sprite TypeMiniIcon;
        public Sprite TypeBackground;
        public Sprite TrainnedIcon;
        public Sprite UnderLine;
        /// <summary>
        /// When true, this only enables TrainnedIcon; false leaves the icon as it was, and
        /// SetAllLock is what hides it.
        /// </summary>
        public bool HasTrainned;
    }

    public RawImage          DotIcon;          // ドット絵
    public TextMeshProUGUI   CharacterName;    // キャラクター名表示
    public Image             CardTypeIcon;     // 属性アイコン
    public Image             TypeBackground;   // カード属性毎変える
    public TextMeshProUGUI   CardTypeName;     // 属性名表示
    public Image             CardTypeNameBG;   // ミニアイコンの横の部分
    /// <summary>
    /// Every image in the list receives the same UnderLine sprite.
    /// </summary>
    public List<Image>       NameUnderLine;    // 属性ごとに変える下線部分
    public Image             TrainnedIcon;
    public DraBattlePartyMemberSelectModal memberSelectModal;

    /// <summary>
    /// Stays null until SetCharacterBaseInfo is called.
    /// </summary>
    public UiCharacterBaseInfo Data = null;

    [Serializable]
    public class CharacterPack
    {
        /// <summary>
        /// Back-reference set by SetMemberInfo; the click handler reads it on every touch-mode
        /// click.
        /// </summary>
        private DraBattlePartyMemberSelectInfo memberInfo_;
        public Button button;
        public Image CenterType;         // 属性
        public Image CenterIcon;         // ドット絵
        public Image CenterLock;         // ロック部分
        public Image MemberImage;       // メンバー選択中アイコン

        /// <summary>
        /// Matches this pack's index in characterPack, because SetChar passes that index in as the
        /// rarity.
        /// </summary>
        public DraIkuseiEnums.CardRarity Rare;

        public Action<DraIkuseiEnums.CardRarity> ClickEvent;
        
        public UIPlayable UiPlayable;

        /// <summary>
        /// Set by SetChar after SetCharacter; SelectThisCharacter and the long-tap card modal read
        /// it.
        /// </summary>
        public int Id;

        public void BindClickEvent(Action<DraIkuseiEnums.CardRarity> clickEvent)
        {
            ClickEvent = clickEvent;
        }

        public void SetMemberInfo(DraBattlePartyMemberSelectInfo info)
        {
            memberInfo_ = info;
        }

        /// <summary>
        /// A null type keeps the previous type sprite, while icon is always assigned, even when it
        /// is null.
        /// </summary>
        public void SetCharacter(DraIkuseiEnums.CardRarity rare, Sprite type, Sprite icon, bool playSelectSe = true)
        {
            Rare = rare;

            if (type != null)
            {
                CenterType.sprite = type;
            }

            CenterIcon.sprite = icon;

            // Clears earlier listeners so that repeated SetChar calls do not stack several
            // handlers on one button.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                //タッチモード
                if (GameSetting.IsTouchMode)
                {
                    //同じキャラの同じレア
                    if (memberInfo_.memberSelectModal.SameAsCurrentSelectCharacter(rare, memberInfo_.Data.m_ID))
                    {
                        // A second tap on the slot that is already recorded acts as confirmation:
                        // it closes the modal without switching again.
                        AudioSystem.Common_DecideSe();
                        memberInfo_.memberSelectModal.Back();
                        return;
                    }
                    else
                    {
                        //初回以降でボタンを押したときに音をならす
                        if (!memberInfo_.memberSelectModal.IsInitializing)
                        {
                            AudioSystem.Common_SelectSe();
                        }

                        // On the first tap of a different slot, the member switches immediately,
                        // and the slot is then recorded as current so the next tap on it can match
                        // the check above.
                        ClickEvent.Invoke(Rare);
                        memberInfo_.memberSelectModal.SetSelectingCharacterInfo(rare, memberInfo_.Data.m_ID);
                        memberInfo_.memberSelectModal.SetNewSelectCharacterPack(this);
                    }
                }
                else //非タッチモード
                {
                    // Keyboard and gamepad clicks confirm at once; selection there is handled by
                    // SelectThisCharacter instead.
                    AudioSystem.Common_DecideSe();
                    ClickEvent.Invoke(Rare);
                }

            });
        }

        public void SetUnLock()
        {
            button.interactable = true;
            CenterLock.enabled = false;
            CenterLock.gameObject.SetActive(false);

            CenterType.enabled = true;
            CenterIcon.enabled = true;
        }

        public void SetLock()
        {
            button.interactable = false;

            // Navigation is a struct, so the copy must be assigned back to take effect; SetUnLock
            // does not restore these links.
            var nav = button.navigation;
            nav.selectOnUp = null;
            nav.selectOnDown = null;
            nav.selectOnLeft = null;
            nav.selectOnRight = null;
            button.navigation = nav;

            CenterLock.enabled = true;
            CenterLock.gameObject.SetActive(true);

            CenterType.enabled = false;
            CenterIcon.enabled = false;
        }
        public void PlayFocus()
        {
            UiPlayable.Play("fl_wait_on");
        }

        public void PlayNormal()
        {
            UiPlayable.Play("fl_wait");
        }

    }


    /// <summary>
    /// Indexed by (int)CardRarity, so the list order in the inspector must follow the enum order.
    /// </summary>
    public List<CharacterPack> characterPack = new();

    public void SetLockByRare(DraIkuseiEnums.CardRarity rare)
    {
        // Unlike SetChar, this has no bounds check, so an out-of-range rarity throws.
        characterPack[(int)rare].SetLock();
    }

    public void SetAllLock()
    {
        // SetUnlockAll does not turn this back on; only SetCharacterBaseInfo with HasTrainned
        // does.
        TrainnedIcon.enabled = false;

        foreach (var item in characterPack)
        {
            item.SetLock();
        }
    }

    public void SetUnlockByRare(DraIkuseiEnums.CardRarity rare)
    {
        characterPack[(int)rare].SetUnLock();
    }

    public void SetUnlockAll()
    {
        foreach (var item in characterPack)
        {
            item.SetUnLock();
        }
    }

    /// <summary>
    ///  キャラクター基本情報表示
    /// </summary>
    /// <param name="data"></param>
    public void SetCharacterBaseInfo(UiCharacterBaseInfo data)
    {
        Data = data;
        DotIcon.texture = CharacterDataManager.Instance.GetDotTextureById(data.DotTexture);
        CharacterName.text = data.Name;
        CardTypeName.text = data.TypeName;
        CardTypeIcon.sprite = data.TypeMiniIcon;
        CardTypeNameBG.sprite = data.TypeNameBG;
        TypeBackground.sprite = data.TypeBackground;
        TrainnedIcon.sprite = data.TrainnedIcon;

        //アンダーラインのアイコン変更
        for (int i=0; i< NameUnderLine.Count; i++)
        {
            NameUnderLine[i].sprite = data.UnderLine;
        }

        if ( data.HasTrainned)
        {
            TrainnedIcon.enabled = true;
        }
    }

    public void SetType(Sprite typeMiniIcon, Sprite typeNrareBackground, string typeText)
    {
        CardTypeName.text = typeText;
        CardTypeIcon.sprite = typeMiniIcon;
    }

    public void SetChar(int rare, Sprite type, Sprite icon, bool isMember, int characterId)
    {
        // Rarities with no matching slot are ignored; for example, with three packs, rare 3
        // returns here.
        if (rare >= characterPack.Count)
        {
            return;
        }

        characterPack[rare].BindClickEvent(SwitchToThisCharacter);
        characterPack[rare].SetMemberInfo(this);
        characterPack[rare].SetCharacter((DraIkuseiEnums.CardRarity)rare, type, icon);
        // Marks whether this character at this rarity is already in the party.
        characterPack[rare].MemberImage.enabled = isMember;

        characterPack[rare].Id = characterId;
    }



    public void SwitchToThisCharacter(DraIkuseiEnums.CardRarity rare)
    {
        // Uses the current Data, so the row must already show the character that the click refers
        // to.
        memberSelectModal.SwitchTeamMember(rare, Data.m_ID);
    }

    public void SelectThisCharacter(int rare)
    {
        // Touch mode selects through the pack's click handler instead, so this does nothing there.
        if (!GameSetting.IsTouchMode) // KBM/GP
        {
            AudioSystem.Common_SelectSe();
            var pack = characterPack[rare];

            //選択中の育成データを作成してメッセージ表示に渡す
            DRAUserData.CharacterIkuseiData UiBox = new DRAUserData.CharacterIkuseiData();
            UiBox.SetIkuseiCharacter(Data.m_ID, (DraIkuseiEnums.CardRarity)rare);
            // The nurture data is loaded in full before the message panel receives it.
            UiBox.DoLoadAll(false);

            memberSelectModal.SetUpOriMemberMessage(UiBox);
            
            memberSelectModal.SetSelectingCharacterInfo(pack.Rare, pack.Id);
            memberSelectModal.SetNewSelectCharacterPack(pack);
        }
    }

    public void UpdateLongTapEvent(int rank)
    {
        var pack = characterPack[rank];
        // Locked slots register no long-tap action.
        if (!pack.button.interactable)
        {
            return;
        }
        // Replaces whatever callback DraLongTap holds with one for this pack.
        DraLongTap.Instance.UpdateLongTapEvent(() => 
        {
            SetLongTapEvent(pack);
        });
    }

    public void ClearLongTapEvent()
    {
        DraLongTap.Instance.ClearEvent();
    }

    public void SetLongTapEvent(CharacterPack pack)
    {
        // Fires only if the long-tapped object is still this pack's button, which guards against
        // stale callbacks.
        if ( DraLongTap.Instance.lastSelect != pack.button.gameObject )
        {
            return;
        }
        // 多重表示防止のため、ロングタップの検出を止める
        DraLongTap.Instance.CloseDetectSelecteObject();

        // The rarity is cast straight from CardRarity to RewardType, which relies on the two enums
        // sharing numeric values.
        var cardInfo = new DraVending.Reward()
        {
            isCard = true,
            Rarity = (DraVending.RewardType)pack.Rare,
            RewardID = pack.Id,
            isUnlock = true
        };

        // Gamepad input, list interaction and scrolling stay off while the card modal is open.
        memberSelectModal.SGPC.LockGamePadInput();

        memberSelectModal.CanvasGroup.interactable = false;
        memberSelectModal.CharacterListScrollRect.vertical = false;

        // For any card other than REWARD_CARD_S, the guide is hidden and its next appearance is
        // skipped.
        if (cardInfo.Rarity != DraVending.RewardType.REWARD_CARD_S)
        {
            SimpleGuideController.Instance.SkipShowGuideOnce();
            SimpleGuideController.Instance.HideGuide();
        }

        Browser.ShowModal<bool>("DraGachaShowDrawnCardModal?ShowWakuBtn=true", new ModalOption()
        {
            Param = cardInfo,
            ClearHistory = true
        }).Then((res) =>
        {
            // Input is restored only when the modal returns false; a true result leaves the list
            // locked, although long-tap detection is reopened in both cases.
            if (!res)
            {
                memberSelectModal.CanvasGroup.interactable = true;
                memberSelectModal.CharacterListScrollRect.vertical = true;
                memberSelectModal.SGPC.UnlockGamePadInput(0.15f);
            }


            // ロングタップの検出を戻す
            DraLongTap.Instance.OpenDetectSelecteObject();
        });
    }
}
