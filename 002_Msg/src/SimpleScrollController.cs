/*
 * Moves a UI Scrollbar from gamepad input delivered through SimpleGamePadCatcher callbacks, with
 * value 1 as the top and 0 as the bottom. Start registers stick and D-pad handlers that record a
 * target in nextMoveValue or flag D-pad use. FixedUpdate then either feeds a stick reading into
 * ScrollRect.velocity or eases scrollbar.value toward the target. Holding a move past
 * MoveSpeedChangeTime raises the step size toward scrollSensitivitySpeedUp and can switch the
 * D-pad into velocity scrolling. In step mode, StepLerpData lists the allowed positions and
 * CurrentStepIndex tracks the one in use, set up by ResetDefauleScrollValue or Init.
 */
using RSG;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using UnityEngine.UI;
using UnityEngine.Events;


/// <summary>
/// スクロールバー操作するときに使う。
/// </summary>
public class SimpleScrollController : MonoBehaviour
{
    /// <summary>
    /// ゲームパッドはマルチでつなげて使うから、めんどくさい処理でLeftスティックかRightスティックかも判定する必要がある
    /// </summary>
    [Header("右のスティックでスクロールするかどうか")]
    [Tooltip("Onすると左のスティックやGamePadの左右機能が無効になる")]
    public bool UseLeftStick = false;

    /// <summary>
    /// かならずいる。
    /// </summary>
    public SimpleGamePadCatcher SGPC;

    /// <summary>
    /// 設定先。
    /// </summary>
    public Scrollbar scrollbar;

    #region スロトコンのためのクソォウわかりにくい設定、フォント

    /// <summary>
    /// Step size per stick or D-pad input; it drifts toward scrollSensitivitySpeedUp during a long
    /// hold and back toward scrollSensitivityNormal once the bar settles.
    /// </summary>
    [Header("現在の速度")]
    [Range(0.001f, 1f)]
    public float scrollSensitivity = 0.2f;

    [Header("通常の速度")]
    [Range(0.001f, 1f)]
    public float scrollSensitivityNormal = 0.02f;

    [Header("高速状態の速度")]
    [Range(0.001f, 1f)]
    public float scrollSensitivitySpeedUp = 0.05f;

    [Header("スディクを押しながら、この時間を超えると高速スクロールに変化")]
    public float MoveSpeedChangeTime = 1.35f;

    /// <summary>
    /// When true, a hold longer than MoveSpeedChangeTime sets OnSpeedUpWithVelocityScroll, so
    /// FixedUpdate then drives the D-pad through ScrollRect velocity.
    /// </summary>
    public bool MoveSpeedChangeByUseVelocityScroll = false;
    /// <summary>
    /// 十字ボタンの左右ジャンプの値
    /// </summary>
    public float OnePageJumpValue = 0.072f;
    #endregion

    #region 十字ボタンの上下で段差でスクロールさせたい時用のデータ

    /// <summary>
    /// When true together with UseStepLerp, ResetDefauleScrollValue rebuilds StepLerpData from
    /// PerUpOrDownButtonMoveValue.
    /// </summary>
    public bool AutoCaculateSteps = true;
    /// <summary>
    /// Positions the bar may stop at in step mode; the generated list runs from 1 down to 0, so a
    /// higher index is further down.
    /// </summary>
    public List<float> StepLerpData = new List<float>();
    /// <summary>
    /// While true, D-pad up and down feed velocity instead of steps; FixedUpdate clears it once the
    /// bar settles or the stick reads zero.
    /// </summary>
    public bool OnSpeedUpWithVelocityScroll = false;
    /// <summary>
    /// Last nonzero velocity seen while speed-up is active; its sign decides which way step mode
    /// snaps when the velocity stops.
    /// </summary>
    public float ScrollDirection = 0;
    /// <summary>
    /// Above zero, this is the fixed D-pad up/down step and the spacing of generated steps; it is
    /// also the drift allowed before step mode re-syncs CurrentStepIndex.
    /// </summary>
    public float PerUpOrDownButtonMoveValue = 0;
    public bool UseStepLerp = false;
    /// <summary>
    /// startTime is when the current eased move began; moveCounter marks that a move is being
    /// timed.
    /// </summary>
    private float startTime;
    private bool moveCounter;

