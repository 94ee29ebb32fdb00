using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Builds per-frame tap, press, long-press and flick flags on top of a TouchArea, with its own
/// long-press and drag latches.
/// </summary>
public class TouchAreaHandler : MonoBehaviour
{
    [Tooltip("参照を指定しない場合は同じコンポーネント内のTouchAreaを実行時にアタッチする")]
    public TouchArea TouchArea;

    public float LongTapDulation { get; private set; } = 0.2f;

    public Vector2 PrevPosition { get; private set; }

    /// <summary>
    /// ロングタップ中か
    /// </summary>
    public bool IsLongTapping => this.TouchArea.Pushing && this.TouchArea.PushDuration > LongTapDulation;

    /// <summary>
    /// フリックしたか
    /// </summary>
    public bool IsFlicked
    {
        get
        {
            if (this.released)
            {
                // Checked on the release frame against the drag length recorded while pressed,
                // since TouchArea zeroes DragDelta on pointer up.
                return this.lastDragLength >= TouchArea.FlickThresholdLength;
            }

            return false;
        }
    }

    /// <summary>
    /// ドラッグ中か
    /// </summary>
    public bool IsDraged
    {
        get
        {
            if (TouchArea.Pushing)
            {
                return TouchArea.DragDelta.magnitude >=
                       TouchArea.FlickThresholdLength;
            }

            return false;
        }
    }

    /// <summary>
    /// タップしたか
    /// </summary>
    public bool Taped { get; private set; } 

    /// <summary>
    /// 押した瞬間
    /// </summary>
    public bool Pushed { get; private set; }

    /// <summary>
    /// 押してるか
    /// </summary>
    public bool Pushing
    {
        get => this.TouchArea.Pushing;
    }

    private bool pushing_ = false;

    /// <summary>
    /// ドラッグしてるか
    /// </summary>
    private bool dragging;

    /// <summary>
    /// ロングタップしたか管理用
    /// </summary>
    private bool hasLongTapped;

    /// <summary>
    /// 離した瞬間か
    /// </summary>
    private bool released;

    /// <summary>
    /// 押している間の最後のドラッグ量
    /// </summary>
    private float lastDragLength;

    private void Awake()
    {
        // Unity's overloaded null check also replaces an unassigned or destroyed reference.
        if (TouchArea == null)
        {
            TouchArea = GetComponent<TouchArea>();
        }
    }

    private void Update()
    {
        Taped = false;
        released = false;

        if (TouchArea.Pushing == false && this.pushing_ == true)
        {
            // Any non-zero drag or a long hold during the press blocks the tap on release.
            this.Taped = this.dragging == false && hasLongTapped == false;
            this.released = true;

            this.dragging = false;
            hasLongTapped = false;
        }

        Pushed = TouchArea.Pushing && this.pushing_ == false;

        pushing_ = TouchArea.Pushing;

        if (pushing_)
        {
            lastDragLength = TouchArea.DragDelta.magnitude;

            if (TouchArea.DragDelta.magnitude != 0)
            {
                dragging = true;
            }

            if (IsLongTapping)
            {
                hasLongTapped = true;
            }
        }

        // Zero when not pressed.
        PrevPosition = TouchArea.Pushing ? TouchArea.PrevPosition : Vector2.zero;
    }
}
