/*
 * Full-screen image viewer driven by a TouchAreaOld. One-finger drags pan the image from where it
 * sat when the touch began, and two-finger pinches scale it between 0.5 and 3 while widening or
 * narrowing the pan limits to match. A touch start runs an optional action and shows Buttons, and
 * after touchEndWaitSecond_ without touches an optional action runs and hides them. SetSprite must
 * be called first, because it derives the pan limits from this object's rect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageViewer : MonoBehaviour
{
    public TouchAreaOld touchArea;
    public Image ImageFullSize;
    public GameObject[] Buttons;
    private bool pushing_;
    private bool pinching_;
    private Vector3 imageFullSizeStartPos_;
    /// <summary>
    /// Pan limits from SetSprite, half the viewer rect in each direction. Left is positive and
    /// Right negative, so a valid x satisfies Right &lt; x &lt; Left. curMaxPosition_ is this
    /// scaled by the current zoom.
    /// </summary>
    private Position maxPosition_;
    private Position curMaxPosition_;
    private float scaleRate_ = 1.0f;
    private float nowRate_ = 1.0f;
    /// <summary>
    /// Deadline in Time.time. Touching, ResetDefault and ChangeRotation push it forward, and once
    /// it has passed, the end-wait action runs on every frame until it is pushed forward again.
    /// </summary>
    private float touchEndActionTime_;
    private bool changeRotation_ = true;
    private float touchEndWaitSecond_ = 2.0f;
    private Vector2 imageMoveMargin_;

    private System.Action touchStartAction_;
    private System.Action touchEndWaitAction_;
    private bool resetDestory_;

    /// <summary>
    /// タッチスタート(1フレームのみtrue)
    /// </summary>
    public bool TouchStart { get; private set; }

    /// <summary>
    /// タッチ中フラグ
    /// </summary>
    public bool Touching { get { return touchArea.Pushed; } }

    public void SetTouchStartAction(System.Action action)
    {
        touchStartAction_ = action;
    }

    public void SetTouchEndWaitAction(System.Action action, float second = 0.0f)
    {
        touchEndWaitAction_ = action;
        // A second of zero or less keeps the current wait, which is 2 seconds unless it was set
        // earlier.
        if(second > 0.0f)
        {
            touchEndWaitSecond_ = second;
        }
    }

    public void SetSprite(Sprite sprite, bool resetDestory = true)
    {
        resetDestory_ = resetDestory;
        var rt = gameObject.transform as RectTransform;
        var rect = rt.rect;
        // Example: an 800x600 viewer gives Top 300, Bottom -300, Left 400, Right -400.
        maxPosition_ = new Position
        {
            Top = rect.height / 2,
            Bottom = -(rect.height / 2),
            Left = rect.width / 2,
            Right = -(rect.width / 2),
        };
        curMaxPosition_ = maxPosition_;
        ImageFullSize.overrideSprite = sprite;
        imageMoveMargin_ = new Vector2((float)(sprite.rect.width * 0.8), (float)(sprite.rect.height * 0.7));
        // Rotation is reset to 0 and the toggle is primed, so the next ChangeRotation turns the
        // image to 90 degrees.
        changeRotation_ = true;
        ImageFullSize.rectTransform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    public void ResetSprite()
    {
        // Destroys the sprite only when SetSprite was called with resetDestory true, which is the
        // default.
        if(resetDestory_)
        {
            Destroy(ImageFullSize.overrideSprite);
        }
        ImageFullSize.overrideSprite = null;
    }

    public void ResetDefault(bool playSe = false)
    {
        if(playSe)
        {
            AppUtil.PlaySe("V3_SE_015");
        }
        curMaxPosition_ = maxPosition_;
        ImageFullSize.rectTransform.localScale = Vector3.one;
        ImageFullSize.rectTransform.localPosition = Vector3.zero;
        updateTouchEndTime();
    }

    public void ChangeRotation()
    {
        AppUtil.PlaySe("V3_SE_015");
        int rotate = 0;
        if(changeRotation_)
        {
            rotate = 90;
        }
        ImageFullSize.rectTransform.localRotation = Quaternion.Euler(0, 0, rotate);
        changeRotation_ = !changeRotation_;
        updateTouchEndTime();
    }

    void updateTouchEndTime()
    {
        touchEndActionTime_ = Time.time + touchEndWaitSecond_;
    }

    Position getMaxPositionWithScale(float scale)
    {
        // Limits scale linearly with zoom: at 2x, the 800x600 example becomes Left 800 and Top
        // 600.
        return new Position
        {
            Top = maxPosition_.Top * scale,
            Bottom = maxPosition_.Bottom * scale,
            Left = maxPosition_.Left * scale,
            Right = maxPosition_.Right * scale
        };
    }

    private void updateImagePosition(Vector3 pos)
    {
        var t = ImageFullSize.rectTransform.localPosition;
        // Each axis is taken only when it is strictly inside the limits; otherwise that axis keeps
        // its current value, so a drag past an edge stops rather than clamping.
        if(curMaxPosition_.Left > pos.x && curMaxPosition_.Right < pos.x)
        {
            t.x = pos.x;
        }

        if(curMaxPosition_.Top > pos.y && curMaxPosition_.Bottom < pos.y)
        {
            t.y = pos.y;
        }
        ImageFullSize.rectTransform.localPosition = t;
    }

    void Update()
    {
        // TouchStart is set further down, so the start action and the button display run on the
        // frame after the touch begins.
        if(TouchStart && touchStartAction_ != null)
        {
            touchStartAction_();
            foreach(var go in Buttons)
            {
                go.SetActive(true);
            }
        }
        if(Touching)
        {
            updateTouchEndTime();
        }
        if(touchEndActionTime_ < Time.time && touchEndWaitAction_ != null)
        {
            touchEndWaitAction_();
            foreach(var go in Buttons)
            {
                go.SetActive(false);
            }
        }
        // ドラッグ開始判定
        if(!pushing_ && Touching)
        {
            // Drags add the cumulative DragDelta to this start position rather than to the
            // previous frame's position.
            TouchStart = true;
            imageFullSizeStartPos_ = ImageFullSize.rectTransform.localPosition;
        }
        else
        {
            TouchStart = false;
        }
        // Stored after the check above, so TouchStart is true for only one frame per press.
        pushing_ = touchArea.Pushed;

        // ピンチ終了判定
        if(touchArea.TouchCount < 2 && pinching_)
        {
            // The pinch-end branch is tested first, so no drag is applied in the frame a finger
            // lifts, and the touch area's start position is overwritten before any later drag.
            pinching_ = false;
            touchArea.OverwriteStartPosition();
        }
        else if(touchArea.TouchCount == 1)
        {
            // ドラッグ処理
            if(touchArea.DragDelta.x != 0 || touchArea.DragDelta.y != 0)
            {
                // ドラッグ量を適用(ドラッグ開始位置にドラッグ量を足す)
                updateImagePosition(imageFullSizeStartPos_ + (Vector3)touchArea.DragDelta);
            }
        }
        else if(touchArea.TouchCount >= 2)
        {
            // ピンチ開始処理
            if(!pinching_)
            {
                // The first pinch frame only records the current scale as the base that PinchRate
                // multiplies, then returns.
                scaleRate_ = ImageFullSize.rectTransform.localScale.x;
                nowRate_ = ImageFullSize.rectTransform.localScale.x;
                pinching_ = true;
                return;
            }
            // 変化量が0ならスケーリング計算をしない
            var pinchRate = touchArea.PinchRate;
            if(pinchRate == 0)
            {
                return;
            }
            // 前回のスケール
            var oldSclae = nowRate_;
            // 計算が正しく行われない場合の対策(前回と同じ値をセットする)
            if(!System.Single.IsNaN(pinchRate) && !System.Single.IsInfinity(pinchRate))
            {
                // 拡大率を計算
                nowRate_ = scaleRate_ * pinchRate;
                // 拡大率の最大値/最小値を超えないようにする
                nowRate_ = Mathf.Max(nowRate_, 0.5f);
                // Example: base 1.2 with PinchRate 2 gives 2.4. PinchRate 3 gives 3.6, clamped to
                // 3. PinchRate 0.3 gives 0.36, raised to 0.5.
                nowRate_ = Mathf.Min(nowRate_, 3f);
            }

            // 前回と値が大きくかけ離れた場合は表示がおかしくならないように処理をしない
            var per = System.Math.Abs(oldSclae - nowRate_);
            // nowRate_ is already updated when this returns, so a skipped jump still serves as the
            // reference next frame. A step from 1.0 to 1.3 is skipped, but a following 1.35
            // differs by 0.05 and is applied. A change of exactly zero, as when clamped or when
            // PinchRate is NaN, is skipped too.
            if(per > 0.2f || per == 0)
            {
                return;
            }
            curMaxPosition_ = getMaxPositionWithScale(nowRate_);
            var nowX = ImageFullSize.rectTransform.localPosition.x;
            var nowY = ImageFullSize.rectTransform.localPosition.y;
            if(nowX > curMaxPosition_.Left || nowX < curMaxPosition_.Right)
            {
                // When the limits shrink past the image, it moves to 98% of the edge on its side,
                // because updateImagePosition accepts only positions strictly inside the limits.
                updateImagePosition(new Vector3(nowX > 0f ? curMaxPosition_.Left * 0.98f : curMaxPosition_.Right * 0.98f, nowY));
            }
            if(nowY > curMaxPosition_.Top || nowY < curMaxPosition_.Bottom)
            {
                // Passing the earlier nowX is harmless: if x was just moved, nowX lies outside the
                // limits, so updateImagePosition keeps the new x.
                updateImagePosition(new Vector3(nowX, nowY > 0f ? curMaxPosition_.Top * 0.98f : curMaxPosition_.Bottom * 0.98f));
            }
            // 対象を拡縮
            ImageFullSize.rectTransform.localScale = new Vector2(nowRate_, nowRate_);
        }
    }
}
