/*
 * Follows one pointer over a UI element and turns it into per-frame gesture flags. The first
 * pointer down claims pointerId, and events from other pointers are ignored until that pointer's
 * up releases it. Event handlers write the raw state: Pushing, positions, DragDelta and
 * FlickDelta. Update compares Pushing with last frame's pushing_ to raise Pushed, Released and
 * Taped, which last only until the next Update.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class TouchArea : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IDragHandler,
    IEndDragHandler
{
    /// <summary>
    /// デバッグ用。個別の制限を含まず常に強制的に出力する
    /// </summary>
    public static bool LogEnabled = false;

    /// <summary>
    /// Null while no pointer owns this area.
    /// </summary>
    private int? pointerId;

    // 開始位置
    public Vector2 StartPosition { get; private set; }
    // 一つ前の位置
    public Vector2 PrevPosition { get; private set; }
    // 今の位置
    public Vector2 CurrentPosition { get; private set; }
    // 終了位置
    public Vector2 EndPosition { get; private set; }
    // 前との差分(速度)
    public Vector2 Velocity => CurrentPosition - PrevPosition;
    /// <summary>
    /// Time.time when the press started. It is not reset on release, so PushDuration keeps growing
    /// afterwards.
    /// </summary>
    private float pushStartAt_ { get; set; }
    // タップしてからの経過時間
    public float PushDuration => Time.time - pushStartAt_;
    // タップしてから何フレームか
    public float PushFrame { get; private set; }

    // カーソル位置
    public Vector2 CursorPositon =>
        Input.touchCount == 0 ? AppUtil.ScreenToLocalPosition(Input.mousePosition, gameObject) : CurrentPosition;

    // スクリーン本来のポジション
    public Vector2 RawPositon =>
        Input.touchCount == 0 ? (Vector2)Input.mousePosition : CurrentPosition;

    // マウスまたは指のx/y位置
    public Vector2 CurrentNativeCursorPositon => AppUtil.UiToNativePosition(CursorPositon);
    // タップしてるか
    public bool Pushed { get; private set; }
    // タップから離された
    public bool Released { get; private set; }
    // タップ中
    public bool Pushing { get; private set; }
    // タップ中のフラグ管理用
    private bool pushing_;

    // ロングタップした
    public bool LongTaped => pushing_ && this.PushDuration > LongTapDulation;

    /// <summary>
    /// LongTaped needs the held time to exceed this, and a long tap suppresses Taped on release.
    /// </summary>
    public float LongTapDulation { get; private set; } = 0.2f;

    // タップされたか
    public bool Taped { get; private set; }

    // ドラッグ中
    public bool Dragging { get; private set; }

    // ドラッグしてタップを離した
    public bool Dragged { get; private set; }

    // ドラッグの差分
    public Vector2 DragDelta { get; private set; }

    // 左スライド中か
    public bool IsSlideLeft => StartPosition.x != 0 && StartPosition.x > CurrentPosition.x;

    // 右スライド中か
    public bool IsSlideRight => StartPosition.x != 0 && StartPosition.x < CurrentPosition.x;

    // フリック:1つ前のクリックとの差分
    public Vector2 FlickDelta { get; private set; }

    // フリック閾値:開始点と終了点の制限許容範囲
    public float FlickThresholdLength { get; set; } = 20;

    // フリック時間:制限秒単位
    public float FlickThresholdSecond { get; set; } = 0.2f;

    // フリックしてるか 
    public bool Flicked
    {
        get
        {
            // Flicks count only while less than FlickThresholdSecond has passed since the press
            // began. Example: press at 10.0, release at 10.15, FlickDelta (45, 5) has magnitude
            // 45.3 ≥ 20, so Flicked is true until 10.2. It is not right-flicked, because the
            // directional checks need more than 60 along the dominant axis.
            if (0 < this.PushDuration && this.PushDuration <= FlickThresholdSecond)
            {
                return FlickDelta.magnitude >= FlickThresholdLength && !this.Pushing;
            }

            return false;
        }
    }

    // フリック左
    public bool IsFlickedLeft => Flicked && FlickDelta.x < -60f && Mathf.Abs(FlickDelta.x) > Mathf.Abs(FlickDelta.y);

    // フリック右
    public bool IsFlickedRight => Flicked && FlickDelta.x > 60f && Mathf.Abs(FlickDelta.x) > Mathf.Abs(FlickDelta.y);

    // フリック上
    public bool IsFlickedUp => Flicked && FlickDelta.y > 60f && Mathf.Abs(FlickDelta.x) < Mathf.Abs(FlickDelta.y);

    // フリック下
    public bool IsFlickedDown => Flicked && FlickDelta.y < -60f && Mathf.Abs(FlickDelta.x) < Mathf.Abs(FlickDelta.y);

    /// <summary>
    /// フリック情報リセット
    /// </summary>
    public void ClearFlickInfo()
    {
        // Zeroing the delta makes Flicked and every direction read false right away, so one flick
        // is not handled again on later frames.
        FlickDelta = Vector2.zero;
    }

    private void OnDisable()
    {
        // Clears Pushing and the positions, so the next Update sees pushing_ still true and
        // reports a release for an interrupted press.
        Init();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Init();
        }
    }

    public void Init()
    {
        Pushing = false;
        StartPosition = Vector2.zero;
        EndPosition = Vector2.zero;
        CurrentPosition = Vector2.zero;
        PrevPosition = Vector2.zero;
        DragDelta = Vector2.zero;
        FlickDelta = Vector2.zero;
    }

    public void OnPointerDown(PointerEventData e)
    {
        log($"OnPointerDown:{e.pointerId}");
        
        // A second pointer is ignored while one is owned, but the owner's own id may press again.
        if(pointerId != null && pointerId != e.pointerId)
        {
            return;
        }
        pointerId = e.pointerId;
        
        log($"OnPointerDown:{this.pointerId} = {e.pointerId}");
        
        Pushing = true;
        pushStartAt_ = Time.time;
        CurrentPosition = AppUtil.ScreenToLocalPosition(e.position, gameObject);
        PrevPosition = CurrentPosition;
        StartPosition = CurrentPosition;
        EndPosition = Vector2.zero;
        DragDelta = Vector2.zero;
        Dragging = false;
        // Clearing Dragged lets this press end as a tap if it does not move.
        Dragged = false;
    }

    public void OnPointerUp(PointerEventData e)
    {
        log($"OnPointerUp:{e.pointerId}");
        
        if(pointerId != e.pointerId)
        {
            return;
        }

        Pushing = false;
        PushFrame = 0;
        EndPosition = AppUtil.ScreenToLocalPosition(e.position, gameObject);
        // The flick vector is the whole press span, from start to release point.
        FlickDelta = EndPosition - StartPosition;
        // Zeroing the start also makes IsSlideLeft and IsSlideRight false, because both treat a
        // start x of 0 as no press.
        StartPosition = Vector2.zero;
        DragDelta = Vector2.zero;
        Dragging = false;
        pointerId = null;
        
        log($"OnPointerUp:{this.pointerId}");
    }

    public void Update()
    {
        // True only on the first Update after Pushing became true.
        Pushed = !pushing_ && Pushing; // タップし始め
        Taped = false;
        Released = false;

        if (Pushing)
        {
            PushFrame++;
        }
        else if (pushing_)
        {
            // LongTaped still sees pushing_ as true here. A release within 0.2 s with no drag
            // beyond 3 units is a tap, and one held for 0.3 s is not.
            if (!LongTaped && !Dragged)
            {
                log("Taped");
                Taped = true;
            }

            Dragging = false;
            Released = true;
        }

        // Stored after all comparisons so the next frame compares against this frame.
        pushing_ = Pushing;

        PrevPosition = CurrentPosition;
        // With touches CursorPositon returns CurrentPosition unchanged. With a mouse it samples
        // the mouse position each frame, even when nothing is pressed.
        CurrentPosition = CursorPositon;
    }

    public void OnDrag(PointerEventData e)
    {    
        if(pointerId != e.pointerId)
        {
            return;
        }
        
        // Uses the DragDelta from the previous drag event, so Dragging starts at the first drag
        // event after the offset exceeds 3 units. Dragged then stays set until the next press.
        if (DragDelta.magnitude > 3)
        {
            Dragging = true;
            Dragged = true;
        }

        PrevPosition = CurrentPosition;
        CurrentPosition = AppUtil.ScreenToLocalPosition(e.position, gameObject);
        DragDelta = CurrentPosition - StartPosition;
    }

    public float ArcDegree
    {
        get
        {
            // Bearing of CurrentPosition from (0,0), measured clockwise from +Y in the range 0 to
            // 360. (0,1) gives 0, (1,0) gives 90, (0,-1) gives 180, (-1,0) gives 270 and (-1,1)
            // gives 315.
            var calcPos = CurrentPosition - Vector2.zero;
            double value = Mathf.Atan2(calcPos.y, calcPos.x) * 180 / Math.PI;
            if (value > 90)
            {
                value = 360 - (value - 90);
            }
            else if (value >= 0)
            {
                value = Math.Abs(value - 90);
            }
            else
            {
                value = Math.Abs(value) + 90;
            }

            return (float)value;
        }
    }

    public void OnEndDrag(PointerEventData e)
    {
        if(pointerId != e.pointerId)
        {
            return;
        }
        // Only Dragging is cleared; Dragged is kept so the release frame can still suppress Taped.
        Dragging = false;
    }

    /// <summary>
    /// タッチエリアの制限をかけて適切なログ出力
    /// </summary>
    private void log(string value)
    {
        // When enabled, it reads transform.parent.name, so the object needs a parent for logging.
        if (!LogEnabled) { return; }
        DebugMenu.PutLog($"{transform.parent.name}, {value}");
    }
}
