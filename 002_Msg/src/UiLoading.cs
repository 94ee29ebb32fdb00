/*
 * Loading overlay reached through a static instance; SetEnable shows or hides it, and FillBar sets
 * the bar and the percentage label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UiLoading : MonoBehaviour
{
    public static UiLoading Instance;

    public CanvasGroup CanvasGroup;
    public Image Bar;
    public TextMeshProUGUI Progress;

    private void Awake()
    {
        Instance = this;
    }

    public static void SetEnable(bool enable)
    {
        Instance.CanvasGroup.alpha = enable ? 1 : 0;
        Instance.CanvasGroup.interactable = enable;
        Instance.CanvasGroup.blocksRaycasts = enable;
    }

    public static void FillBar(float progress, float complete = 100)
    {
        // The percentage is capped at 100 and truncated, e.g. 45.7 of 60 shows "76%"; the bar
        // receives the raw, uncapped ratio.
        var _progressClamp = Mathf.Min(progress / complete * 100, 100);
        Instance.Progress.SetText($"{(int)_progressClamp}%");
        Instance.Bar.fillAmount = progress / complete;
    }
}
