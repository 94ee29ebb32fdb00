/*
 * Collects virtual button presses and clicks as saved flags and stick values for the game input.
 * GameUpdatePad and GameUpdateMouse OR the flags into a raw input word, with index i becoming bit
 * i. Flags stay set until ClearInputData, so a press repeats on every update until then. The Push
 * methods map game actions onto pad buttons; the Request methods skip the flags and send a
 * ControlPadRequest through GameManager.
 */
using UnityEngine;

public class VirtualInputManager
{
  /// <summary>
  /// Set only by ClickMousePositon; ClearInputData leaves it unchanged.
  /// </summary>
  public Vector2 Position { get; private set; }
  public float PadLeftAxisX { get; private set; }
  public void SetPadLeftAxisX(float AxisX)
  {
    // Clamped to -1..1, so 1.7 becomes 1.0; ClearInputData resets it to 0.
    PadLeftAxisX = Mathf.Clamp(AxisX, -1.0f, 1.0f);
  }
  public float PadLeftAxisY { get; private set; }
  public void SetPadLeftAxisY(float AxisY)
  {
    PadLeftAxisY = Mathf.Clamp(AxisY, -1.0f, 1.0f);
  }

  /// <summary>
  /// Adds the saved presses to the caller's word without clearing its bits; for example, input 0x1
  /// with pad flag 2 saved returns 0x5.
  /// </summary>
  public uint GameUpdatePad(uint inputData)
  {
    return updateGamePad(inputData);
  }

  public uint GameUpdateMouse(uint inputData)
  {
    return updateGameMouse(inputData);
  }

  /// <summary>
  /// 25 pad and 5 mouse slots indexed by the enum value; a value past the array length throws
  /// IndexOutOfRangeException. Bits 0 to 24 fit in the uint.
  /// </summary>
  bool[] savedPadCtrlList_ = new bool[25];
  bool[] savedMouseCtrlList_ = new bool[5];

  uint updateGamePad(uint inputData)
  {
    int count = 25;
    for (int i = 0; i < count; ++i)
    {
      if (savedPadCtrlList_[i])
      {
        // Bits are only set here, never cleared.
        inputData |= (1u << i);
      }
    }
    return inputData;
  }

  uint updateGameMouse(uint inputData)
  {
    int count = 5;
    for (int i = 0; i < count; ++i)
    {
      if (savedMouseCtrlList_[i])
      {
        inputData |= (1u << i);
      }
    }
    return inputData;
  }

