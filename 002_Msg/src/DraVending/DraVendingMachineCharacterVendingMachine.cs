/*
 * Drives the character side of a vending machine screen: a left grid of character buttons and a
 * right panel showing, for the selected character, its rarity cards and nine waku cards.
 * SetupCharacterList builds the left buttons and selects the first one. SetupMachineCardList then
 * rebuilds the right panel, puts its cards into the vending machine system's reward list and wires
 * gamepad navigation. Each rebuild blanks the slanted character images and sets a timer, and
 * Update fills those images once the timer ends. The selection, click, long-tap and mask handlers
 * lead to a purchase, a card preview or a cursor, depending on touch mode.
 */
namespace DraVending
{
    using System.Collections.Generic;
    using System.Linq;
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;

    public class DraVendingMachineCharacterVendingMachine : DraVendingMachineBaseVendingMachine
    {
        /// <summary>
        /// Column count that SetNavigation uses to lay the character buttons out as a grid for
        /// directional navigation.
        /// </summary>
        public int LeftPanelMaxColumn = 5;

        [Header("=====【 dodo Chara 】=====")]
        [Space(15)]
        public CanvasGroup LeftCanvasGroup;
        /// <summary>
        /// Character buttons keyed by sprite id and rebuilt by SetupCharacterList; Add throws if
        /// two characters share a sprite id.
        /// </summary>
        public Dictionary<string, DraVendingMachineCharacterSelectButton> CharaBtnDic = new Dictionary<string, DraVendingMachineCharacterSelectButton>();
        /// <summary>
        /// Sprite id of the character whose cards are shown; SetupMachineCardList sets it, and the
        /// name text and GetSelectingButton read it.
        /// </summary>
        public string CurrSelectCharaSpriteId;
        public PoolBehaviour CharaBaseBtn;

        [Header("【 Text 】")]
        public TMPro.TextMeshProUGUI CharaNameText;

        [Header("=====【 Chara Card 】=====")]
        [Space(15)]
        public CanvasGroup RightCanvasGroup;
        /// <summary>
        /// Rarity cards shown above the waku cards; the navigation code indexes entries 0 to 2, so
        /// three are expected.
        /// </summary>
        public DraVendingMachineCharacterRarityBase[] TopThreeCard;
        /// <summary>
        /// Start indices into the right-panel button list that decide which top card a waku button
        /// moves up to: entries 0 to 1 for the first card, 1 to 2 for the second, and entry 2 up to
        /// the column count for the third.
        /// </summary>
        public List<int> UptoWhichTopThreeButtonList;
        public int RightPanelMaxColumn = 5;
        /// <summary>
        /// Waku cards keyed by number 1 to 9; after a rebuild the WR number maps to WrWakuCard
        /// instead of the hidden pooled card.
        /// </summary>
        public Dictionary<int, DraVendingMachineWakuCardBase> WakuCards = new Dictionary<int, DraVendingMachineWakuCardBase>();
        public PoolBehaviour WakuCardBaseBtn;
        /// <summary>
        /// Card that takes over the pooled WR card's state and always sits last in the right-panel
        /// navigation.
        /// </summary>
        public DraVendingMachineWakuCardBase WrWakuCard;
        /// <summary>
        /// Lets Update run SetSlantedUi only once per rebuild.
        /// </summary>
        private bool isSetSlantedUi;

        [Header("=====【 Other 】=====")]
        [HideInInspector]
        public bool skipPlaySelectingSeOnce_dotChara;

        [HideInInspector]
        public bool skipPlaySelectingSeOnce_reward;
        /// <summary>
        /// Seconds between a card-list rebuild and the filling of the slanted UI.
        /// </summary>
        public float delayTime = 0.2f;
        private Timer<string> timer_ = new Timer<string>();
        /// <summary>
        /// Touch-mode mask card whose cursor is showing, so the next tap can deselect it.
        /// </summary>
        private DraVendingMachineSimpleReward lastClickMaskBtnInfo_;

