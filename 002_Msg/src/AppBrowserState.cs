using System;

/// <summary>
/// One layer of header-button and curtain settings. Merge lays another layer over this one: each
/// value the other layer overrides wins.
/// </summary>
[Serializable]
public class AppBrowserState
{
    public Mergeable<Action> ShowBackButton;
    public Mergeable<bool> ShowMenuButton;
    public Mergeable<bool> ShowMapButton;
    public Mergeable<bool> ShowExitButton;
    public Mergeable<bool> ShowNextButton;
    public Mergeable<bool> ShowCurtain;
    public Mergeable<bool> ShowVrCurtain;

    /// <summary>
    /// A fresh state where every value inherits, so every button starts hidden.
    /// </summary>
    public static AppBrowserState GetDefault()
    {
        return new AppBrowserState();
    }

    public void Merge(AppBrowserState other)
    {
        ShowBackButton = Mergeable.Merge(ShowBackButton, other.ShowBackButton);
        ShowMenuButton = Mergeable.Merge(ShowMenuButton, other.ShowMenuButton);
        ShowMapButton = Mergeable.Merge(ShowMapButton, other.ShowMapButton);
        ShowExitButton = Mergeable.Merge(ShowExitButton, other.ShowExitButton);
        ShowNextButton = Mergeable.Merge(ShowNextButton, other.ShowNextButton);
        ShowCurtain = Mergeable.Merge(ShowCurtain, other.ShowCurtain);
        ShowVrCurtain = Mergeable.Merge(ShowVrCurtain, other.ShowVrCurtain);
    }
}