  public void PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex ctrl)
  {
    // Stays set until ClearInputData, so every update before then reports the key as held.
    savedPadCtrlList_[(int)ctrl] = true;
  }

  public void ClickMouseControl(Msg.UpdateFrameData.Types.SpMouseButtonIndex ctrl)
  {
    savedMouseCtrlList_[(int)ctrl] = true;
  }

  public void ClickMousePositon(Vector2 position)
  {
    this.Position = position;
  }

  /// <summary>
  /// Resets all flags and both axes, but not Position.
  /// </summary>
  public void ClearInputData()
  {
    for (int i = 0; i < savedPadCtrlList_.Length; i++)
    {
      savedPadCtrlList_[i] = false;
    }
    for (int i = 0; i < savedMouseCtrlList_.Length; i++)
    {
      savedMouseCtrlList_[i] = false;
    }

    this.PadLeftAxisX = 0;
    this.PadLeftAxisY = 0;
  }

  public void PushCircle()
  {
    // Circle and A share Button2, Cross and B share Button3, Square and X share Button4, and
    // Triangle and Y share Button1.
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
  }

  public void PushA()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2);
  }
  public void PushCross()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3);
  }

  public void PushB()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3);
  }

  public void PushSquare()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton4);
  }

  public void PushX()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton4);
  }

  public void PushTriangle()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton1);
  }

  public void PushY()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton1);
  }

  public void PushUp()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxUp);
  }

  public void PushDown()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxDown);
  }

  public void PushL1()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButtonL);
  }

  public void PushR1()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButtonR);
  }

  public void PushSelect()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxSelect);
  }

  public void PushStart()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxStart);
  }

  public void PushTalkMessageNext()
  {
    // Resolves through PushReturn(false) and PushA to Button2.
    PushReturn(false);
  }

  // B
  public void PushTalkMessageSkip()
  {
    // Resolves through PushB to Button3.
    PushCancel();
  }

  // L1
  public void NonstopKotodamaSelect()
  {
    // Presses ButtonL directly, the same key that PushL1 presses.
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButtonL);
  }

  public void PushNonstopKotodamaMenu()
  {
    // Resolves to Button4.
    PushX();
  }

  // R1
  public void PushTalkAuto()
  {
    PushR1();
  }

  // SELECT
  public void PushBackLog()
  {
    PushSelect();
  }

  // L1
  public void PushTalkWindowOpenClose()
  {
    PushL1();
  }

  // START
  public void PushHelp()
  {
    PushStart();
  }

  // L1
  public void PushRoomReset()
  {
    PushL1();
  }

  public void PushReturn(bool debugPush = false)
  {
    // With debugPush true, random() drops the press about half the time; the default false always
    // presses A (Button2).
    if (debugPush && random())
    {
      return;
    }
    PushA();
  }
  public void PushReturnRequest()
  {
    // Bypasses the saved flags: the request goes out through GameManager's WriteMessage, so a
    // GameManager instance must exist.
    var req = new Msg.ControlPadRequest
    {
      PadReturn = true
    };
    SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
  }
  public void PushCancel()
  {
    PushB();
  }

  public void PushSaibanSubQuestion()
  {
    PushSquare();
  }

  public void PushCriminalSelectReturn()
  {
    PushTriangle();
  }

  public void PushLeft()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxLeft);
  }
  public void PushLeftRequest()
  {
    // Same path as PushReturnRequest, with PadLeft set.
    var req = new Msg.ControlPadRequest
    {
      PadLeft = true
    };
    SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
  }
  public void PushRight()
  {
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxRight);
  }
  public void PushRightRequest()
  {
    // Same path as PushReturnRequest, with PadRight set.
    var req = new Msg.ControlPadRequest
    {
      PadRight = true
    };
    SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
  }

  public void PushGironSlow()
  {
    // Presses ButtonR directly, the same key as PushR1.
    PushKeyControl(Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButtonR);
  }

  public void PushGironFast()
  {
    // Resolves through PushCancel to Button3, as PushCatchFast does.
    PushCancel();
  }

  public void PushCatchFast()
  {
    PushCancel();
  }

  public void PushCatchGameSpot()
  {
    // Uses the default debugPush false, so A is always pressed.
    PushReturn();
  }

  public void PushCatchGameCatch()
  {
    PushY();
  }
  /* -------------------------------------------------UpdateFrameData-------------------------------------------------*/
  //===============================================================================
  // "FeverTime判定"
  //===============================================================================
  public void PushIsTheoryFeverTime()
  {
    // Resolves to ButtonR.
    PushR1();
  }

  //===============================================================================
  //立ち絵の入力処理 [0:○(sp_PAD_Y),1:×(sp_PAD_X),2:□(sp_PAD_B),3:△(sp_PAD_A)]
  //===============================================================================
  public void PushTheoryArmingPushCircle()
  {
    // Each arming action forwards to its shape button, whose pad button is given at PushCircle.
    PushCircle();
  }

  public void PushTheoryArmingPushCross()
  {
    PushCross();
  }

  public void PushTheoryArmingPushSquare()
  {
    PushSquare();
  }

  public void PushTheoryArmingPushTriangle()
  {
    PushTriangle();
  }
  // -----------------------------------------------------------------------

  //===============================================================================
  // "反論中に切断操作があるか判定"
  //===============================================================================
  public void PushIsHanronSlash()
  {
    // Resolves through PushReturn to A, which is Button2.
    PushReturn();
  }

  //===============================================================================
  // "反論中に言葉を請う（sp_PAD_A）"
  //===============================================================================
  public void PushHanronKotonohaShoot()
  {
    // Resolves to Button1.
    PushTriangle();
  }

  //===============================================================================
  // "反論中に言葉選択を下に移動（sp_PAD_DOWN）"
  //===============================================================================
  public void PushHanronKotonohaChangeDown()
  {
    // Resolves to the Down key.
    PushDown();
  }

  //===============================================================================
  // "反論中に言葉選択で選ぶ"
  //===============================================================================
  public void PushHanronKotonohaSelect()
  {
    // Resolves to ButtonL.
    PushL1();
  }

  //===============================================================================
  // "マインドセンサー開始"
  //===============================================================================
  public void PushDigGameDig()
  {
    // Always presses A, like PushIsHanronSlash.
    PushReturn();
  }

  //===============================================================================
  // "マインドセンサーの正解を指す（sp_PAD_A）"
  //===============================================================================
  public void PushDigGameAnswer()
  {
    // Resolves to Button1.
    PushTriangle();
  }

  //===============================================================================
  // "クライマックス推理で画像を指す（sp_PAD_A）"
  //===============================================================================
  public void PushClimaxComaSet()
  {
    PushTriangle();
  }

  //===============================================================================
  // "クライマックス推理でページを進める"
  //===============================================================================
  public void PushClimaxPageNext()
  {
    // Next uses L1 and back uses R1 here, the reverse of PushMenuPageNext and PushMenuPageBack.
    PushL1();
  }

  //===============================================================================
  // "クライマックス推理でページを戻す"
  //===============================================================================
  public void PushClimaxPageBack()
  {
    PushR1();
  }

  //===============================================================================
  // "クライマックス推理で参照画像の切り替え処理を行う"
  //===============================================================================
  public void PushClimaxComaUp()
  {
    // Up and Down step the reference image in opposite directions.
    PushUp();
  }

  //===============================================================================
  // "クライマックス推理で参照画像の切り替え処理を行う"
  //===============================================================================
  public void PushClimaxComaDown()
  {
    PushDown();
  }

  //===============================================================================
  // "非日常言葉のシューティング（sp_PAD_A）"
  //===============================================================================
  public void PushNonstopKotodamaShoot()
  {
    // Resolves to Button1, like the other shoot actions.
    PushTriangle();
  }

  //===============================================================================
  // "絶対絶命！wifi発言力倍増チャンス 全部賭ける（sp_PAD_A）"
  //===============================================================================
  public void PushAllBet()
  {
    // Resolves to Button1.
    PushTriangle();
  }

  private bool random()
  {
    // Random.Range with floats can return any value from 0 to 1 inclusive; values above 0.5 give
    // true, so about half the calls return true.
    return (UnityEngine.Random.Range(0.0f, 1.0f) > 0.5f);
  }

  /* -------------------------------------------------UpdateFrameData-------------------------------------------------*/

  /* -------------------------------------------------DebugRequest---------------------------------------------------*/
  public void PushOpenMenu(bool debugPush = false)
  {
    // The same coin flip as PushReturn; when not dropped, Square (Button4) is pressed.
    if (debugPush && random())
    {
      return;
    }
    PushSquare();
  }
  public void PUshProgWorldCheck()
  {
    // Always presses A (Button2).
    PushReturn();
  }
  public void PushMenuPageNext()
  {
    // R1 pages forward and L1 pages back in the menu.
    PushR1();
  }
  public void PushMenuPageBack()
  {
    PushL1();
  }
  /* -------------------------------------------------DebugRequest---------------------------------------------------*/

  public void PushSkillJump()
  {
    // Resolves to Button1.
    PushTriangle();
  }
}