        public override void VisibleVendingMachine(bool visible)
        {
            CanvasGroupEnable(LeftCanvasGroup, visible);
            CanvasGroupEnable(RightCanvasGroup, visible);
        }

        public void Update()
        {
            // Once the timer set by ResetSlantedUi has ended and the images haven't been filled
            // yet, this fills them and sets the flag so it doesn't repeat until the next rebuild.
            if (this.timer_.IsEndTime("changeCharacterSlantedUi") && !isSetSlantedUi)
            {
                SetSlantedUi();
                isSetSlantedUi = true;
            }
        }

        public void SetupCharacterList(DraIkuseiEnums.ProductTag version)
        {
            CharaBtnDic.Clear();
            CharaBaseBtn.DestroyAll();

            var list = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListByTitle(version);

            // For V1 the first character moves to the end, so A, B, C becomes B, C, A; an empty
            // list throws here.
            if (version.Equals(DraIkuseiEnums.ProductTag.V1))
            {
                list.Add(list[0]);
                list.RemoveAt(0);
            }
            for (int i = 0; i < list.Count; i++)
            {
                var charaBtn = CharaBaseBtn.LoadOrCreate();
                charaBtn.name = $"{list[i].Name}:{list[i].SpriteId}";

                var _charaBtn = charaBtn.GetComponent<DraVendingMachineCharacterSelectButton>();

                _charaBtn.Initialize(list[i].SpriteId);
                CharaBtnDic.Add(list[i].SpriteId, _charaBtn);
            }

            // The first button's id becomes the initial selection, and the CharaBtnDic lookup
            // below needs it to equal the sprite id that button was keyed by; First throws when no
            // character was added.
            string id = CharaBtnDic.Values.First().GetId().ToString();
            // SetupMachineCardList has to run first because it sets CurrSelectCharaSpriteId, which
            // SetCharaNameText reads.
            SetupMachineCardList(id);
            SetCharaNameText();

            BindLeftPanelBtnNavigation();
            // Makes the next OnCharaBtnSelect call skip the select sound once outside touch mode.
            skipPlaySelectingSeOnce_dotChara = true;
            DraVendingMachineModal.Instance.SGPC.BindDefaultButtonAndAutoSelect(CharaBtnDic[id].Button);
        }

