/*
 * A UI pad that reports whether it is held and how far the pointer has moved from where the press
 * began, measured in the pad's local RectTransform coordinates. A left-button press records the
 * start point, and OnDrag sets DragDelta to the current offset. The held state is cleared on
 * pointer-up, on disable, and in Update whenever there is no touch and no left mouse button.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// ドラッグできるパッド
/// </summary>
public class DragableButton : MonoBehaviour,
                            IPointerDownHandler,
                            IPointerUpHandler,
                            IDragHandler
{
    // 移動ベクトル
    public Vector2 DragDelta { get; private set; }

    //パッドのジャンプ押下
    public bool Pushed
    {
        get
        {
            return pushed_;
        }
    }

    //パッドのジャンプ押下
    private bool pushed_;

    //位置調整用
    private RectTransform rt_;

    //ドラッグ処理の起点
    private Vector2 startPosition_;

    public Canvas TargetCanvas;

    // 初期化
    void Awake()
    {
        rt_ = GetComponent<RectTransform>();
    }
    void OnDisable()
    {
        pushed_ = false;
    }

    // 押されたとき
    public void OnPointerDown(PointerEventData e)
    {
        if (e.button == PointerEventData.InputButton.Left)
        {
            pushed_ = true;
            startPosition_ = screenToLocal(e.position);
            // DragDelta resets only on a new press, so after release it keeps the last offset.
            DragDelta = Vector2.zero;
        }
    }
    // 指を離したとき
    public void OnPointerUp(PointerEventData e)
    {
        pushed_ = false;
    }
    // ドラッグしたとき
    public void OnDrag(PointerEventData e)
    {
        DragDelta = screenToLocal(e.position) - startPosition_;
    }

    /// <summary>
    /// スクリーン座標からローカル座標へ変換する関数
    /// </summary>
    private Vector2 screenToLocal(Vector2 screenPosition)
    {
        Vector2 result;

        // Uses the Browser singleton's UiCamera when that singleton exists; otherwise TargetCanvas
        // must be assigned, because its worldCamera is read.
        if (MonoSingleton<Browser>.HasInstance)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                rt_, screenPosition, MonoSingleton<Browser>.Instance.UiCamera,
                out result);
        }
        else
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
            rt_, screenPosition, TargetCanvas.worldCamera,
            out result);
        }
        return result;
    }

    void Update()
    {
        // ドラッグのせいでなぜか抜けちゃう関係で偽にしてみる
        if (Input.touchCount == 0
            && !Input.GetMouseButton(0))
        {
            pushed_ = false;
        }
    }
}
