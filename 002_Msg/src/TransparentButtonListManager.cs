using UnityEngine.UI;

/// <summary>
/// A list of invisible buttons over choices the engine draws itself. ShowCollision tints them to
/// show where they are.
/// </summary>
public abstract class TransparentButtonListManager : ButtonListManager, ITouchable
{
    protected bool showCollision_;

    public void ShowCollision()
    {
        showCollision_ = true;
    }

    protected override void updateIInteractive(Msg.UpdateFrame mes, bool enabled)
    {
        foreach (var button in buttons_)
        {
            var image = button.Button.GetComponent<Image>();
            if (image != null)
            {
                image.SetAlpha(showCollision_ ? 0.3f : 0f);
            }
        }
    }
}