        public void SetupMachineCardList(string selectCharaSpriteId)
        {
            var system = DraVendingMachineModal.Instance.VendingMachineSystem;
            // The system's reward list is rebuilt from scratch with this character's top cards and
            // waku cards.
            system.AllRewardBtn.Clear();

            CurrSelectCharaSpriteId = selectCharaSpriteId;
            CharaBtnDic.Values.ToList().ForEach(x => x.SetOnFocusOrNot(false));
            // Throws if the id has no button.
            CharaBtnDic[selectCharaSpriteId].SetOnFocusOrNot(true);

            WakuCards.Clear();
            WakuCardBaseBtn.DestroyAll();

            var charaId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(selectCharaSpriteId).m_ID;
            var isOwnedList = GachaCardAndPresentManager.Instance.CheckCharaCardEachRarityIsOwnedOrNotByCharaId(charaId);
            isOwnedList.RemoveAt(0); //先把不是自己角色的清掉

            #region SetTopThreeCard

            // Top card i takes ownership entry i, and waku card i below takes entry 2 + i, so waku
            // 1 reads entry 3 and waku 9 reads entry 11; the list therefore needs at least twelve
            // entries after the removal.
            for (int i = 0; i < TopThreeCard.Length; i++)
            {
                // ShowCharacterCard parses this name: CharaCard_:12 split on ':' gives CharaCard_,
                // and then split on '_' gives CharaCard.
                TopThreeCard[i].gameObject.name = "CharaCard_:" + selectCharaSpriteId;
                TopThreeCard[i].Initialize(selectCharaSpriteId, isOwnedList[i]);
                system.AllRewardBtn.Add(TopThreeCard[i]);
            }
            DraVendingMachineWakuCardBase wrWaku = null;
            var wr = -1;
            // If several cards report IsWr, the last of them ends up in wrWaku and wr.
            for (int i = 1; i <= 9; i++)
            {
                var wakuCardBtn = WakuCardBaseBtn.LoadOrCreate();
                var wakuCard = wakuCardBtn.GetComponent<DraVendingMachineWakuCardBase>();

                // For a name such as WakuCard_12:3, ShowCharacterCard reads WakuCard and
                // OnWakuImgSelect reads the sprite id 12.
                wakuCardBtn.name = $"WakuCard_{selectCharaSpriteId}:{i}";
                // int.Parse throws if the sprite id isn't numeric.
                wakuCard.Initialize(int.Parse(selectCharaSpriteId), i, isOwnedList[2 + i]);

                if (wakuCard.IsWr)
                {
                    wrWaku = wakuCard;
                    wr = i;
                }

                WakuCards.Add(i, wakuCard);
                system.AllRewardBtn.Add(wakuCard);
            }

            if (wrWaku != null)
            {
                // 让WR卡永远跑到最后一个
                wrWaku.transform.SetAsLastSibling();
            }
            // Bound before the swap below; it skips IsWr cards in WakuCards and appends
            // WrWakuCard's button instead.
            BindRightPanelBtnNavigation();
            #endregion

            // Runs while WakuCards still holds the pooled WR card; it blanks the images and sets
            // the timer that makes Update fill them later.
            ResetSlantedUi();
            #region WakuCard

            if (wrWaku != null)
            {
                // The pooled WR card is replaced by WrWakuCard: its state is copied, their
                // visibility is swapped, its WakuCards slot points at WrWakuCard and the reward
                // list entry is exchanged.
                WrWakuCard.CopyFrom(wrWaku);
                WrWakuCard.gameObject.SetActive(true);
                wrWaku.gameObject.SetActive(false);

                if (wr != -1)
                {
                    WakuCards[wr] = WrWakuCard;
                }

                system.AllRewardBtn.Remove(wrWaku);
                system.AllRewardBtn.Add(WrWakuCard);
            }

            #endregion
        }
        private void ResetSlantedUi()
        {
            var randomUiList = DraVendingMachineModal.Instance.SlantedUiCatcher.TopThreeUiItems;
            var randomUiList2 = DraVendingMachineModal.Instance.SlantedUiCatcher.WakuCardUiItems;

            // Puts the non-WR cards first and the WR card last to match the slanted UI slots, and
            // numbers them from 1, so nine cards get ListIndex 1 to 9 with the WR card at 9.
            var cacheList = WakuCards.Values.ToList().FindAll(x => !x.IsWr).ToList();
            var wrCard = WakuCards.Values.ToList().Find(x => x.IsWr);
            cacheList.Add(wrCard);

            cacheList.ForEach(x => x.ListIndex = (cacheList.IndexOf(x) + 1).ToString());
            var rewards = cacheList.Select(x => (DraVendingMachineSimpleReward)x).ToList();

            foreach (var rui in randomUiList)
            {
                // Stops any tween and hides each image until SetSlantedUi fills it.
                DOTween.Kill(rui.CharaCanvasGroup.alpha);
                rui.CharaCanvasGroup.alpha = 0f;

            }
            foreach (var rui in randomUiList2)
            {
                DOTween.Kill(rui.CharaCanvasGroup.alpha);
                rui.CharaCanvasGroup.alpha = 0f;
                InitSlantedBackground(randomUiList2, rewards);
            }

            // With the flag cleared and the timer set, Update calls SetSlantedUi once delayTime
            // seconds later, 0.2 by default.
            this.isSetSlantedUi = false;
            this.timer_.SetTimerWithSeconds("changeCharacterSlantedUi", delayTime);
        }

