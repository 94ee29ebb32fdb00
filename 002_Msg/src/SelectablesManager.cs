/*
 * Makes the EventSystem's current selection the only selected element in a group. Awake collects
 * every ISelectableGroupElement under this object, and each Update checks whether the selected
 * GameObject belongs to one of them. When it does, every other element reporting IsSelect is told
 * to Deselect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectablesManager : MonoBehaviour
{
    private List<ISelectableGroupElement> items_;

    private void Awake()
    {
        // Inactive children are included, and the list is built once, so elements added later are
        // not tracked.
        items_ = GetComponentsInChildren<ISelectableGroupElement>(true).ToList();
    }

    private bool needResolve(GameObject g)
    {
        return items_.Exists(v => v.GameObject == g);
    }

    private void resolve(GameObject g)
    {
        foreach (var selecting in items_.Where(v => v.IsSelect && v.GameObject != g))
        {
            selecting.Deselect();
        }
    }

    private void Update()
    {
        var g = EventSystem.current?.currentSelectedGameObject;
        // A null selection, or one outside the group, leaves every element unchanged.
        if(!needResolve(g)) { return; }
        resolve(g);
    }
}
