/*
 * Pointer handler that tracks a primary pointer (id 0 or -1) for press, drag and flick. When
 * MultiTapEnabled, it also tracks a secondary pointer (id 1 or -2) to compute a pinch ratio. Down
 * and up events are forwarded to SiblingTouchArea before being handled here. Here Pushed is the
 * held state itself, and Update clears it when neither a touch nor the left mouse button is down.
 * init saves Pushed to pushedBak_ before clearing it, so Continue can restore it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Pointer系の入力を受け取ってスマートフォンのインターフェイスを扱いやすくするコンポーネント
/// </summary>
public class TouchAreaOld : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IDragHandler
{
    /// <summary>
    /// When false, every pointer is handled as primary, so a second finger restarts the press at
    /// its own position.
    /// </summary>
    public bool MultiTapEnabled;

    public TouchArea SiblingTouchArea;

    /// <summary>
    /// When set, new downs are ignored while Pushed, and ups are ignored while any touch remains.
    /// </summary>
    public bool SingleTap;
    private float pushStartAt_;
    private RectTransform rt_;
    private Vector2 startPosition_;

    // アウトゲームの制御で押してないのに押したことになるように上書きするため、退避領域
    private bool pushedBak_;

    //ピンチ操作
    private Vector2 pinchBase_;
    /// <summary>
    /// Vector from the secondary pointer to the primary position during a drag; PinchRate compares
    /// its length with pinchBase_.
    /// </summary>
    private Vector2 pinchDelta_;

    /// <summary>
    /// バーチャルスティックが起動されているかどうか
    /// </summary>
    public bool NowJoyStickVisible;

    public Vector2 PrevPosition { get; private set; }

    public Vector2 CurrentPosition { get; private set; }

    public Vector2 StartPosition
    {
        get { return startPosition_; }
    }

    public Vector2 EndPosition { get; private set; }

    public float PushStartAt
    {
        get { return pushStartAt_; }
    }

    public float PushDuration
    {
        get { return Time.time - pushStartAt_; }
    }

    public bool Pushed { get; private set; }

    public Vector2 DragDelta { get; private set; }

    /// <summary>
    /// フリックの差分
    /// </summary>
    public Vector2 FlickDelta { get; private set; }

    /// <summary>
    /// Goes up on each down and down on each up that passes the SingleTap checks, and init resets
    /// it to 0.
    /// </summary>
    public int TouchCount { get; private set; }

    public float PinchRate { get; private set; }

    /// <summary>
    /// フリック閾値:開始点と終了点の制限許容範囲
    /// </summary>
    public float FlickThresholdLength { get; set; } = 20;

    /// <summary>
    /// フリック時間:制限秒単位
    /// </summary>
    public float FlickThresholdSecond { get; set; } = 0.2f;

    /// <summary>
    /// 左スライド中か
    /// </summary>
    public bool IsSlideLeft
    {
        get { return startPosition_.x != 0 && startPosition_.x > CurrentPosition.x; }
    }

    /// <summary>
    /// 右スライド中か
    /// </summary>
    public bool IsSlideRight
    {
        get { return startPosition_.x != 0 && startPosition_.x < CurrentPosition.x; }
    }

    /// <summary>
    /// フリックしてるか 
    /// </summary>
    public bool IsFlicked
    {
        get
        {
            // Same time window as TouchArea, but tested against Pushed. Directions here use only
            // the sign of x, with no 60-unit minimum.
            if (0 < this.PushDuration && this.PushDuration <= FlickThresholdSecond)
            {
                return FlickDelta.magnitude >= FlickThresholdLength && !this.Pushed;
            }

            return false;
        }
    }

    /// <summary>
    /// フリック左
    /// </summary>
    public bool IsFlickedLeft
    {
        get { return IsFlicked && FlickDelta.x < 0; }
    }

    /// <summary>
    /// フリック右
    /// </summary>
    public bool IsFlickedRight
    {
        get { return IsFlicked && FlickDelta.x > 0; }
    }

    /// <summary>
    /// フリック情報リセット
    /// </summary>
    public void ClearFlickInfo()
    {
        FlickDelta = Vector2.zero;
    }

    /// <summary>
    /// UI幅
    /// </summary>
    public float Witdh { get; private set; }

    /// <summary>
    /// カーソル位置
    /// </summary>
    public Vector2 CursorPositon
    {
        get
        {
            // Samples the first touch, or else the mouse, at call time rather than using event
            // data.
            return AppUtil.ScreenToLocalPosition(
                (Input.touchCount != 0) ? (Vector2)Input.GetTouch(0).position : (Vector2)Input.mousePosition,
                gameObject
            );
        }
    }

    /// <summary>
    /// ネイティブ解像度上のカーソル位置
    /// </summary>
    public Vector2 CurrentNativeCursorPositon
    {
        get { return AppUtil.UiToNativePosition(CursorPositon); }
    }

    private void Awake()
    {
        rt_ = GetComponent<RectTransform>();
        // Read once, and sizeDelta.x equals the width only when the horizontal anchors are not
        // stretched.
        Witdh = rt_.sizeDelta.x;
    }

    private void OnDisable()
    {
        init();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            init();
        }
    }

    private void init()
    {
        // Kept so Continue can bring back the pressed state after a pause or disable.
        pushedBak_ = Pushed;
        Pushed = false;
        startPosition_ = Vector2.zero;
        EndPosition = Vector2.zero;
        CurrentPosition = Vector2.zero;
        PrevPosition = Vector2.zero;
        DragDelta = Vector2.zero;
        FlickDelta = Vector2.zero;
        pinchBase_ = Vector2.zero;
        pinchDelta_ = Vector2.zero;
        PinchRate = 0f;
        TouchCount = 0;
    }

    bool isLeftClickOrFirstTouch(PointerEventData e)
    {
        // In Unity's PointerEventData, 0 is the first finger and -1 the left mouse button.
        return e.pointerId == 0 || e.pointerId == -1;
    }

    bool isRightClickOrSecondTouch(PointerEventData e)
    {
        // 1 is the second finger and -2 the right mouse button.
        return e.pointerId == 1 || e.pointerId == -2;
    }

    /// <summary>
    /// 他の場所からタッチした場合、ダブルタップなど、状態を引き継ぐときに利用
    /// </summary>
    public void InheritPush(float duration)
    {
        // Backdates the start so PushDuration equals the given duration at once. Example:
        // Time.time 12.0 and duration 0.5 give 11.5. Positions are left untouched.
        if (Pushed || duration == 0) { return; }
        Pushed = true;
        pushStartAt_ = Time.time - duration;
    }

    public void OnPointerDown(PointerEventData e)
    {
        if (SingleTap && Pushed) { return; }

        // Forwarding does not stop local handling; both components process the event.
        if (SiblingTouchArea != null)
        {
            // Siblingにのみ値を渡す
            SiblingTouchArea.OnPointerDown(e);
        }

        TouchCount++;
        if (isLeftClickOrFirstTouch(e) || !MultiTapEnabled)
        {
            EndPosition = Vector2.zero;
            Pushed = true;
            pushStartAt_ = Time.time;
            CurrentPosition = AppUtil.ScreenToLocalPosition(e.position, gameObject);
            PrevPosition = CurrentPosition;
            startPosition_ = CurrentPosition;
            DragDelta = Vector2.zero;
            // Returning here means a primary pointer never updates the pinch base.
            return;
        }

        if (isRightClickOrSecondTouch(e))
        {
            // Distance vector between the primary position and the second pointer when it lands,
            // used as the pinch reference.
            pinchBase_ = CurrentPosition - AppUtil.ScreenToLocalPosition(e.position, gameObject);
        }
    }

    public void OnPointerUp(PointerEventData e)
    {
        // タップした直後はUpイベントが正規化されず、0を返すので一旦発火しないように対応する
        if (SingleTap && Input.touchCount > 0)
        {
            return;
        }

        if (SiblingTouchArea != null)
        {
            // Siblingにのみ値を渡す
            SiblingTouchArea.OnPointerUp(e);
        }

        TouchCount--;
        if (isLeftClickOrFirstTouch(e) || !MultiTapEnabled)
        {
            Pushed = false;
            EndPosition = AppUtil.ScreenToLocalPosition(e.position, gameObject);
            // The flick vector is measured from the press start, or from the point set by
            // OverwriteStartPosition.
            FlickDelta = EndPosition - startPosition_;
            DragDelta = Vector2.zero;
            startPosition_ = Vector2.zero;
        }
    }

    public void OnDrag(PointerEventData e)
    {
        // Drag events skip the SingleTap checks and are not forwarded to the sibling.
        if (isLeftClickOrFirstTouch(e) || !MultiTapEnabled)
        {
            PrevPosition = CurrentPosition;
            CurrentPosition = AppUtil.ScreenToLocalPosition(e.position, gameObject);
            DragDelta = CurrentPosition - startPosition_;
            return;
        }

        if (isRightClickOrSecondTouch(e))
        {
            pinchDelta_ = CurrentPosition - AppUtil.ScreenToLocalPosition(e.position, gameObject);
            // Current pointer distance over the starting distance. Example: a base of 100 and a
            // current distance of 150 give 1.5, and values below 1 mean the fingers closed.
            PinchRate = pinchDelta_.magnitude / pinchBase_.magnitude;
        }
    }

    /// <summary>
    /// 始点を上書き
    /// </summary>
    public void OverwriteStartPosition()
    {
        // Later DragDelta and FlickDelta are then measured from the current point rather than the
        // press point.
        startPosition_ = CurrentPosition;
    }

    /// <summary>
    /// 続きから
    /// </summary>
    public void Continue()
    {
        // Pushed is cleared again by the next Update if no touch or left button is down.
        Pushed = pushedBak_;
    }

    private void Update()
    {
        // Clears Pushed from polled input whatever events arrived, so a missed up event cannot
        // leave it set.
        if (Input.touchCount == 0 && !Input.GetMouseButton(0))
        {
            Pushed = false;
            return;
        }

        // タッチされている指の本数が1だったら
        if (Input.touchCount == 1)
        {
            // バーチャルスティックが起動中だったら
            if (NowJoyStickVisible)
            {
                Pushed = false; // スワイプ操作をキャンセル
            }
        }
    }

    // バーチャルスティックオンイベント時
    public void OnJoystickTouchOn()
    {
    }

    // バーチャルスティックオフイベント時
    public void OnJoystuckTouchOff()
    {
    }

    public void Disable()
    {
        gameObject.SetActiveEx(false);
    }

    public void Enable()
    {
        gameObject.SetActiveEx(true);
    }
}
