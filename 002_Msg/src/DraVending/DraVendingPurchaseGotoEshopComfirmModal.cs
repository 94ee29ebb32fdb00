/*
 * Asks a yes/no question whose message arrives as a string in Option.Param. Yes sets ModalResult
 * to true and No or the pad's Cancel sets it to false, and both go through DoClsoe. A flag
 * suppresses the selection sound the first time OnPlaySelectingSE runs after opening.
 */
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DraVending
{
	public class DraVendingPurchaseGotoEshopComfirmModal : Modal
	{
		public TextMeshProUGUI MessageText;

		public Button YesBtn;
		public Button NoBtn;
		public SimpleGamePadCatcher SGPC;

		private bool skipSeOnceAtFirstIntoModal;

		public override void OnActivateWidget(ModalOption Option)
		{
			AudioSystem.Common_MenuOpenSe();
			skipSeOnceAtFirstIntoModal = true;
			// Option.Param must hold a string, since a direct cast of any other type throws
			// InvalidCastException.
			var message = (string)Option.Param;
			MessageText.text = message;

			YesBtn.onClick.AddListener(delegate
			{
				OnOK();
			});

			NoBtn.onClick.AddListener(delegate
			{
				OnCancle();
			});

			SGPC.Cancel_ButtonDownAction = delegate
			{
				OnCancle();
			};
		}

		void OnOK()
		{
			AudioSystem.Common_DecideSe();
			ModalResult = true;
			DoClsoe();
		}

		void OnCancle()
		{
			AudioSystem.Common_MenuCloseSe();
			ModalResult = false;
			DoClsoe();
		}

		void DoClsoe()
		{
			// Pad input is locked and the selection cleared before Close runs.
			SGPC.LockGamePadInputAndClearSelect();
			Close();
		}

		public void OnPlaySelectingSE()
		{
			//初回表示に選択カーソル音が再生されて煩わしいから最初の1回だけ再生しないようにした
			if (!skipSeOnceAtFirstIntoModal && !GameSetting.IsTouchMode)
			{
				AudioSystem.Common_SelectSe();
			}
			// The flag is cleared even when no sound played, so only the first call after
			// activation is silenced.
			skipSeOnceAtFirstIntoModal = false;
		}
	}
}
