/*
 * Shows the outcome of a purchase. CheckShowMode reads a PurchaseResultParam from Option.Param and
 * chooses the message: a free message, the "buy_result" template filled with one string, or that
 * template filled with the names of the selected items. A guide page for this modal is shown when
 * a SimpleGuideController instance exists. Both pad Enter and Cancel call OnOk, which closes with
 * a false result.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DraVending
{
	public class PurchaseResultParam
	{
		public bool IsUseOtherMsg;
		public PurchaseMode PurchaseMode;
		public string Message;
		public bool AlignLeft;
		public List<PurchaseItemData> SelectingItem = new List<PurchaseItemData>();
	}

	public class DraVendingPurchaseResultModal : Modal
	{
		public TextMeshProUGUI Message;

		public SimpleGamePadCatcher SGPC;

		TextMeshProUGUI LastSelectText;

		public PoolBehaviour ItemBase;
		public CanvasGroup CommonCanvasGroup;

		public CanvasGroup UnifiedCanvasGroup;

		/// <summary>
		/// Filled by Initialize in display order, which BindingBtnNav uses to link up and down
		/// neighbours.
		/// </summary>
		private List<Button> ItemBtnList = new List<Button>();



		public override void OnActivateWidget(ModalOption Option)
		{
			CheckShowMode(Option);
			// Unity's object test is false when the instance is null or destroyed, so the guide
			// call is skipped in either case.
			if (SimpleGuideController.Instance)
			{
				SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraVendingPurchaseResultModal");
			}

			SGPC.Enter_ButtonDownAction = delegate
			{
				OnOk();
			};
			SGPC.Cancel_ButtonDownAction = delegate
			{
				OnOk();
			};
		}

		void CheckShowMode(ModalOption Option)
		{
			// Option.Param must be a PurchaseResultParam, since a direct cast of any other type
			// throws InvalidCastException.
			var param = (PurchaseResultParam)Option.Param;
			// IsUseOtherMsg takes precedence over PurchaseMode. A mode that is neither Common nor
			// Unified leaves Message untouched.
			if(param.IsUseOtherMsg)
			{
				ShowOtherMessage(param.Message);
			}
			else if(param.PurchaseMode == PurchaseMode.Common)
			{
				ShowCommonPurchaseMessage(param.Message);
			}
			else if(param.PurchaseMode == PurchaseMode.Unified)
			{
				ShowUnifiedPurchaseMessage(param.SelectingItem);
			}

			// Only left alignment is ever set here, so a false AlignLeft keeps whatever alignment
			// the text already has.
			if(param.AlignLeft)
			{
				Message.horizontalAlignment = HorizontalAlignmentOptions.Left;
			}
		}

		/// <summary>
		/// Builds a name with rarity for each item, joins the names with newlines and substitutes
		/// them for ${goods} in the "buy_result" template. Items A and B become "A\nB" at that
		/// spot.
		/// </summary>
		void ShowUnifiedPurchaseMessage(List<PurchaseItemData> selectingItem)
		{
			EnableCanvasGroup(CommonCanvasGroup, true);
			EnableCanvasGroup(UnifiedCanvasGroup, false);

			List<string> itemStr = new List<string>();
			foreach (var selectItem in selectingItem)
			{
				var itemName = GachaCardAndPresentManager.Instance.GetNameWithRarity(selectItem.Name, selectItem.uId, selectItem.ListIndex,  (RewardType)selectItem.Rarity, selectItem.WakuId.ToString());
				itemStr.Add(itemName);
			}
			string template = DataConvertBase<CommonTextManager>.Instance
				.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, "buy_result");
			string sumItem = string.Join("\n", itemStr);
			Message.text = template.Replace("${goods}", sumItem);
		}

		/// <summary>
		/// Clears ItemBtnList and the pool, then makes one button per item name, links navigation
		/// and selects the first button. At least one item is required, because that first button
		/// is dereferenced.
		/// </summary>
		void Initialize(List<PurchaseItemData> selectingItem)
		{
			List<string> itemStr = new List<string>();
			foreach (var selectItem in selectingItem)
			{
				var itemName = GachaCardAndPresentManager.Instance.GetNameWithRarity(selectItem.Name, selectItem.uId, selectItem.ListIndex, (RewardType)selectItem.Rarity, selectItem.WakuId.ToString());
				itemStr.Add(itemName);
			}

			ItemBtnList.Clear();
			ItemBase.DestroyAll();


			foreach (var item in itemStr)
			{
				var newItem = ItemBase.LoadOrCreate();
				var newText = newItem.GetComponentInChildren<TextMeshProUGUI>();
				var newButton = newItem.GetComponent<Button>();
				newText.text = item;
				ItemBtnList.Add(newButton);
			}

			BindingBtnNav();
			var lastItem = ItemBtnList.FirstOrDefault();
			LastSelectText = lastItem.gameObject.GetComponentInChildren<TextMeshProUGUI>();
			SGPC.BindDefaultButtonAndAutoSelect(lastItem);
		}

		/// <summary>
		/// With spang 1 and three buttons, index 0 has no up and goes down to 1, index 1 goes up to
		/// 0 and down to 2, and index 2 goes up to 1 with no down.
		/// </summary>
		void BindingBtnNav()
		{
			List<Button> buttons = ItemBtnList;
			const int spang = 1; //一度に何個ボタンをスキップするか。
			for (var i = 0; i < buttons.Count; ++i)
			{
				int n = i + 1;
				int max = buttons.Count;

				bool isTopRow = n <= spang;
				bool isBottomRow = n + spang > max;

				var nav = buttons[i].navigation;
				nav.selectOnUp = isTopRow ? null : buttons[i - spang];
				nav.selectOnDown = isBottomRow ? null : buttons[i + spang];
				buttons[i].navigation = nav;
			}
		}

		/// <summary>
		/// Plays the focus sound. It whitens the previously selected text when a different one is
		/// focused, and blackens the given text when it is the same one. LastSelectText itself
		/// stays unchanged.
		/// </summary>
		public void OnFocus(TextMeshProUGUI text)
		{
			AudioSystem.PlaySe("V3_SE_001");
			if (LastSelectText != text)
			{
				LastSelectText.SetColor(Color.white);

			}
			else
			{
				text.SetColor(Color.black);
			}
		}

		void ShowCommonPurchaseMessage(string msg)
		{
			EnableCanvasGroup(CommonCanvasGroup, true);
			EnableCanvasGroup(UnifiedCanvasGroup, false);

			string template = DataConvertBase<CommonTextManager>.Instance
				.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, "buy_result");
			Message.text = template.Replace("${goods}", msg);
		}

		void ShowOtherMessage(string msg)
		{
			EnableCanvasGroup(CommonCanvasGroup, true);
			EnableCanvasGroup(UnifiedCanvasGroup, false);

			Message.text = msg;
		}

		/// <summary>
		/// Setting alpha, interactable and blocksRaycasts together keeps a hidden group from being
		/// seen or clicked.
		/// </summary>
		void EnableCanvasGroup(CanvasGroup canvasGroup, bool enable)
		{
			canvasGroup.alpha = enable ? 1 : 0;
			canvasGroup.interactable = enable;
			canvasGroup.blocksRaycasts = enable;
		}

		public void OnOk()
		{
			AudioSystem.PlaySe("V3_SE_001");
			ModalResult = false;
			Close();
		}
	}
}
