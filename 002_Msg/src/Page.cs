using System.Collections;
using UnityEngine;

/// <summary>
/// A page Browser shows under PageRoot, one at a time. Browser calls OnLoadPage, then
/// OnActivatePage, then OnFinishGoTo once the change is done, and OnFinishPage when the page is
/// left.
/// </summary>
public abstract class Page : MonoBehaviour
{
    public virtual IEnumerator OnLoadPage(PageOption opt)
    {
        yield break;
    }

    public virtual void OnActivatePage(PageOption opt = null)
    {
    }

    public virtual IEnumerator OnFinishGoTo(PageOption opt)
    {
        yield break;
    }

    public virtual void OnFinishPage()
    {
    }
}