        private void InitSlantedBackground(List<SlantedCharacterUiItem> slantedUIs, List<DraVendingMachineSimpleReward> rewards)
        {
            // Loops over the UI slots, so rewards needs at least as many entries, or the index
            // throws.
            var rewardCount = slantedUIs.Count;
            for (int i = 0; i < rewardCount; i++)
            {
                var ui = slantedUIs[i];
                var reward = rewards[i];

                var uiData = new UiData
                {
                    uId = reward.uId.ToString(),
                    WakuId = reward.WakuId,
                    Rarity = reward.Rarity,
                    isUnlock = reward.IsUnlock,
                };

                ui.SetWakuCardBackground(uiData);
            }
        }
        private void SetSlantedUi()
        {
            if (DraVendingMachineModal.Instance.SlantedUiCatcher != null)
            {
                // Refreshes the catcher's characters before its item lists are read.
                DraVendingMachineModal.Instance.SlantedUiCatcher.InitCharacter();
            }

            var randomUiList = DraVendingMachineModal.Instance.SlantedUiCatcher.TopThreeUiItems;
            var rewardsTopThree = TopThreeCard.Select(x => (DraVendingMachineSimpleReward)x).ToList();
            // The top-three slots take the rarity cards in array order.
            InitSlantedUi(randomUiList, rewardsTopThree);

            var cacheList = WakuCards.Values.ToList()
                .FindAll(x => !x.IsWr).ToList();

            var wrCard = WakuCards.Values.ToList().Find(x => x.IsWr);

            cacheList.Add(wrCard);
            // Uses the same order as ResetSlantedUi, so each slot gets the card it already has a
            // background for.
            cacheList.ForEach(x => x.ListIndex = (cacheList.IndexOf(x) + 1).ToString());

            var randomUiList2 = DraVendingMachineModal.Instance.SlantedUiCatcher.WakuCardUiItems;
            var rewardsWakuThree = cacheList.Select(x => (DraVendingMachineSimpleReward)x).ToList();
            InitSlantedUi(randomUiList2, rewardsWakuThree);

            DraVendingMachineModal.Instance.VendingMachineSystem.CheckSelectingList();
        }

        private void InitSlantedUi(List<SlantedCharacterUiItem> slantedUIs, List<DraVendingMachineSimpleReward> rewards)
        {
            // Each reward gets an image, an animation chosen by its unlock state and a link back
            // to its slot through SetSlantedUI; as in InitSlantedBackground, rewards must be at
            // least as long as slantedUIs.
            var rewardCount = slantedUIs.Count;
            for (int i = 0; i < rewardCount; i++)
            {
                var ui = slantedUIs[i];
                var reward = rewards[i];
                var uiData = new UiData
                {
                    uId = reward.uId.ToString(),
                    WakuId = reward.WakuId,
                    Rarity = reward.Rarity,
                    isUnlock = reward.IsUnlock
                };
                ui.InitImage(uiData);
                ui.InitAni(uiData.isUnlock);
                rewards[i].SetSlantedUI(ui);

            }

            // Refreshes WrWakuCard from whichever card in WakuCards reports IsWr.
            var WrWaku = WakuCards.Values.ToList().Find(x => x.IsWr);
            if (WrWaku != null)
            {
                WrWakuCard.CopyFrom(WrWaku);
            }
        }

        public void BindLeftPanelBtnNavigation()
        {
            // SetNavigation lays the buttons out in LeftPanelMaxColumn columns, and the results
            // are copied back by position, which relies on ElementAt(i) giving entries in the same
            // order as Values.
            var buttonsLeft = this.CharaBtnDic.Values.ToList().Select(x => x.Button).ToList();
            var newNav = SetNavigation(this.LeftPanelMaxColumn, buttonsLeft);
            for (int i = 0; i < this.CharaBtnDic.Count; i++)
            {
                var kv = this.CharaBtnDic.ElementAt(i);
                kv.Value.Button.navigation = newNav[i].navigation;
            }
        }

