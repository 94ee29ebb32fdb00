using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Object helpers. Ids live in object names after the last ':', as in "Button:3".
/// </summary>
public static class Util
{
    /// <summary>
    /// The number after the last ':' in the name, or -1 when there is none.
    /// </summary>
    public static int GetId(this GameObject g)
    {
        int id;
        return int.TryParse(GetStringId(g), out id) ? id : -1;
    }

    public static int GetId(this Component c)
    {
        return GetId(c.gameObject);
    }

    /// <summary>
    /// The text after the last ':' in the name, or "" when there is none.
    /// </summary>
    public static string GetStringId(this GameObject g)
    {
        var index = g.name.LastIndexOf(':');
        return index < 0 ? "" : g.name.Substring(index + 1);
    }

    public static string GetStringId(this Component c)
    {
        return GetStringId(c.gameObject);
    }

    /// <summary>
    /// The component, added when the object has none.
    /// </summary>
    public static T GetComponentSafe<T>(this GameObject g) where T : Component
    {
        var c = g.GetComponent<T>();
        if (c == null)
        {
            c = g.AddComponent<T>();
        }
        return c;
    }

    public static T GetComponentSafe<T>(this Component c) where T : Component
    {
        return GetComponentSafe<T>(c.gameObject);
    }

    /// <summary>
    /// The component of the first object of that name below g, inactive ones included.
    /// </summary>
    public static T FindByName<T>(GameObject g, string name) where T : Component
    {
        foreach (var c in g.GetComponentsInChildren<T>(true))
        {
            if (c.name == name)
            {
                return c;
            }
        }
        return null;
    }

    /// <summary>
    /// The direct children.
    /// </summary>
    public static IEnumerable<GameObject> EachChildren(this GameObject g)
    {
        foreach (Transform child in g.transform)
        {
            yield return child.gameObject;
        }
    }

    public static void SetMaterial(Renderer renderer, Material material, int index)
    {
        var materials = renderer.sharedMaterials;
        if (materials.Length <= index)
        {
            System.Array.Resize(ref materials, index + 1);
        }
        materials[index] = material;
        renderer.sharedMaterials = materials;
    }

    /// <summary>
    /// "Root/Child/Leaf", or null for no transform.
    /// </summary>
    public static string GetHierarchyPath(Transform t)
    {
        if (t == null)
        {
            return null;
        }
        var path = t.name;
        for (var p = t.parent; p != null; p = p.parent)
        {
            path = p.name + "/" + path;
        }
        return path;
    }
}