    /// <summary>
    /// Fraction of the remaining gap covered each FixedUpdate; with 0.1, a bar at 0.5 heading to
    /// 0.7 moves to 0.52.
    /// </summary>
    public float lerpSpeed = 0.1f;
    /// <summary>
    /// Target position that FixedUpdate eases the bar toward.
    /// </summary>
    private float nextMoveValue = 0f;
    public int CurrentStepIndex = 0;
    #endregion

    /// <summary>
    /// Lower bound for stick and D-pad targets; the upper bound is 1.
    /// </summary>
    public float buttonValue = 0;
    public bool DpadUpAndDownUseVelocityScroll = false;
    /// <summary>
    /// Velocity read from the stick each FixedUpdate, scaled by VelocityPower; a half push up gives
    /// -0.5 × 1250 = -625.
    /// </summary>
    private float scrollY = 0f;

    /// <summary>
    /// True after a D-pad event and false after a stick event; FixedUpdate uses it to pick the
    /// velocity source.
    /// </summary>
    public bool OnDpadMove = false;

    public bool UseVelocityScroll = true;

    public float VelocityPower = 1250f;

    /// <summary>
    /// 左右スティック以外もあるよ
    /// </summary>
    public ScrollRect scrollRect;
    /// <summary>
    /// Set in FixedUpdate from the bar value and used to block input that pushes past an end.
    /// </summary>
    private bool isOnTop = false;
    private bool isOnBottom = false;
    void Start()
    {
        // A true UseLeftStick registers the right-stick handler, and FixedUpdate then reads R.
        // Handlers are set even when SGPC is disabled, but this component then disables itself, so
        // FixedUpdate no longer runs.
        if (UseLeftStick)
        {
            SetRightContorl();
        }
        else
        {
            SetLeftControl();
        }
        if (SGPC.enabled == false)
        {
            this.enabled = false;
            return;
        }
    }
    /// <summary>
    /// 左右スティックのスクロール情報更新
    /// </summary>
    /// <param name="axisKey"></param>
    public void UpdateLeftStick(HidControllerBase<HidController>.PadNameEnum axisKey)
    {
        var vv = SGPC.GetAxisRealData(axisKey);


        #region 例外処理
        //最低と最大で上下カーソルキーをむりやり動かすともう戻れなくなるので特例処理
        if ((scrollbar.value >= 1 && vv.normalized.y > 0f) || (scrollbar.value <= 0 && vv.normalized.y < 0f))
        {
            vv = Vector2.zero;
        }
        if(isOnBottom && vv.y < 0)
        {
            vv.y = 0;
        }
        if(isOnTop && vv.y >0)
        {
            vv.y = 0;
        }
        #endregion
        scrollY = -vv.y * VelocityPower;
    }



    /// <summary>
    /// 左コントロールにして、LスティックのactionだけDPadのイベントを発行する。
    /// </summary>
    public void SetLeftControl()
    {
        SGPC.LAxis_ButtonAction = (axis) =>
        {
            OnDpadMove = false;

            // With velocity scrolling on, FixedUpdate reads the stick directly, so this handler
            // only records that the stick is in use.
            if (UseVelocityScroll)
            {
                return;
            }

            // Example: a bar at 0.5, the stick straight up and sensitivity 0.2 give 0.7; the clamp
            // keeps the target between buttonValue and 1.
            nextMoveValue = scrollbar.value + (axis.normalized.y * scrollSensitivity);

            nextMoveValue = Mathf.Clamp(nextMoveValue, buttonValue, 1f);

        };

        SGPC.LPadAxis_ButtonAction = (axis) =>
        {
            OnDpadMove = true;
            if (UseStepLerp)
            {
                SetpLerpMode(axis);
            }
            else
            {
                NormalScrollMode(axis);
            }
            
        };
    }


