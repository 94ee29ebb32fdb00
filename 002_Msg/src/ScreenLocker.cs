using System.Collections.Generic;
using RSG;
using UnityEngine;

/// <summary>
/// Stacks modal objects over the screen, and counts locks that block input while work runs. The
/// Blocker is shown while either is up.
/// </summary>
public class ScreenLocker : MonoSingleton<ScreenLocker>
{
    public class Option
    {
        public bool ShowBackButton = true;

        /// <summary>
        /// Made interactable again when the modal closes (may be null).
        /// </summary>
        public CanvasGroup RestoredObject;

        /// <summary>
        /// A fresh option each time, so a caller may change it.
        /// </summary>
        public static Option Modal
        {
            get { return new Option(); }
        }
    }

    public interface IModalEventHandler
    {
        void OnModalOpen();
        void OnModalClose();
        void OnModalBackKeyPushed();
    }

    private class Entry
    {
        public GameObject Target;
        public Option Option;
        public Promise<GameObject> Promise;
    }

    public GameObject Blocker;

    private List<Entry> modals_ = new List<Entry>();
    private int lockCount_;

    /// <summary>
    /// Shows target over the screen; the promise resolves with it once Unmodal closes it.
    /// </summary>
    public static IPromise<GameObject> Modal(GameObject target, Option option)
    {
        var locker = Instance;
        var entry = new Entry { Target = target, Option = option ?? new Option(), Promise = new Promise<GameObject>() };
        locker.modals_.Add(entry);
        target.transform.SetParent(locker.transform, false);
        target.SetActive(true);
        locker.redraw();
        foreach (var handler in target.GetComponents<IModalEventHandler>())
        {
            handler.OnModalOpen();
        }
        return entry.Promise;
    }

    /// <summary>
    /// The back key on the highest modal: its handlers decide whether it closes; one without
    /// handlers closes at once.
    /// </summary>
    public static void Unmodal()
    {
        var locker = Instance;
        locker.modals_.RemoveAll(e => e.Target == null);
        if (locker.modals_.Count == 0)
        {
            return;
        }
        var target = locker.modals_[locker.modals_.Count - 1].Target;
        var handlers = target.GetComponents<IModalEventHandler>();
        if (handlers.Length == 0)
        {
            Unmodal(target);
            return;
        }
        foreach (var handler in handlers)
        {
            handler.OnModalBackKeyPushed();
        }
    }

    public static void Unmodal(GameObject target)
    {
        var locker = Instance;
        var entry = locker.modals_.Find(e => e.Target == target);
        if (entry == null)
        {
            return;
        }
        locker.modals_.Remove(entry);
        foreach (var handler in target.GetComponents<IModalEventHandler>())
        {
            handler.OnModalClose();
        }
        if (entry.Option.RestoredObject != null)
        {
            entry.Option.RestoredObject.interactable = true;
        }
        Destroy(target);
        locker.redraw();
        entry.Promise.Resolve(target);
    }

    public static void Lock()
    {
        Instance.lockCount_++;
        Instance.redraw();
    }

    public static void Unlock()
    {
        Instance.lockCount_ = Mathf.Max(0, Instance.lockCount_ - 1);
        Instance.redraw();
    }

    public bool HasModal()
    {
        modals_.RemoveAll(e => e.Target == null);
        return modals_.Count > 0;
    }

    public bool IsShowBackButton()
    {
        return HasModal() && modals_[modals_.Count - 1].Option.ShowBackButton;
    }

    private void redraw()
    {
        if (Blocker != null)
        {
            Blocker.SetActive(lockCount_ > 0 || modals_.Count > 0);
        }
    }
}
