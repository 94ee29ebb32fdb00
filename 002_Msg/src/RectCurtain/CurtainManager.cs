/*
 * Chooses a curtain theme each frame from the active game mode and pushes it to every Curtain, and
 * hides the bottom curtain while a message window shows. UpdateGame gets a prefix from GetPrefix,
 * which also rewrites the public mode flags as a side effect. It then hands the shared Info to
 * each curtain. UpdateCurtain instead applies an explicit texture setting to all curtains.
 * Curtains is indexed by Curtain.Position, so its order must follow that enum.
 */
using Msg;
using UnityEngine;

namespace RectCurtain
{
    public class CurtainManager : MonoBehaviourEx, IGameUpdate
    {
        public UnityEngine.U2D.SpriteAtlas CurtainAtlas;
        public System.Collections.Generic.List<Curtain> Curtains = new System.Collections.Generic.List<Curtain>();

        /// <summary>
        /// One Info is reused for every curtain and every call. Atlas is set once in Awake, and
        /// Prefix is overwritten on each UpdateGame.
        /// </summary>
        private Curtain.Info info_ = new Curtain.Info();

        /// <summary>
        /// Public mode flags, recomputed by GetPrefix on every UpdateGame call.
        /// </summary>
        public bool IsSaiban = false;
        public bool isGiron = false;
        public bool isPanic = false;
        public bool isHanron = false;

        /// <summary>
        /// Debug helpers that shift every curtain 50 units along local x.
        /// </summary>
        public void DebugMoveRight()
        {
            foreach (var curtain in Curtains)
            {
                curtain.transform.SetLocalPositonX(
                    curtain.transform.localPosition.x + 50f);
            }
        }
        public void DebugMoveLeft()
        {
            foreach (var curtain in Curtains)
            {
                curtain.transform.SetLocalPositonX(
                    curtain.transform.localPosition.x - 50f);
            }
        }

        void Awake()
        {
            info_.Atlas = CurtainAtlas;
        }

        /// <summary>
        /// True if any casino view or minigame is active; the checks stop at the first active one.
        /// </summary>
        private bool isCasino(UpdateFrame mes)
        {
            var gameManager = SerializedMonoSingleton<GameManager>.Instance;
            if (gameManager.GetGameView<CasinoTitleView>().UpdateFrame.IsActive)
            {
                return true;
            }
            if (gameManager.GetGameView<CasinoOddsView>().UpdateFrame.IsActive)
            {
                return true;
            }
            if (mes.CasinoPrizeExchange.IsActive)
            {
                return true;
            }
            if (gameManager.GetGameView<CasinoResultView>().UpdateFrame.IsActive)
            {
                return true;
            }
            if (mes.SlotMachine.IsActive)
            {
                return true;
            }
            if (mes.SakeNoTukamidori.SakeTukaGame.IsActive)
            {
                return true;
            }
            if (mes.Monolith.MonolithGame.IsActive)
            {
                return true;
            }
            if (mes.CasinoWindow.IsActive)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Precedence runs top to bottom. When AppUtil.IsCloseInValue16vs9 holds, no prefix is
        /// returned before any mode is checked. Otherwise the order is Carddess, Success, Rpg,
        /// Casino, Techou, then a panicking debate. For instance, an active Rpg with an open Techou
        /// returns "Rpg".
        /// </summary>
        private string GetPrefix(UpdateFrame mes)
        {
            // The flags are cleared first so that an early return leaves them false; IsSaiban is
            // set before any return.
            isGiron = false;
            isPanic = false;
            isHanron = false;
            
            IsSaiban = mes.WrdScriptManager.Mode == 
                       WrdScriptManager.Types.Mode.WrdScriptSaiban;
            if (AppUtil.IsCloseInValue16vs9)
            {
                return string.Empty;
            }

            if (mes.CarddessSceneMain.IsActive)
            {
                return "Carddess";
            }
            if (mes.SuccessUi.IsActive)
            {
                return "Success";
            }
            if (mes.IsRpg)
            {
                return "Rpg";
            }
            if (isCasino(mes))
            {
                return "Casino";
            }
            if (mes.WrdScriptManager.IsTechouOpen)
            {
                return "Techou";
            }

            var giron = mes.SaibanManager.SaibanGiron;
            if (giron.IsActive && giron.IsPanic)
            {
                isPanic = true;
                return "Drv3Panic";
            }
            
            // Reached only when there is no panic, so isGiron and isHanron record state without
            // choosing a theme.
            isGiron = giron.IsActive;
            var hanron = mes.SaibanManager.SaibanHanron;
            isHanron = hanron.IsActive;
            
            return string.Empty;
        }

        public void UpdateGame(UpdateFrame mes)
        {
            info_.Prefix = GetPrefix(mes);
            foreach (var curtain in Curtains)
            {
                curtain.UpdateGame(info_);
            }

            // Curtain.UpdateGame changes only sprite and color, so this enabled state does not
            // interfere with it. Curtains needs at least four entries.
            Curtains[(int)Curtain.Position.Bottom].Image.enabled =
                !isMessageWindowActive(mes);
        }

        public void UpdateCurtain(DraCurtainDataManager.CurtainSettingData data)
        {
            // A hidden setting leaves the current curtains untouched rather than clearing them.
            if (!data.Show)
            {
                return;
            }

            foreach (var curtain in Curtains)
            {
                curtain.UpdateCurtain(info_, data.Texture, data.PixelPerUnit);
            }
        }

        /// <summary>
        /// An open Techou suppresses the check. Otherwise an active trial, adventure, ainori or
        /// success opening message counts as active.
        /// </summary>
        private bool isMessageWindowActive(UpdateFrame mes)
        {
            var wrd = mes.WrdScriptManager;
            if (wrd.IsTechouOpen)
            {
                return false;
            }
            if (wrd.TrialFlashManager.TrialMessage.IsActive)
            {
                // trial
                return true;
            }
            var tansaku = wrd.TansakuFlashManager;
            if (tansaku.AdvFlashManager.AdvMessage.IsActive)
            {
                // adv
                return true;
            }
            if (tansaku.AinoriFlashManager.AinoriMessage.IsActive)
            {
                // ainori
                return true;
            }
            if (mes.SuccessUi.SuccessOpeningEventUi.IsActive) {
                return true;
            }
            return false;
        }
    }
}