    /// <summary>
    /// 右コントロールの時はDpadのショートカットは無効にする
    /// </summary>
    public void SetRightContorl()
    {
        // Only the right-stick axis is hooked here; this method registers no D-pad handler.
        SGPC.RAxis_ButtonAction = (axis) =>
        {
            OnDpadMove = false;

            if (DpadUpAndDownUseVelocityScroll)
            {
                return;
            }

            if (UseVelocityScroll)
            {
                return;
            }
            nextMoveValue = scrollbar.value + (axis.normalized.y * scrollSensitivity);
            nextMoveValue = Mathf.Clamp(nextMoveValue, buttonValue, 1f);
        };

    }

    private void NormalScrollMode(Vector2 axis)
    {
        // Left and right jump the bar itself by OnePageJumpValue at once. Left moves it up and
        // returns; right moves it down and falls through to the vertical check.
        if (axis.x < -0.6f)
        {
            scrollbar.value = Mathf.Clamp(scrollbar.value += OnePageJumpValue, buttonValue, 1f);
            nextMoveValue = scrollbar.value;
            return;
        }
        else if (axis.x > 0.6f)
        {
            scrollbar.value = Mathf.Clamp(scrollbar.value -= OnePageJumpValue, buttonValue, 1f);
            nextMoveValue = scrollbar.value;
        }
        // In D-pad velocity mode, up and down are left to FixedUpdate.
        if (DpadUpAndDownUseVelocityScroll || OnSpeedUpWithVelocityScroll)
        {
            return;
        }
        if (axis.y < -0.6f)
        {
            // Example: a bar at 0.5 with PerUpOrDownButtonMoveValue 0.1 gives a down target of
            // 0.4; with 0, scrollSensitivity is used instead.
            if (PerUpOrDownButtonMoveValue > 0)
            {
                nextMoveValue = Mathf.Clamp(scrollbar.value - (PerUpOrDownButtonMoveValue), buttonValue, 1f);
            }
            else
            {
                nextMoveValue = scrollbar.value - (1 * scrollSensitivity);
            }
            nextMoveValue = Mathf.Clamp(nextMoveValue, buttonValue, 1f);


        }
        else if (axis.y > 0.6f)
        {
            if (PerUpOrDownButtonMoveValue > 0)
            {
                nextMoveValue = Mathf.Clamp(scrollbar.value + (PerUpOrDownButtonMoveValue), buttonValue, 1f);
            }

            else
            {
                nextMoveValue = scrollbar.value + (1 * scrollSensitivity);
            }
            nextMoveValue = Mathf.Clamp(nextMoveValue, buttonValue, 1f);
        }

    }

    float getDistance(float a, float b)
    {
        // Distance between two points on one axis, which is the absolute difference.
        return Vector2.Distance(new Vector2(a, 0), new Vector2(b, 0));
    }
    /// <summary>
    /// 段差でのみスクロールする時
    /// </summary>
    /// <param name="axis"></param>
    public void SetpLerpMode(Vector2 axis)
    {
        // This also returns on an empty list, since index 0 is then out of range.
        if (CurrentStepIndex >= (StepLerpData.Count))
        {
            return;
        }

        // If the bar has drifted more than one step from the recorded entry, the index resets to
        // the entry nearest the bar, so the moves below start from where the bar actually is.
        if (getDistance(StepLerpData[CurrentStepIndex], scrollbar.value) > PerUpOrDownButtonMoveValue)
        {
            var keyValuePairs = StepLerpData.Select(i => new KeyValuePair<float, float>(i, getDistance(i, scrollbar.value))).ToList();
            keyValuePairs.Sort((a, b) => a.Value.CompareTo(b.Value));

            CurrentStepIndex = StepLerpData.IndexOf(keyValuePairs.First().Key);
        }
        if (axis.x < -0.6f)
        {
            // Left and right jump three entries and set the bar directly, clamped to the list; for
            // example, index 2 goes to 0 on left, and index 1 of ten entries goes to 4 on right.
            CurrentStepIndex = Mathf.Max((CurrentStepIndex - 3), 0);

            nextMoveValue = scrollbar.value = StepLerpData[CurrentStepIndex];
            nextMoveValue = scrollbar.value;
            return;
        }
        else if (axis.x > 0.6f)
        {
            CurrentStepIndex = Mathf.Min((CurrentStepIndex + 3), (StepLerpData.Count - 1));

            nextMoveValue = scrollbar.value = StepLerpData[CurrentStepIndex];
            nextMoveValue = scrollbar.value;
        }
        if (DpadUpAndDownUseVelocityScroll || OnSpeedUpWithVelocityScroll)
        {
            return;
        }
        // Down moves one entry further along the list and up moves one back; the bar then eases to
        // that entry in FixedUpdate.
        if (axis.y < -0.6f)
        {
            CurrentStepIndex = Mathf.Min((CurrentStepIndex + 1), (StepLerpData.Count - 1));
            nextMoveValue = StepLerpData[CurrentStepIndex];
        }
        else if (axis.y > 0.6f)
        {

            CurrentStepIndex = Mathf.Max((CurrentStepIndex - 1), 0);
            nextMoveValue = StepLerpData[CurrentStepIndex];

        }

    }
    /// <summary>
    /// あってもなくても良い。とりあえず初期化
    /// </summary>
    public void Init()
    {
        if (SGPC.enabled == false)
        {
            return;
        }
        ResetDefauleScrollValue();
    }

