/*
 * Lets the player choose how many cards a Unified purchase covers. Init builds one pooled option
 * per pattern: Three, Five, and Three_Onetime unless the one-time pack was already bought. It
 * skips any pattern that needs more cards than remain unlockable or that has no matching platform
 * consumable, then links the options vertically for game-pad navigation. Choosing an option closes
 * with its UnifiedPattern and backing out closes with None; ShowUnifiedCountWindow in the vending
 * system turns that result into ItemCountMax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class PurchaseOptionParam
    {
        /// <summary>
        /// When true, the one-time three-card option is not offered.
        /// </summary>
        public bool IsPurchasedOneTimePack = false;
    }
    
    public class DraVendingPurchaseCountSelectModal : Modal
    {
        private PurchaseOptionParam param;
        
        /// <summary>
        /// Have to use list because this two options can see at same time,
        /// and a one more potential pack coming soon.
        /// </summary>
        public List<DraVendingPurchaseCountSelectOption> quantityList = new List<DraVendingPurchaseCountSelectOption>();

        public PoolBehaviour OptionBase;
        public GameObject BaseContainer;
        public SimpleGamePadCatcher SGPC;

        public GameObject TaxCautionPanel;
        public TMP_Text TaxCautionText;

        public override void OnActivateWidget(ModalOption Option)
        {
            AudioSystem.Common_MenuOpenSe();

            // set param.
            param = (PurchaseOptionParam)Option.Param;
            
            Init();
        }

        private void Init()
        {
            /// <summary>
            /// Create purchase unified pattern option.
            /// </summary>
            /// <param name="pattern">purchase type</param>
            void CreateOption(UnifiedPattern pattern)
            {
                Debug.Log("[DVPCSM]@CO@1");

                // Remain card not enough, not create.
                if (!CheckRemainCardEnough(pattern)) return;

                Debug.Log("[DVPCSM]@CO@2");

                var consumables = PlatformSpecial.Instance.GetConsumableItems();
                Debug.Log("[DVPCSM]@CO@3");

                // Consumables are matched by an Id equal to the pattern's integer value; without a
                // match, no option is created.
                var target = consumables.FirstOrDefault(i => i.Id == (int) pattern);

                if (target == null) return;
                Debug.Log("[DVPCSM]@CO@4");

                var opionGo = OptionBase.LoadOrCreate(BaseContainer);
                // Options are numbered from 1 in creation order, the same numbering OnOptionSelect
                // relies on.
                opionGo.name = "Option:" + (quantityList.Count + 1);

                var dvpcso = opionGo.GetComponent<DraVendingPurchaseCountSelectOption>();

                Debug.Log("[DVPCSM]@CO@5");

                // The display text stops before the first parenthesis; for example, 'Card Set (3)'
                // becomes 'Card Set '.
                if (target.DisplayName.Contains("("))
                {
                    dvpcso.SetOptionText(
                        pattern,
                        target.DisplayName.Substring(0, target.DisplayName.IndexOf("(")));
                }
                else
                {
                    dvpcso.SetOptionText(
                        pattern,
                        target.DisplayName);
                }

                Debug.Log("[DVPCSM]@CO@6");
                dvpcso.SetCost(target.DisplayPrice);
                Debug.Log("[DVPCSM]@CO@7");

                quantityList.Add(dvpcso);
                Debug.Log("[DVPCSM]@CO@8");
            }

            // Create option base on pattern and isPurchased.
            Debug.Log("[DVPCSM]@1");
            Debug.Log("[DVPCSM]@2");
            CreateOption(UnifiedPattern.Three);
            Debug.Log("[DVPCSM]@3");
            CreateOption(UnifiedPattern.Five);
            Debug.Log("[DVPCSM]@4");
            // Creation order fixes list order, so Three comes first and gets the default focus
            // when it is offered.
            if (!param.IsPurchasedOneTimePack)
            {
                Debug.Log("[DVPCSM]@5");
                CreateOption(UnifiedPattern.Three_Onetime);
            }

            Debug.Log("[DVPCSM]@6");
            var buttons = quantityList.Select(x => x.Button).ToList();
            Debug.Log("[DVPCSM]@7");
            // Uses one column: each button points up to the previous one and down to the next. The
            // first has no up target and the last no down target; for example, with three options
            // only the middle one links both ways.
            var tempList = SetNavigation(1, buttons);
            Debug.Log("[DVPCSM]@8");

            for (var i = 0; i < tempList.Count; i++)
            {
                buttons[i].navigation = tempList[i].navigation;
            }

            Debug.Log("[DVPCSM]@9");
            SGPC.BindDefaultButtonAndAutoSelect(buttons.FirstOrDefault(), 0.2f);
            SGPC.Cancel_ButtonDownAction = () => { OnBack(); };

            Debug.Log("[DVPCSM]@10");

            // For showing tax caution.
            string incTaxString = PlatformSpecial.Instance.GetIncTaxMessage();
            TaxCautionText.text = incTaxString;
            // The tax caution is moved to be the last child of its parent.
            TaxCautionPanel.transform.SetAsLastSibling();

            // A null message hides the panel.
            if (incTaxString == null)
            {
                TaxCautionPanel.SetActive(false);
            }
        }

        private bool CheckRemainCardEnough(UnifiedPattern pattern)
        {
            int cardCount = 0;
            // Patterns not listed require 0 cards and so always pass; for example, with 4 cards
            // left, Three passes and Five is skipped.
            switch (pattern)
            {
                case UnifiedPattern.Three:
                case UnifiedPattern.Three_Onetime:
                    cardCount = 3;
                    break;
                case UnifiedPattern.Five:
                    cardCount = 5;
                    break;
            }

            var remainCardCount = GachaCardAndPresentManager.Instance.GetRemainUnlockCardCount();
            return remainCardCount >= cardCount;
        }

        private List<Button> SetNavigation(int MaxColumn, List<Button> buttons)
        {
            var btnList = buttons;

            for (var i = 0; i < btnList.Count; i++)
            {
                int num = i + 1;
                var end = btnList.Count;
                bool isTop = num <= MaxColumn;
                bool isDown = (num + MaxColumn) > end;

                var btnNavigation = btnList[i].navigation;
                // With MaxColumn 1, the entries at i - 1 and i + 1 are the list neighbours; isTop
                // and isDown keep both indexes inside the list.
                btnNavigation.selectOnUp = isTop ? null : btnList[i - MaxColumn];
                btnNavigation.selectOnDown = isDown ? null : btnList[i + MaxColumn];
                btnList[i].navigation = btnNavigation;
            }

            return btnList;
        }

        /// <summary>
        /// 指定した購入数を選択してアウトプット
        /// </summary>
        /// <param name="g"></param>
        public void OnOptionSelect(GameObject g)
        {
            AudioSystem.Common_DecideSe();

            foreach (var item in quantityList)
            {
                Debug.Log("[DVPCSM]" + item.name + "." + item.GetStringId());
            }

            Debug.Log("[DVPCSM]g:" + g.name);

            // g.GetId() is treated as a 1-based option number, matching the 'Option:N' naming, so
            // subtracting one indexes quantityList.
            var result = quantityList[g.GetId() - 1].Pattern;

            ModalResult = result;
            Close();
        }

        public void OnBack()
        {
            AudioSystem.Common_MenuCloseSe();
            // None tells the vending system to return to Common mode.
            ModalResult = UnifiedPattern.None;
            Close();
        }

        public void OnButtonSelect()
        {
            // Cursor moves are silent in touch mode.
            if (!GameSetting.IsTouchMode)
            {
                AudioSystem.Common_SelectSe();
            }
        }
    }
}
