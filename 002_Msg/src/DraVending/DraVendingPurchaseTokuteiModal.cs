/*
 * Shows a fixed legal text built from eighteen localized lines in the Purchase group. Both pad
 * Enter and Cancel close it with a false result.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DraVending
{
	public class DraVendingPurchaseTokuteiModal : Modal
	{
		public TextMeshProUGUI Message;

		public SimpleGamePadCatcher SGPC;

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
			// The text is cleared first because the loop appends, and a second activation would
			// otherwise add to the previous text.
			Message.text = "";//reset
			// The {0:00} format zero-pads the index, so the keys run from tokutei_steam_text01 to
			// tokutei_steam_text18. Each line is followed by a newline, including the last.
			for (int i = 1; i <= 18; ++i)
			{
				Message.text += DataConvertBase<CommonTextManager>.Instance
					.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, string.Format("tokutei_steam_text{0:00}", i)) + "\n";
			}
			Message.gameObject.SetActive(true);
		}

		void CheckShowMode(ModalOption Option)
		{
		}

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
