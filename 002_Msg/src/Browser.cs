using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RSG;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Opens pages and modals by name: the URL name is the prefab name and the class name, and its
/// "?k=v&amp;..." query reaches the option's Get*Param getters. Pages go under PageRoot one at a
/// time with a history; modals stack under PageTop, and each ShowModal promise resolves with the
/// modal's ModalResult when it closes. Opening a modal or leaving a page hides the pad guide
/// beneath; a page or modal is named to the guide once it is active.
/// </summary>
[RequireComponent(typeof(Canvas))]
public class Browser : MonoSingleton<Browser>
{
    public interface IPageListener
    {
        void BeforeChange(PageOption opt);
        IEnumerator Fadeout(PageOption opt);
        IEnumerator Fadein(PageOption opt);
        IEnumerator BeforeLoadPage(PageOption opt);
        IEnumerator AfterLoadPage(PageOption opt);
        IEnumerator AfterActivate(PageOption opt);
    }

    /// <summary>
    /// While set, CheckCurtain leaves the curtain as it is.
    /// </summary>
    public static bool SkipCheckCurtain = false;

    public GameObject PageRoot;
    public GameObject PageTop;
    public Camera UiCamera;
    public Fader Fader;

    private class ModalEntry
    {
        public string Name;
        public Modal Modal;
        public ModalOption Option;
    }

    private List<(string Url, PageOption Option)> history_ = new List<(string, PageOption)>();
    private List<ModalEntry> modals_ = new List<ModalEntry>();
    private Page page_;
    private string pageName_;
    private bool isChanging_;
    private float uiCameraDepth_;
    private GameObject lastSelected_;
    private int opened_;

    protected override void Awake()
    {
        base.Awake();
        if (UiCamera != null)
        {
            uiCameraDepth_ = UiCamera.depth;
        }
    }

    public List<(string Url, PageOption Option)> GetHistory()
    {
        return history_;
    }

    public static IPromise GoTo(string url, PageOption option = null)
    {
        var browser = Instance;
        option = option ?? new PageOption();
        if (option.ClearHistory)
        {
            browser.history_.Clear();
        }
        browser.history_.Add((url, option));
        return browser.change(url, option);
    }

    /// <summary>
    /// Goes to the page before the current one, with the option given or else the one it was opened
    /// with. Without an earlier page nothing happens.
    /// </summary>
    public static void Back(PageOption option = null)
    {
        var browser = Instance;
        if (browser.history_.Count < 2)
        {
            return;
        }
        browser.history_.RemoveAt(browser.history_.Count - 1);
        var last = browser.history_[browser.history_.Count - 1];
        browser.change(last.Url, option ?? last.Option);
    }

    public static bool ExistPage(string name)
    {
        var browser = Instance;
        return browser.page_ != null && browser.pageName_ == name;
    }

    public static IPromise<object> ShowModal(string url, ModalOption option = null)
    {
        var browser = Instance;
        option = option ?? new ModalOption();
        var name = option.SetUrl(url);
        var promise = new Promise<object>();
        var modal = browser.create<Modal>(name, browser.PageTop.transform);
        if (modal == null)
        {
            promise.Reject(new Exception("No modal " + name));
            return promise;
        }
        modal.OnClose = promise;
        SimpleGuideController.Instance.HideGuide();
        browser.modals_.Add(new ModalEntry { Name = name, Modal = modal, Option = option });
        var opened = ++browser.opened_;
        modal.OnStartWidget(option);
        modal.OnActivateWidget(option);
        browser.showGuide(name, opened);
        CheckCurtain(name);
        return promise;
    }

    /// <summary>
    /// A result that is not a T reads as default(T).
    /// </summary>
    public static IPromise<T> ShowModal<T>(string url, ModalOption option = null)
    {
        return ShowModal(url, option).Then(result => result is T ? (T)result : default(T));
    }

    /// <summary>
    /// Closes the lowest open modal of that name.
    /// </summary>
    public static void CloseModal(string name, ModalOption option = null)
    {
        var browser = Instance;
        browser.close(browser.modals_.FirstOrDefault(m => m.Name == name), option);
    }

    /// <summary>
    /// Closes the highest open modal of that name, for modals that stack over copies of
    /// themselves.
    /// </summary>
    public static void CloseHighestModal(string name, ModalOption option = null)
    {
        var browser = Instance;
        browser.close(browser.modals_.LastOrDefault(m => m.Name == name), option);
    }

    public static bool ExistModal(string name)
    {
        return Instance.modals_.Any(m => m.Name == name && m.Modal != null);
    }

    public static IPromise FadeIn(float fadeTime = 0.5f, Fader.Option option = null)
    {
        return Instance.Fader.FadeTo(0f, fadeTime, option);
    }

    public static IPromise FadeOut(float fadeTime = 0.5f, Fader.Option option = null)
    {
        return Instance.Fader.FadeTo(1f, fadeTime, option);
    }

    public static void SetFaderParent(Transform parent)
    {
        var fader = Instance.Fader.transform;
        fader.SetParent(parent, false);
        fader.SetAsLastSibling();
    }

