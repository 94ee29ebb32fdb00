/*
 * Resizes this object's RectTransform to match the Browser singleton's view, and logs the size and
 * scale of both views for inspection.
 */
using UnityEngine;

public class CurtainView : MonoSingleton<CurtainView>
{
    public Camera CurtainCamera;
    /// <summary>
    /// Browser의 RectTransform으로 설정
    /// </summary>
    public void SetRectTransformAsBrowser()
    {
        var rct = GetComponent<RectTransform>();
        // Copies only sizeDelta and localScale, so anchors, pivot and position keep their own
        // values.
        rct.sizeDelta = Browser.Instance.rectTransform().sizeDelta;
        rct.localScale = Browser.Instance.rectTransform().localScale;
        Debug.Log($"[Curtain] changeed View Size : {rct.sizeDelta}");
        Debug.Log($"[Curtain] changeed View Scale : {rct.localScale}");
        // Logs the values again, read back from the component after the copy.
        ShowSizeData();
    }

    public void ShowSizeData()
    {
        var rct = GetComponent<RectTransform>();
        Debug.Log($"Curtain View Size : {rct.sizeDelta}");
        Debug.Log($"Curtain View Scale : {rct.localScale}");
    }

    public void ShowBrowserSizeData()
    {
        var rct = Browser.Instance.rectTransform();
        Debug.Log($"[Curtain] Browser View Size : {rct.sizeDelta}");
        Debug.Log($"[Curtain] Browser View Scale : {rct.localScale}");
    }
}
