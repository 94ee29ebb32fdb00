/*
 * Renders a live controller test view into the Text on the same object: axis readings for both
 * sticks, the pad and the arrow, then a scrolling row of symbols per input. Each frame,
 * UpdateCommandText writes the current direction or button symbol for every input into the Edit*
 * slots of commandText. Then, if any input is active or an idle second has passed, it shifts each
 * display slot left by one and appends its Edit* symbol. Update formats the readings and display
 * slots into the Text. Start reloads the HidController settings and forces the first shift, so the
 * rows are full before the first draw.
 */
using System.Text;

using UnityEngine;
using UnityEngine.UI;

namespace HidControllerSetting
{
    public class TestHidController : MonoBehaviour
    {
        /// <summary>
        /// Edit* entries hold the symbol for the current frame, and the matching unprefixed entries
        /// hold the scrolling history drawn on screen. MaxValue only sizes the array, and None
        /// marks an input with no button slot.
        /// </summary>
        private enum CommandTextEnum
        {
            None = -1,

            EditLeftStick,
            EditLeftStickButton,
            EditRightStick,
            EditRightStickButton,
            EditPad,
            EditArrow,
            EditButtonRight,
            EditButtonDown,
            EditButtonUp,
            EditButtonLeft,
            EditButtonL,
            EditButtonR,
            EditButtonZl,
            EditButtonZr,
            EditButtonSelect,
            EditButtonStart,

            LeftStick,
            LeftStickButton,
            RightStick,
            RightStickButton,
            Pad,
            Arrow,
            ButtonRight,
            ButtonDown,
            ButtonUp,
            ButtonLeft,
            ButtonL,
            ButtonR,
            ButtonZl,
            ButtonZr,
            ButtonSelect,
            ButtonStart,

            MaxValue,
        }

        Text textArea_;

        /// <summary>
        /// Indexed by CommandTextEnum. History entries stay null until the first shift fills them.
        /// </summary>
        private string[] commandText = new string[(int)CommandTextEnum.MaxValue];

        /// <summary>
        /// Seconds without input after which a shift happens anyway, so the rows keep scrolling
        /// while idle.
        /// </summary>
        private const float AutoSkipTime = 1f;
        private float timer_;

        /// <summary>
        /// Number of old symbols each history entry keeps. With the newest appended, every history
        /// string is 32 characters.
        /// </summary>
        private const int CommandTextLength = 31;

        void Awake()
        {
            textArea_ = GetComponent<Text>();
        }

        void Start()
        {
            // Settings are reloaded before the first reads of HidInput.
            HidControllerBase<HidController>.Instance.ReloadSetting();
            // Passing true forces an immediate shift, filling every history entry with blanks
            // followed by the first symbols.
            UpdateCommandText(true);
        }

        void Update()
        {
            // コマンドの描画データ生成
            UpdateCommandText();

            StringBuilder sb = new StringBuilder();

            // Axis readings print with three decimals each, followed by a blank line and one
            // history row per input.
            sb.AppendLine(string.Format("LeftStick x:{0:0.000} y:{1:0.000}", HidControllerBase<HidController>.HidInput.LeftStick.AxisX, HidControllerBase<HidController>.HidInput.LeftStick.AxisY));
            sb.AppendLine(string.Format("RightStick x:{0:0.000} y:{1:0.000}" ,HidControllerBase<HidController>.HidInput.RightStick.AxisX, HidControllerBase<HidController>.HidInput.RightStick.AxisY));
            sb.AppendLine(string.Format("Pad x:{0:0.000} y:{1:0.000}", HidControllerBase<HidController>.HidInput.Pad.AxisX, HidControllerBase<HidController>.HidInput.Pad.AxisY));
            sb.AppendLine(string.Format("Arrow x:{0:0.000} y:{1:0.000}", HidControllerBase<HidController>.HidInput.Arrow.AxisX, HidControllerBase<HidController>.HidInput.Arrow.AxisY));
            sb.AppendLine();
            // The two-character labels keep the rows aligned.
            sb.AppendLine(string.Format("LS:{0}", commandText[(int)CommandTextEnum.LeftStick]));
            sb.AppendLine(string.Format("LB:{0}", commandText[(int)CommandTextEnum.LeftStickButton]));
            sb.AppendLine(string.Format("RS:{0}", commandText[(int)CommandTextEnum.RightStick]));
            sb.AppendLine(string.Format("RB:{0}", commandText[(int)CommandTextEnum.RightStickButton]));
            sb.AppendLine(string.Format("PA:{0}", commandText[(int)CommandTextEnum.Pad]));
            sb.AppendLine(string.Format("AR:{0}", commandText[(int)CommandTextEnum.Arrow]));
            sb.AppendLine(string.Format("BR:{0}", commandText[(int)CommandTextEnum.ButtonRight]));
            sb.AppendLine(string.Format("BD:{0}", commandText[(int)CommandTextEnum.ButtonDown]));
            sb.AppendLine(string.Format("BU:{0}", commandText[(int)CommandTextEnum.ButtonUp]));
            sb.AppendLine(string.Format("BL:{0}", commandText[(int)CommandTextEnum.ButtonLeft]));
            sb.AppendLine(string.Format("L :{0}", commandText[(int)CommandTextEnum.ButtonL]));
            sb.AppendLine(string.Format("R :{0}", commandText[(int)CommandTextEnum.ButtonR]));
            sb.AppendLine(string.Format("ZL:{0}", commandText[(int)CommandTextEnum.ButtonZl]));
            sb.AppendLine(string.Format("ZR:{0}", commandText[(int)CommandTextEnum.ButtonZr]));
            sb.AppendLine(string.Format("Se:{0}", commandText[(int)CommandTextEnum.ButtonSelect]));
            sb.AppendLine(string.Format("St:{0}", commandText[(int)CommandTextEnum.ButtonStart]));

            textArea_.text = sb.ToString();
        }

