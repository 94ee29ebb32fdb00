/*
 * A page whose activation hook only hides the AppBrowser back button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EmptyPage : Page
{
    public override void OnActivatePage(PageOption opt = null)
    {
        MonoSingleton<AppBrowser>.Instance.HideBackButton();
    }
}