        public void BindRightPanelBtnNavigation()
        {
            var buttonsRight = new List<Button>();
            // Non-WR waku buttons in key order with WrWakuCard's button appended, so the WR button
            // is always the last grid cell.
            buttonsRight = WakuCards.Values.ToList().FindAll(x => !x.IsWr).Select(x => x.BuyBtn).ToList();
            var wrBtn = WrWakuCard.BuyBtn;
            buttonsRight.Add(wrBtn);

            var rightMaxColumn = this.RightPanelMaxColumn;
            // The returned list is the same instance, with navigation now set on its buttons.
            buttonsRight = SetWakuBtnNavigation(RightPanelMaxColumn, buttonsRight);

            //綁定角色卡上面，要按到幾號waku card的按鈕才會下去

            //第一章角色卡
            for (int i = 0; i < buttonsRight.Count; i++)
            {
                // Only positions 0, rightMaxColumn / 2 and rightMaxColumn - 1 do anything, which
                // is 0, 2 and 4 with 5 columns; each top card moves down to that button. With
                // starts such as 0, 2, 3, buttons 0 and 1 move up to card 0, button 2 to card 1,
                // and buttons 3 and 4 to card 2.
                if (i == 0)
                {
                    var navA = TopThreeCard[0].BuyBtn.navigation;
                    navA.selectOnDown = buttonsRight[i];
                    TopThreeCard[0].BuyBtn.navigation = navA;
                    for (int j = UptoWhichTopThreeButtonList[0]; j < UptoWhichTopThreeButtonList[1]; j++)
                    {
                        var nav = buttonsRight[j].navigation;
                        nav.selectOnUp = TopThreeCard[0].BuyBtn;
                        buttonsRight[j].navigation = nav;
                    }
                }
                //第二张角色卡
                else if (i == rightMaxColumn / 2)
                {
                    var navA = TopThreeCard[1].BuyBtn.navigation;
                    navA.selectOnDown = buttonsRight[i];
                    TopThreeCard[1].BuyBtn.navigation = navA;
                    for (int j = UptoWhichTopThreeButtonList[1]; j < UptoWhichTopThreeButtonList[2]; j++)
                    {
                        var nav = buttonsRight[j].navigation;
                        nav.selectOnUp = TopThreeCard[1].BuyBtn;
                        buttonsRight[j].navigation = nav;
                    }
                }
                //第三张角色卡
                else if (i == rightMaxColumn - 1)
                {
                    // With 2 columns, rightMaxColumn / 2 and rightMaxColumn - 1 are both 1, so the
                    // second branch takes that position and the third card gets no links.
                    var navA = TopThreeCard[2].BuyBtn.navigation;
                    navA.selectOnDown = buttonsRight[i];
                    TopThreeCard[2].BuyBtn.navigation = navA;
                    for (int j = UptoWhichTopThreeButtonList[2]; j < rightMaxColumn; j++)
                    {
                        var nav = buttonsRight[j].navigation;
                        nav.selectOnUp = TopThreeCard[2].BuyBtn;
                        buttonsRight[j].navigation = nav;
                    }
                }
            }
        }
        /// <summary>
        /// Links each button to its left, right, up and down neighbours in a row-major grid of
        /// MaxColumn columns, using the 1-based position num.
        /// </summary>
        public List<Button> SetWakuBtnNavigation(int MaxColumn, List<Button> buttons)
        {

            List<Button> newBtnList = buttons;

            for (int i = 0; i < newBtnList.Count; i++)
            {
                int num = i + 1;
                int btnCount = newBtnList.Count;

                // With 9 buttons and 5 columns, index 3 (num 4) moves down to index 8, index 8 has
                // no right neighbour because it is last, and index 4 has no down neighbour until
                // the override below. MaxColumn must be above 1, because num % 1 is never 1 and
                // the first button would then read index -1.
                bool num1 = num % MaxColumn == 1;
                bool isInvalid = num % MaxColumn == 0 || !(num < btnCount);
                bool isTopBtn = num <= MaxColumn;
                bool isLeftCorner = num + MaxColumn > btnCount;

                var nav = newBtnList[i].navigation;
                nav.selectOnRight = isInvalid ? null : newBtnList[i + 1];
                nav.selectOnLeft = num1 ? null : newBtnList[i - 1];
                nav.selectOnUp = isTopBtn ? null : newBtnList[i - MaxColumn];
                nav.selectOnDown = isLeftCorner ? null : newBtnList[i + MaxColumn];

                // Index 4, the end of the first row with five columns, moves down to the last
                // button, the WR cell, and the last button moves up to index 4 instead of index 3;
                // this needs at least five buttons, or the last button's up lookup is out of
                // range.
                if (i == 4)
                {
                    nav.selectOnDown = newBtnList.Last();
                }
                if (i == newBtnList.Count - 1)
                {
                    nav.selectOnUp = newBtnList[4];
                }

                newBtnList[i].navigation = nav;
            }

            return newBtnList;
        }