        /// <summary>
        /// Writes this frame's symbols into the Edit* entries and ORs together whether any input is
        /// active. It then shifts every history entry either when something is active or once the
        /// idle timer reaches AutoSkipTime.
        /// </summary>
        private void UpdateCommandText(bool changed = false)
        {
            // 左スティック
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.LeftStick, CommandTextEnum.EditLeftStick, CommandTextEnum.EditLeftStickButton);

            // 右スティック
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.RightStick, CommandTextEnum.EditRightStick, CommandTextEnum.EditRightStickButton);

            // パッド
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Pad, CommandTextEnum.EditPad, CommandTextEnum.None);

            // ボタン
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Right, CommandTextEnum.EditButtonRight);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Down, CommandTextEnum.EditButtonDown);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Up, CommandTextEnum.EditButtonUp);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Left, CommandTextEnum.EditButtonLeft);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.L, CommandTextEnum.EditButtonL);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.R, CommandTextEnum.EditButtonR);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Zl, CommandTextEnum.EditButtonZl);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Zr, CommandTextEnum.EditButtonZr);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Select, CommandTextEnum.EditButtonSelect);
            changed |= UpdateCommandText(HidControllerBase<HidController>.HidInput.Button.Start, CommandTextEnum.EditButtonStart);

            // 矢印しても同じ処理をする
            UpdateCommandText((HidInputData.DATA_AXIS)HidControllerBase<HidController>.HidInput.Arrow, CommandTextEnum.EditArrow, CommandTextEnum.None);

            // 何も押されていない、かつ、１秒経過していないなら、スキップ
            if (!changed)
            {
                timer_ += Time.deltaTime;
                if (timer_ < AutoSkipTime)
                {
                    return;
                }
            }

            // The timer is reset on both paths, so the idle countdown restarts after every shift,
            // including shifts caused by input.
            timer_ = 0f;

            UpdateCommandText(CommandTextEnum.LeftStick, CommandTextEnum.EditLeftStick);
            UpdateCommandText(CommandTextEnum.LeftStickButton, CommandTextEnum.EditLeftStickButton);
            UpdateCommandText(CommandTextEnum.RightStick, CommandTextEnum.EditRightStick);
            UpdateCommandText(CommandTextEnum.RightStickButton, CommandTextEnum.EditRightStickButton);
            UpdateCommandText(CommandTextEnum.Pad, CommandTextEnum.EditPad);
            UpdateCommandText(CommandTextEnum.Arrow, CommandTextEnum.EditArrow);
            UpdateCommandText(CommandTextEnum.ButtonRight, CommandTextEnum.EditButtonRight);
            UpdateCommandText(CommandTextEnum.ButtonDown, CommandTextEnum.EditButtonDown);
            UpdateCommandText(CommandTextEnum.ButtonUp, CommandTextEnum.EditButtonUp);
            UpdateCommandText(CommandTextEnum.ButtonLeft, CommandTextEnum.EditButtonLeft);
            UpdateCommandText(CommandTextEnum.ButtonL, CommandTextEnum.EditButtonL);
            UpdateCommandText(CommandTextEnum.ButtonR, CommandTextEnum.EditButtonR);
            UpdateCommandText(CommandTextEnum.ButtonZl, CommandTextEnum.EditButtonZl);
            UpdateCommandText(CommandTextEnum.ButtonZr, CommandTextEnum.EditButtonZr);
            UpdateCommandText(CommandTextEnum.ButtonSelect, CommandTextEnum.EditButtonSelect);
            UpdateCommandText(CommandTextEnum.ButtonStart, CommandTextEnum.EditButtonStart);
        }

        /// <summary>
        /// Appends the current symbol in from to the history in to. The first call builds 31
        /// full-width spaces plus the symbol. Later calls keep the last 31 characters and append,
        /// so with single-character symbols the length stays 32 and the oldest symbol drops off the
        /// left.
        /// </summary>
        private void UpdateCommandText(CommandTextEnum to, CommandTextEnum from)
        {
            var prev = commandText[(int)to];
            if (string.IsNullOrEmpty(prev))
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < CommandTextLength; ++i)
                {
                    sb.Append("　");
                }
                sb.Append(commandText[(int)from]);

                commandText[(int)to] = sb.ToString();
            }
            else
            {
                // For example, a 32-character history keeps characters 1 to 31 and adds the new
                // symbol as the 32nd.
                commandText[(int)to] = string.Format("{0}{1}", prev.Substring(prev.Length - CommandTextLength), commandText[(int)from]);
            }
        }

        // コマンド表示生成
        private bool UpdateCommandText(HidInputData.DATA_AXIS axis, CommandTextEnum axisEnum, CommandTextEnum buttonEnum)
        {
            // コマンド文字列生成
            // ただし、ボタンが押されておらず、各方向で斜め方向になく独立してしまう時は表示しないようにしわざわざ冗長に分岐を書いています。
            if (axis.Up)
            {
                // With Up held: adding Left gives ↖, or Ｅ if Right is also held; adding Right
                // gives ↗; Up alone gives ↑; Up with Down and neither side gives Ｅ. Left is tested
                // before Down, so Up, Down and Left together still show ↖.
                if (axis.Left)
                {
                    commandText[(int)axisEnum] = (axis.Right) ? "Ｅ" : "↖";
                }
                else if (axis.Right)
                {
                    commandText[(int)axisEnum] = "↗";
                }
                else if (!axis.Down)
                {
                    commandText[(int)axisEnum] = "↑";
                }
                else
                {
                    commandText[(int)axisEnum] = "Ｅ";
                }
            }
            else if (axis.Down)
            {
                if (axis.Left)
                {
                    commandText[(int)axisEnum] = (axis.Right) ? "Ｅ" : "↙";
                }
                else if (axis.Right)
                {
                    commandText[(int)axisEnum] = "↘";
                }
                else
                {
                    commandText[(int)axisEnum] = "↓";
                }
            }
            else if (axis.Left)
            {
                commandText[(int)axisEnum] = (axis.Right) ? "Ｅ" : "←";
            }
            else if (axis.Right)
            {
                commandText[(int)axisEnum] = "→";
            }
            else
            {
                // With no direction held, a full-width space keeps every history column the same
                // width.
                commandText[(int)axisEnum] = "　";
            }

            // With a button slot, the result is true when either the direction or the button is
            // non-blank, since a direction symbol never equals 〇 and two blanks are equal. Without
            // a slot, only the direction counts.
            if (buttonEnum != CommandTextEnum.None)
            {
                commandText[(int)buttonEnum] = (axis.Button) ? "〇" : "　";
                return commandText[(int)axisEnum] != commandText[(int)buttonEnum];
            }

            return commandText[(int)axisEnum] != "　";
        }

        private bool UpdateCommandText(bool button, CommandTextEnum buttonEnum)
        {
            // Pressed shows 〇 and released shows a full-width space; the result is true only while
            // pressed.
            commandText[(int)buttonEnum] = (button) ? "〇" : "　";
            return commandText[(int)buttonEnum] != "　";
        }
    }

}
