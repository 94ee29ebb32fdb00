using UnityEngine;

/// <summary>
/// Fades a game view's contents in and out through their CanvasGroup; hidden contents take no
/// input.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class ViewContents : MonoBehaviour
{
    private const float fadeTime_ = 0.2f;
    private float targetAlpha_;

    public CanvasGroup CanvasGroup
    {
        get { return gameObject.GetComponentSafe<CanvasGroup>(); }
    }

    public void Show()
    {
        setTarget(1f);
    }

    public void Hide()
    {
        setTarget(0f);
    }

    /// <summary>
    /// Hides at once, without the fade.
    /// </summary>
    public void DeActivateUi()
    {
        setTarget(0f);
        CanvasGroup.alpha = 0f;
    }

    private void setTarget(float alpha)
    {
        targetAlpha_ = alpha;
        CanvasGroup.interactable = alpha > 0f;
        CanvasGroup.blocksRaycasts = alpha > 0f;
    }

    void Update()
    {
        CanvasGroup.alpha = Mathf.MoveTowards(CanvasGroup.alpha, targetAlpha_, Time.deltaTime / fadeTime_);
    }
}
