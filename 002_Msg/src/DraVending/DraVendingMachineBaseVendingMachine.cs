/*
 * Base class for vending-machine elements. It gives them a visibility hook to override, a helper
 * that turns a CanvasGroup fully on or off, a coroutine that shows a drawn reward and waits for it
 * to close, and grid-style button navigation for gamepad input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
	//VM内の要素の親クラス
	public class DraVendingMachineBaseVendingMachine : MonoBehaviour
	{
		public virtual void VisibleVendingMachine(bool visible)
        {
		}

		public void CanvasGroupEnable(CanvasGroup cg,bool enable)
        {
			// All three properties move together, so a hidden group is also non-interactive and
			// lets raycasts pass through.
			int cgAlpha = enable ? 1 : 0;
			//interactable：控制CanvasGroup底下包含所有的UI都可不可以使用
			//blocksRaycasts：控制CanvasGroup底下包含所有的UI都能不能被射線射到
			//alpha：控制CanvasGroup底下包含所有的UI的透明度

			cg.alpha = cgAlpha;
			cg.interactable = enable;
			cg.blocksRaycasts = enable;
		}

		/// <summary>
		/// As an iterator it does nothing unless started as a coroutine, and it finishes only after
		/// the drawn-card modal's callback fires.
		/// </summary>
		public IEnumerator ShowCard(Reward reward)
		{
			var SGPC = DraVendingMachineModal.Instance.SGPC;
			SGPC.LockGamePadInputAndClearSelect(false);

			var isShowNext = false;

			// For any reward except an S card, the guide is hidden and its next automatic showing
			// is skipped.
			if (reward.Rarity != RewardType.REWARD_CARD_S)
            {
				SimpleGuideController.Instance.SkipShowGuideOnce();
				SimpleGuideController.Instance.HideGuide();
			}

            Browser.ShowModal<bool>("DraGachaShowDrawnCardModal", new ModalOption() { Param = reward })
                .Done(res =>
                {
                    isShowNext = true;
					//回復畫面
					if(DraVendingMachineModal.Instance.VendingMachineSystem.CurrentPurchaseMode == PurchaseMode.Unified)
                    {
						SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraVendingMachineModal");
					}
                    else
                    {
						SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraVendingMachineModalMulti");
					}
                });

            yield return new WaitUntil(() => isShowNext);
			isShowNext = false;
			DraVendingMachineModal.Instance.SkipRewardSeOnce();
			SGPC.UnlockGamePadInput(.15f);
		}


		#region Navigation

		/// <summary>
		///ボタンのナビゲーションを設定する
		/// </summary>
		/// <param MaxColumn="画面横に最大幾つ配置するか"></param>
		/// <param buttons="設定するボタンを持ってるリストをインプット"></param>
		/// <returns>新しいナビゲーションを持ってるボタンリストを返す</returns>
		public List<Button> SetNavigation(int MaxColumn, List<Button> buttons)
        {
			var newSetButtons = buttons;
			int gachaItemCount = newSetButtons.Count;
			// Buttons form a grid filled row by row, MaxColumn per row, and MaxColumn must be
			// above zero or the modulo throws. Example with MaxColumn 3 and 5 buttons: index 4
			// gets left to 3, up to 1 and no right or down, while index 2 gets no down because the
			// second row has no third button.
			for (int i = 0; i < newSetButtons.Count; i++)
            {
				//あんまり変数の意味なかった
				int one = i + 1;//i++
				int maxCol = gachaItemCount;//最大列
				var leftEnd = i % MaxColumn == 0;//一番左
				var rightEnd = (one % MaxColumn == 0) || !(one < maxCol);//一番右
				var upEnd = one <= MaxColumn;//一番上
				var downEnd = one + MaxColumn > maxCol;//一番下

				var nav = newSetButtons[i].navigation;//元々のナビゲーション

				//右の要素をFocusにする
				nav.selectOnRight = rightEnd ? null : newSetButtons[i + 1];
				//左の要素をFocusにする
				nav.selectOnLeft = leftEnd ? null : newSetButtons[i - 1];
				//上の要素をFocusにする
				nav.selectOnUp = upEnd ? null : newSetButtons[i - MaxColumn];
				//下の要素をFocusにする
				nav.selectOnDown = downEnd ? null : newSetButtons[i + MaxColumn];

				newSetButtons[i].navigation = nav;
			}

			// The list passed in is returned, with each button's navigation changed in place.
			return newSetButtons;
		}

		#endregion Navigation
	}
}