        public void OnCharaBtnSelect(GameObject g)
        {
            // The select sound plays unless a skip was requested, and touch mode always plays it;
            // the flag is cleared either way.
            if (!skipPlaySelectingSeOnce_dotChara || GameSetting.IsTouchMode) AudioSystem.Common_SelectSe();
            skipPlaySelectingSeOnce_dotChara = false;

            // Every selection change rebuilds the whole right panel for that character.
            SetupMachineCardList(g.GetId().ToString());
            SetCharaNameText();
        }

        private void SetCharaNameText()
        {
            CharaNameText.text = CharaBtnDic[CurrSelectCharaSpriteId].CharaName;
        }

        public void OnCharaBtnClick(GameObject g)
        {
            // Only non-touch input moves focus to the right panel. The left panel is dimmed to
            // half alpha and locked, the current panel switches to the right, the guide container
            // is shown and the first top card's buy button gets focus. BackToLeftPanel restores
            // the alpha and interaction.
            if (!GameSetting.IsTouchMode)
            {
                AudioSystem.Common_DecideSe();

                LeftCanvasGroup.alpha = 0.5f;
                LeftCanvasGroup.interactable = false;
                LeftCanvasGroup.blocksRaycasts = false;
                DraVendingMachineModal.Instance.CurrentPanel = Panel.RightPanel;

                // Throws if the guide cache has no base_left_button entry.
                SimpleGuideController.Instance.GuideIndexCache["base_left_button"].Container.SetActive(true);

                skipPlaySelectingSeOnce_reward = true;
                DraVendingMachineModal.Instance.SGPC.BindDefaultButtonAndAutoSelect(TopThreeCard[0].BuyBtn);
            }
        }

        public void OnTopThreeCardSelect(DraVendingMachineCharacterRarityBase RarityBase)
        {
            //ACT10.28-e PGL-3598 複数枚持ち時の購入画面の演出を追加
            var simpleReward = RarityBase;
            CheckDoclickAni(simpleReward);
            DraVendingMachineModal.Instance.VendingMachineSystem.BuyItem(simpleReward);
        }

        public void UpdateLongTapEvent(DraVendingMachineSimpleReward card)
        {
            // No long-tap preview is set up while the modal can't be interacted with.
            if (!DraVendingMachineModal.Instance.CanvasGroup.interactable)
                return;

            DraLongTap.Instance.UpdateLongTapEvent(() =>
            {
                this.ShowCharacterCard(card.gameObject);
            });
        }

        public void ClearLongTapEvent()
        {
            DraLongTap.Instance.ClearEvent();
        }
        public void OnWakuCardSelect(GameObject g)
        {
            // Looked up by waku number, so after a rebuild the WR number gives WrWakuCard.
            var wakuCard = WakuCards[g.GetId()];
            //ACT10.28-e PGL-3598 複数枚持ち時の購入画面の演出を追加
            var simpleReward = wakuCard;
            CheckDoclickAni(simpleReward);
            DraVendingMachineModal.Instance.VendingMachineSystem.BuyItem(wakuCard);
        }

        public void CheckDoclickAni(DraVendingMachineSimpleReward reward)
        {
            // The click animation plays in every purchase mode except Pulldown.
            if (DraVendingMachineModal.Instance.VendingMachineSystem.CurrentPurchaseMode != PurchaseMode.Pulldown)
            {
                reward.PlayOnClickAni();
                return;
            }
        }