    /// <summary>
    /// スクロールバーを一番上に持っていく
    /// </summary>
    public void ResetDefauleScrollValue()
    {
        isOnTop = true;
        isOnBottom = false;
        scrollbar.value = 1f;
        nextMoveValue = scrollbar.value;
        scrollSensitivity = scrollSensitivityNormal;


        // Example: with PerUpOrDownButtonMoveValue 0.3, the loop adds 1, 0.7, 0.4 and about 0.1,
        // stops once the value falls to about -0.2, and then 0 is appended, giving five steps.
        if (UseStepLerp && AutoCaculateSteps)
        {
            StepLerpData.Clear();
            var data = 1f;
            do
            {
                StepLerpData.Add(data);
                data -= PerUpOrDownButtonMoveValue;
            } while (data > 0);
            StepLerpData.Add(0);
        }
    }

    public void SetLerpSteps(List<float> steps)
    {
        StepLerpData.Clear();
        // The list is copied, so later changes to the caller's list do not affect the steps.
        StepLerpData = steps.ToList();
    }


    void FixedUpdate()
    {
        if (SGPC.enabled == false)
        {
            return;
        }
        // The two flags cannot both be true, since one needs OnDpadMove and the other needs it
        // false; velocity scrolling also needs a ScrollRect.
        bool isCheckDpadVelocity = (DpadUpAndDownUseVelocityScroll || OnSpeedUpWithVelocityScroll) && OnDpadMove;
        bool isCheckLeftStickVelocity = UseVelocityScroll && !OnDpadMove;

        if ((isCheckDpadVelocity || isCheckLeftStickVelocity) && scrollRect != null)
        {
            scrollbar.value = Mathf.Clamp(scrollbar.value,0,1);
            isOnTop = scrollbar.value >= 1;
            isOnBottom = scrollbar.value <= 0;

            // D-pad velocity reads the LPad axis; stick velocity reads L, or R when UseLeftStick
            // is set.
            if (isCheckDpadVelocity && isCheckLeftStickVelocity == false)
            {
                UpdateLeftStick(HidControllerBase<HidController>.PadNameEnum.LPad);
            }

            if (isCheckLeftStickVelocity && isCheckDpadVelocity == false)
            {
                UpdateLeftStick(UseLeftStick == false ? HidControllerBase<HidController>.PadNameEnum.L : HidControllerBase<HidController>.PadNameEnum.R);
            }
            if (scrollY != 0)
            {
                // During speed-up, ScrollDirection keeps the sign of the last push; at the bottom
                // a positive direction, and at the top a negative one, zeroes the velocity.
                if (OnSpeedUpWithVelocityScroll)
                {
                    ScrollDirection = scrollY;
                }
                if(isOnBottom && ScrollDirection>0)
                {
                    scrollY = 0;
                }

                if(isOnTop && ScrollDirection<0)
                {
                    scrollY = 0;
                }
            }


            // Only vertical velocity is set; a zero scrollY stops the ScrollRect's motion for this
            // step.
            scrollRect.velocity = new Vector2(0, scrollY);


            scrollbar.value = Mathf.Min(Mathf.Max(scrollbar.value, 0), 1);
            isOnTop = scrollbar.value >= 1;
            isOnBottom = scrollbar.value <= 0 || scrollbar.value > 4;

            if (UseVelocityScroll)
            {
                // When the stick reads zero during speed-up, speed-up ends and step mode snaps in
                // the last direction. A negative direction goes two entries back, or to entry 0
                // within one step of the top; a positive one goes two entries on, or to the last
                // entry within one step of the bottom.
                if ((isCheckDpadVelocity == false) && OnSpeedUpWithVelocityScroll)
                {
                    if (scrollY == 0f)
                    {
                        OnSpeedUpWithVelocityScroll = false;
                        moveCounter = false;

                        if (UseStepLerp)
                        {
                            Debug.Log(ScrollDirection);
                            if (ScrollDirection < -0.6f)
                            {
                                if (scrollbar.value >= (1.0f - PerUpOrDownButtonMoveValue))
                                {

                                    CurrentStepIndex = 0;
                                    nextMoveValue = StepLerpData[CurrentStepIndex];
                                }
                                else
                                {
                                    CurrentStepIndex = Mathf.Max((CurrentStepIndex - 2), 0);
                                    nextMoveValue = StepLerpData[CurrentStepIndex];
                                }
                            }
                            else if (ScrollDirection > 0.6f)
                            {
                                if (scrollbar.value <= (0.0f + PerUpOrDownButtonMoveValue))
                                {

                                    CurrentStepIndex = (StepLerpData.Count - 1);
                                    nextMoveValue = StepLerpData[CurrentStepIndex];
                                }
                                else
                                {
                                    CurrentStepIndex = Mathf.Min((CurrentStepIndex + 2), (StepLerpData.Count - 1));
                                    nextMoveValue = StepLerpData[CurrentStepIndex];
                                }
                            }
                        }
                        // Both branches return, so no easing happens in this step.
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (MoveSpeedChangeByUseVelocityScroll == false && isCheckDpadVelocity == false)
                {
                    return;
                }
            }
        }

        var distance = Vector2.Distance(new Vector2(scrollbar.value, 0), new Vector2(nextMoveValue, 0));

        // Within 0.0005 the bar snaps to the target, the hold timer stops, and the step size eases
        // 2% of the way back toward normal on each step.
        if (distance < 0.0005f)
        {
            if (OnSpeedUpWithVelocityScroll)
            {
                OnSpeedUpWithVelocityScroll = false;
            }
            moveCounter = false;

            scrollbar.value = nextMoveValue;
            scrollSensitivity = Mathf.Lerp(scrollSensitivity, scrollSensitivityNormal, 0.02f);
        }
        else
        {
            // The timer restarts when a move begins or when the bar comes within 0.001, so it
            // passes MoveSpeedChangeTime only during a hold that keeps the target away.
            if (!moveCounter || distance <= 0.001f)
            {
                moveCounter = true;
                startTime = Time.time;
            }
            scrollbar.value = Mathf.Lerp(scrollbar.value, nextMoveValue, lerpSpeed);
        }
        var TT = Time.time - startTime;
        // Example: with the default 1.35 s, a D-pad hold that keeps moving the target for longer
        // than that starts raising scrollSensitivity toward the speed-up value.
        if (moveCounter && TT > MoveSpeedChangeTime)
        {
            if (MoveSpeedChangeByUseVelocityScroll)
            {
                OnSpeedUpWithVelocityScroll = true;
            }
            scrollSensitivity = Mathf.Lerp(scrollSensitivity, scrollSensitivitySpeedUp, 0.02f);
        }
    }
}
