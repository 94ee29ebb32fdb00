/*
 * Asks the player to confirm a one- or ten-turn draw and reports the answer as ModalResult when it
 * closes. OnActivateWidget reads the gacha type, turn count and default-button choice from the
 * ModalOption, then Initialize picks and fills the localized message. SettingSGPCAction binds
 * gamepad focus to the default button and routes gamepad cancel to OnBack. OnOk and OnBack both
 * lock gamepad input, stop raycasts, play a sound, and close only after the pressed button's
 * "fl_ok" animation finishes.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class DraGachaMachineConfirmationModal : Modal
    {
        public SimpleGamePadCatcher SGPC;

        /// <summary>
        /// Indexed by (int)gachaType, so both key lists need one entry per gacha type and gachaType
        /// must be 0–2.
        /// </summary>
        private List<string> oneConfirmLanguageKey = new List<string>
        {
            "msg_mmm",
            "msg_mkm",
            "msg_gmkm"
        };

        private List<string> tenConfirmLanguageKey = new List<string>
        {
            "msg_mmm_10",
            "msg_mkm_10",
            "msg_gmkm_10"
        };

        public TextMeshProUGUI massage;
        public int turn;
        public GachaType gachaType;
        public Button DefualtBtn;
        public Button NoBtn;
        public Button YesBtn;
        public CanvasGroup CanvasGroup;

        //無視「初次進入modal時」立刻觸發的選取目標改變音效
        private bool skipSeOnceAtFirstIntoModal;

        /// <summary>
        /// Param must hold a GachaType; the caller passes its int gachaType and this cast converts
        /// it back.
        /// </summary>
        public override void OnActivateWidget(ModalOption Option)
        {
            skipSeOnceAtFirstIntoModal = true;
            gachaType = (GachaType)Option.Param;
            turn = Option.GetIntParam("turn", 0);
            // Only the exact value "No" changes DefualtBtn; any other value, or a missing one,
            // leaves the button already assigned.
            if (Option.GetStringParam("defaultBtn", "Yes").Equals("No"))
            {
                DefualtBtn = NoBtn;
            }
            Initialize();
        }

        public void SettingSGPCAction()
        {
            SGPC.BindDefaultButtonAndAutoSelect(DefualtBtn, 0.0f, false);
            SGPC.Cancel_ButtonDownAction = () =>
            {
                OnBack();
            };
        }

        private void Initialize()
        {
            string languageKey = "";
            // Only a turn of exactly 1 uses the single-draw list; every other count, including 0,
            // uses the ten-draw list.
            if (turn == 1)
            {
                languageKey = oneConfirmLanguageKey[(int)gachaType];
            }
            else
            {
                languageKey = tenConfirmLanguageKey[(int)gachaType];
            }

            string tempText = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, languageKey);
            string timeStr = turn.ToString();
            // The placeholder is replaced with the turn count, so turn 10 puts "10" into the
            // message.
            tempText = tempText.Replace("${gold}", timeStr);
            massage.text = tempText;
        }

        /// <summary>
        /// Setting ModalResult before the animation means the value is already set when Close runs
        /// in the completion callback.
        /// </summary>
        public void OnOk()
        {
            SGPC.LockGamePadInputAndClearSelect(true);
            ModalResult = true;
            CanvasGroup.blocksRaycasts = false;
            AudioSystem.Common_DecideSe();
            YesBtn.GetComponent<UIPlayable>().Play("fl_ok", () => { Close(null); });
        }

        public void OnBack()
        {
            SGPC.LockGamePadInputAndClearSelect(true);
            ModalResult = false;
            CanvasGroup.blocksRaycasts = false;
            AudioSystem.Common_CancelSe();
            NoBtn.GetComponent<UIPlayable>().Play("fl_ok", () => { Close(null); });
        }

        /// <summary>
        /// The first selection change after activation is silent, and in touch mode no selection
        /// sound plays at all.
        /// </summary>
        public void OnPlaySelectingSE()
        {
            if (!skipSeOnceAtFirstIntoModal && !GameSetting.IsTouchMode)
            {
                AudioSystem.Common_SelectSe();
            }

            skipSeOnceAtFirstIntoModal = false;
        }
    }
}