        public void ShowCharacterCard(GameObject g)
        {
            // Chooses the preview by the name prefix: CharaCard_:12 gives CharaCard, WakuCard_12:3
            // gives WakuCard, and any other name does nothing.
            var split = g.name.Split(':')
                        .First().Split('_').First();
            if (split == "CharaCard")
            {
                OnCharaImgSelect(g.GetComponent<DraVendingMachineCharacterRarityBase>());
            }
            else if (split == "WakuCard")
            {
                OnWakuImgSelect(g);
            }
        }

        public void OnCharaImgSelect(DraVendingMachineCharacterRarityBase rarityBase)
        {
            var charaId = DataConvertBase<CharacterDataManager>.Instance
                          .GetCharacterBySpriteId(rarityBase.gameObject.GetId().ToString()).m_ID;

            // cardRarity is cast straight to RewardType, so the two must share numeric values.
            var reward = new Reward
            {
                isCard = true,
                RewardID = charaId,
                Rarity = (RewardType)rarityBase.cardRarity,
                isUnlock = rarityBase.IsUnlock
            };
            StartCoroutine(ShowCard(reward));
        }

        public void OnWakuImgSelect(GameObject g)
        {
            // For WakuCard_12:3 this gives 12, the sprite id; g.GetId below supplies the key into
            // WakuCards.
            var split = g.name.Split(':')
                        .First().Split('_').Last();

            var charaId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(split).m_ID;

            var reward = new Reward
            {
                isCard = true,
                RewardID = charaId,
                Rarity = RewardType.REWARD_WAKU_CARD,
                WakuCardID = g.GetId(),
                isUnlock = WakuCards[g.GetId()].IsUnlock
            };

            StartCoroutine(ShowCard(reward));
        }

        public void BackToLeftPanel()
        {
            // Makes the next character selection skip the select sound once outside touch mode.
            skipPlaySelectingSeOnce_dotChara = true;
            AudioSystem.Common_CancelSe();

            LeftCanvasGroup.alpha = 1f;
            LeftCanvasGroup.interactable = true;
            LeftCanvasGroup.blocksRaycasts = true;
        }

        public Button GetSelectingButton()
        {
            return CharaBtnDic[CurrSelectCharaSpriteId].Button;
        }

        public void MaskBtnOnClick(DraVendingMachineSimpleReward btnInfo)
        {
            // Acts only in touch mode and only for locked cards. The previous mask's cursor and
            // deselect animation are cleared before the new cursor is shown, so tapping the same
            // card twice deselects it and then selects it again.
            if(GameSetting.IsTouchMode == false) return;
            if(btnInfo.IsUnlock) return;
            if(lastClickMaskBtnInfo_ != null)
            {
                DeSelectMaskBtn(lastClickMaskBtnInfo_);
            }
            SelectMaskBtn(btnInfo);
            lastClickMaskBtnInfo_ = btnInfo;
        }
        public void MaskBtnOnSelect(DraVendingMachineSimpleReward btnInfo)
        {
            // This is the controller path, where selecting a card shows its cursor with a sound;
            // taps go through MaskBtnOnClick.
            if(GameSetting.IsTouchMode == true) return;
            AudioSystem.Common_SelectSe();
            SelectMaskBtn(btnInfo);
        }
        private void SelectMaskBtn(DraVendingMachineSimpleReward btnInfo)
        {
            btnInfo.VisableCursor(true);
        }
        public void MaskBtnOnDeselect(DraVendingMachineSimpleReward btnInfo)
        {
            if(GameSetting.IsTouchMode == true) return;

            DeSelectMaskBtn(btnInfo);
        }
        private void DeSelectMaskBtn(DraVendingMachineSimpleReward btnInfo)
        {
            btnInfo.PlayDeslectAni();
            btnInfo.VisableCursor(false);    
        }
    }

}