    /// <summary>
    /// Sets the page curtain from the curtain data of the named page or modal, by default the
    /// highest modal or else the page. A name the data does not know leaves the curtain as it is.
    /// </summary>
    public static void CheckCurtain(string name = null)
    {
        if (SkipCheckCurtain || DraCurtainDataManager.Instance == null)
        {
            return;
        }
        var browser = Instance;
        browser.modals_.RemoveAll(m => m.Modal == null);
        if (name == null)
        {
            name = browser.modals_.Count > 0 ? browser.modals_[browser.modals_.Count - 1].Name : browser.pageName_;
        }
        if (name == null)
        {
            return;
        }
        var data = DraCurtainDataManager.Instance.GetPageOrModalCurtainData(name);
        if (!data.Change)
        {
            return;
        }
        var appBrowser = MonoSingleton<AppBrowser>.Instance;
        appBrowser.CurtainManager.UpdateCurtain(data);
        appBrowser.ShowCurtanByPage(data.Show);
    }

    public static void ResetUiCameraRenderingOrder()
    {
        Instance.UiCamera.depth = Instance.uiCameraDepth_;
    }

    /// <summary>
    /// Draws the UI before every other camera, so their pictures cover it.
    /// </summary>
    public static void SetUiCameraRenderFirst()
    {
        Instance.UiCamera.depth = Camera.allCameras.Select(c => c.depth).DefaultIfEmpty(0f).Min() - 1f;
    }

    public static void StoreLastSelectedGameObject()
    {
        Instance.lastSelected_ = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
    }

    public static void RestoreLastSelectedGameObject()
    {
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(Instance.lastSelected_);
        }
    }

    /// <summary>
    /// Hides the pages by scale, so their coroutines keep running.
    /// </summary>
    public void HidePageRoot()
    {
        PageRoot.transform.localScale = Vector3.zero;
    }

    public void ShowPageRoot()
    {
        PageRoot.transform.localScale = Vector3.one;
    }

    private IPromise change(string url, PageOption opt)
    {
        var promise = new Promise();
        StartCoroutine(changeProcess(url, opt, promise));
        return promise;
    }

    /// <summary>
    /// One change at a time: a later GoTo waits for the one before it.
    /// </summary>
    private IEnumerator changeProcess(string url, PageOption opt, Promise promise)
    {
        while (isChanging_)
        {
            yield return null;
        }
        isChanging_ = true;
        var name = opt.SetUrl(url);
        var listeners = FindObjectsOfType<MonoBehaviour>().OfType<IPageListener>().ToArray();

        foreach (var listener in listeners)
        {
            listener.BeforeChange(opt);
        }
        if (opt.Fade)
        {
            yield return wait(FadeOut(opt.FadeDuration, new Fader.Option { Color = opt.FadeColor }));
            foreach (var listener in listeners)
            {
                if (listener.Fadeout(opt) is IEnumerator step) yield return step;
            }
        }

        if (page_ != null)
        {
            page_.OnFinishPage();
            Destroy(page_.gameObject);
        }
        page_ = null;
        pageName_ = null;
        SimpleGuideController.Instance.HideGuide();

        foreach (var listener in listeners)
        {
            if (listener.BeforeLoadPage(opt) is IEnumerator step) yield return step;
        }
        var page = create<Page>(name, PageRoot.transform);
        if (page == null)
        {
            isChanging_ = false;
            promise.Reject(new Exception("No page " + name));
            yield break;
        }
        page_ = page;
        pageName_ = name;
        yield return page.OnLoadPage(opt);
        foreach (var listener in listeners)
        {
            if (listener.AfterLoadPage(opt) is IEnumerator step) yield return step;
        }
        var opened = opened_;
        page.OnActivatePage(opt);
        showGuide(name, opened);
        foreach (var listener in listeners)
        {
            if (listener.AfterActivate(opt) is IEnumerator step) yield return step;
        }
        CheckCurtain();

        if (opt.Fade)
        {
            foreach (var listener in listeners)
            {
                if (listener.Fadein(opt) is IEnumerator step) yield return step;
            }
            yield return wait(FadeIn(opt.FadeDuration, null));
        }
        isChanging_ = false;

        yield return page.OnFinishGoTo(opt);
        promise.Resolve();
    }

    /// <summary>
    /// Names the page or modal just activated to the guide, unless its activation opened a modal
    /// over it (such as a notice), whose own code shows the guide once it closes.
    /// </summary>
    private void showGuide(string name, int opened)
    {
        if (opened_ == opened)
        {
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(name);
        }
    }

    private static IEnumerator wait(IPromise promise)
    {
        var done = false;
        promise.Then(() => done = true);
        while (!done)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Makes the prefab of the name (through ResourceCache, which resolves at once) under parent;
    /// null when it does not carry a T.
    /// </summary>
    private T create<T>(string name, Transform parent) where T : Component
    {
        GameObject obj = null;
        ResourceCache.Create<GameObject>(name).Then(o => obj = o, e => Debug.LogException(e));
        if (obj == null || obj.GetComponent<T>() == null)
        {
            Debug.LogError("Browser: no " + typeof(T).Name + " " + name);
            Destroy(obj);
            return null;
        }
        obj.transform.SetParent(parent, false);
        obj.SetActive(true);
        return obj.GetComponent<T>();
    }

    private void close(ModalEntry entry, ModalOption option)
    {
        if (entry == null)
        {
            return;
        }
        modals_.Remove(entry);
        var modal = entry.Modal;
        if (modal == null || modal.IsClose)
        {
            return;
        }
        modal.IsClose = true;
        modal.OnFinishWidget(option ?? entry.Option);
        Destroy(modal.gameObject);
        modal.OnClose.Resolve(modal.ModalResult);
        CheckCurtain();
    }
}
