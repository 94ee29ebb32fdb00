/*
 * Lists the player's purchase history. On activation it plays the open sound and sends both pad
 * Enter and Cancel to OnOk, which closes with a false result. It then loads the history from
 * PurchaseManager and reverses the stored order. Each entry fills a pooled row through
 * DraVendingPurchaseHistoryParam.SetParam. The remaining helpers build message text or a navigable
 * button list in the same way as DraVendingPurchaseResultModal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DraVending
{
	/// <summary>
	/// Has the same shape as PurchaseResultParam, which the result modal reads from Option.Param.
	/// </summary>
	public class PurchaseHistoryParam
	{
		public bool IsUseOtherMsg;
		public PurchaseMode PurchaseMode;
		public string Message;
		public bool AlignLeft;
		public List<PurchaseItemData> SelectingItem = new List<PurchaseItemData>();
	}

	public class DraVendingPurchaseHistoryModal : Modal
	{
		public TextMeshProUGUI Message;

		public SimpleGamePadCatcher SGPC;

		TextMeshProUGUI LastSelectText;

		public PoolBehaviour ItemBase;
		/// <summary>
		/// Holds the buttons made by Initialize in display order, and BindingBtnNav links
		/// neighbours by that order.
		/// </summary>
		List<Button> ItemBtnList = new List<Button>();
		
		public CanvasGroup CommonCanvasGroup;

		public CanvasGroup UnifiedCanvasGroup;

		public override void OnActivateWidget(ModalOption Option)
		{
			AudioSystem.Common_MenuOpenSe();
			CheckShowMode(Option);

			SGPC.Enter_ButtonDownAction = delegate
			{
				OnOk();
			};
			SGPC.Cancel_ButtonDownAction = delegate
			{
				OnOk();
			};

			var history = Singleton<PurchaseManager>.Instance.LoadHistory();
			// A null or empty history adds no rows.
			if (history != null && history.Count() > 0)
			{
				// ToList makes a new list, so Reverse reorders this copy and not the sequence
				// LoadHistory returned.
				var his = history.ToList();
				his.Reverse();
				foreach (var data in his)
				{
					Debug.Log($"Chara:{data.CharaId}, Rarity:{data.Rarity}, Date:{data.TimeStamp}, Item:{data.Item}");
					// Each entry takes its own row object from the ItemBase pool and relies on
					// that row carrying a DraVendingPurchaseHistoryParam component.
					GameObject obj = ItemBase.LoadOrCreate();
					DraVendingPurchaseHistoryParam pa = obj.GetComponent<DraVendingPurchaseHistoryParam>();
					pa.SetParam(data.CharaId, data.Rarity, data.WakuId, data.TimeStamp, data.Item);
				}
			}
		}

		void CheckShowMode(ModalOption Option)
		{
		}

		/// <summary>
		/// Turns each item into a name with rarity, joins the names with newlines and puts them in
		/// place of ${goods} in the "buy_result" template. For example, items A and B give "A\nB"
		/// at the placeholder. It shows the common canvas group and hides the unified one.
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
		/// Rebuilds the button list from scratch by clearing ItemBtnList and the pool, then makes
		/// one button per item name. selectingItem needs at least one entry, because the first
		/// button is dereferenced to pick the default selection.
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
		/// Links each button's up and down to the neighbour spang positions away and leaves the
		/// ends open. With three buttons, index 0 has no up and goes down to 1, index 1 links to 0
		/// and 2, and index 2 goes up to 1 with no down. A single button gets neither.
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
		/// Plays the focus sound. If another text was selected last, that one turns white. If the
		/// same text is focused again, it turns black. LastSelectText is not updated here.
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
		/// Alpha, interactable and blocksRaycasts change together, so a hidden group neither shows
		/// nor catches pointer input.
		/// </summary>
		void EnableCanvasGroup(CanvasGroup canvasGroup, bool enable)
		{
			canvasGroup.alpha = enable ? 1 : 0;
			canvasGroup.interactable = enable;
			canvasGroup.blocksRaycasts = enable;
		}

		public void OnOk()
		{
			AudioSystem.Common_MenuCloseSe();
			ModalResult = false;
			Close();
		}
	}
}
