/*
 * Fits this RectTransform to the screen's safe area, expressed as anchors relative to the current
 * resolution. Awake first makes it fill its parent. Update recomputes the anchors when the safe
 * area does not start at the origin and the orientation is unknown or has changed.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
[ExecuteAlways]
public class SafeAreaPadding : MonoBehaviour
{
    private DeviceOrientation postOrientation;
    public RectTransform RectTransform;

    private void Awake()
    {
        RectTransform.sizeDelta = Vector2.zero;
        RectTransform.anchorMin = Vector2.zero;
        RectTransform.anchorMax = Vector2.one;
    }

    private void Update()
    {
        if (Screen.safeArea.x == 0 && Screen.safeArea.y == 0 ||
            (Input.deviceOrientation != DeviceOrientation.Unknown &&
             postOrientation == Input.deviceOrientation)) return;

        postOrientation = Input.deviceOrientation;
        var safeArea = Screen.safeArea;
        var point2 = Screen.currentResolution;
        RectTransform.sizeDelta = Vector2.zero;
        // For example, a safe area from x 88 to 2348 on a 2436-wide screen gives anchor x values
        // of about 0.036 and 0.964.
        RectTransform.anchorMin = new Vector2(safeArea.xMin / point2.width, safeArea.yMin / point2.height);
        RectTransform.anchorMax = new Vector2(safeArea.xMax / point2.width, safeArea.yMax / point2.height);
    }
}
