/*
 * Hands out copies of a template object and takes them back for reuse. LoadOrCreate first pops
 * released copies, skipping any destroyed since release, and only instantiates a new copy when
 * none is left. Every copy it makes is recorded in created_ for the life of the pool, and Release
 * accepts only those copies. An idle copy is also held in released_ until it is handed out again.
 * DestroyAll ends every copy, and OnDestroy marks the pool so IsDisposed reports it gone.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on a template object and hands out copies of it, by default beside it. Released copies
/// are hidden and handed out again; the template itself stays hidden.
/// </summary>
public class PoolBehaviour : MonoBehaviour
{
    private readonly List<GameObject> created_ = new List<GameObject>();
    private readonly Stack<GameObject> released_ = new Stack<GameObject>();
    /// <summary>
    /// Set only in OnDestroy and never cleared, so once true IsDisposed keeps returning true.
    /// </summary>
    private bool disposed_;

    void Awake()
    {
        // Hiding the template means every clone starts inactive, which is why LoadOrCreate
        // activates the copy as its last step.
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        disposed_ = true;
    }

    public bool IsDisposed()
    {
        return disposed_;
    }

    public GameObject LoadOrCreate(GameObject parent = null)
    {
        GameObject obj = null;
        // Unity objects destroyed after release compare equal to null, so such entries are popped
        // and dropped until a live copy turns up or the stack is empty.
        while (obj == null && released_.Count > 0)
        {
            obj = released_.Pop();
        }
        if (obj == null)
        {
            // Without a parent the copy goes under the template's own parent, so it sits beside
            // the template; false keeps the template's local position, rotation and scale under
            // the new parent.
            obj = Instantiate(gameObject, parent != null ? parent.transform : transform.parent, false);
            // This must be immediate: a deferred Destroy would leave the cloned PoolBehaviour in
            // place when the copy is activated below, and its Awake would hide the copy again.
            DestroyImmediate(obj.GetComponent<PoolBehaviour>());
            created_.Add(obj);
        }
        else if (parent != null)
        {
            // With no parent given, a reused copy stays under whatever parent it had when it was
            // released.
            obj.transform.SetParent(parent.transform, false);
        }
        obj.SetActive(true);
        return obj;
    }

    public void Release(GameObject obj)
    {
        // Objects this pool never made are ignored, and so is a second release of one copy. That
        // keeps one copy from sitting twice in released_ and being handed out to two callers.
        if (!created_.Contains(obj) || released_.Contains(obj))
        {
            return;
        }
        obj.SetActive(false);
        released_.Push(obj);
    }

    public void DestroyAll()
    {
        // Copies destroyed elsewhere are null here and skipped. Clearing released_ afterwards
        // keeps LoadOrCreate from returning a copy this call destroyed.
        foreach (var obj in created_)
        {
            if (obj != null)
            {
                Destroy(obj);
            }
        }
        created_.Clear();
        released_.Clear();
    }
}
