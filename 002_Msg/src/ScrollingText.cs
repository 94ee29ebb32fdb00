/*
 * Loops a RectTransform along one axis. Each Update adds Speed to Progress, or wraps Progress to 0
 * once it would pass 1 + ResetMargin. updatePosition then sets the anchored position on the chosen
 * axis to Progress times the element's own width or height, negated for Left and Down, and leaves
 * the other axis as it was.
 */
using System;
using UnityEngine;

public class ScrollingText : MonoBehaviour
{
    public enum ScrollDirection
    {
        Right,
        Left,
        Up,
        Down,
    }
    
    public ScrollDirection Direction;
    /// <summary>
    /// Added once per Update, so the on-screen speed depends on frame rate.
    /// </summary>
    public float Speed = 0.01f;
    /// <summary>
    /// Lets the element travel past one full size before wrapping. For example, 0.5 wraps once
    /// Progress would exceed 1.5.
    /// </summary>
    public float ResetMargin;
    [Range(0, 1)] 
    public float Progress = 0;

    private Vector3 nextPos_;
    private RectTransform cacheRectTransform_;
    private RectTransform rectTransform_ =>
        cacheRectTransform_ ?? (cacheRectTransform_ = transform as RectTransform);

    private void OnEnable()
    {
        Progress = Math.Abs(transform.position.x) / rectTransform_.sizeDelta.x;
    }

    private void updatePosition(float progress)
    {
        nextPos_ = rectTransform_.anchoredPosition;

        switch (Direction)
        {
            case ScrollDirection.Left:
                nextPos_.x = rectTransform_.sizeDelta.x * - progress;
                break;
            case ScrollDirection.Right:
                nextPos_.x = rectTransform_.sizeDelta.x * progress;
                break;
            case ScrollDirection.Up:
                nextPos_.y = rectTransform_.sizeDelta.y * progress;
                break;
            case ScrollDirection.Down:
                nextPos_.y = rectTransform_.sizeDelta.y * - progress;
                break;
        }

        rectTransform_.anchoredPosition = nextPos_;
    }

    private void Update()
    {
        // Example: Speed 0.01, ResetMargin 0.2 and Progress 1.195 give 1.205 > 1.2, so Progress
        // resets to 0.
        if (Progress + Speed > 1 + ResetMargin)
        {
            Progress = 0;
        }
        else
        {
            Progress += Speed;
        }

        updatePosition(Progress);
    }
    private void OnValidate()
    {
        // Inspector preview scaled by 1 + ResetMargin, so a slider value of 1 shows the farthest
        // point reached before wrapping.
        updatePosition(Progress + Progress * ResetMargin);
    }
}
