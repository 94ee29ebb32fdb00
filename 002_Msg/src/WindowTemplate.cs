/*
 * In play mode, hands each child to the preload cache; in the editor, draws the RectTransform
 * outline as a gizmo.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class WindowTemplate : MonoBehaviour
{
    void Awake()
    {
        if (Application.isPlaying && MonoSingleton<ResourceCache>.HasInstance)
        {
            try
            {
                // The loop always reads child 0, so it ends only if Register removes that child
                // from this transform.
                while (transform.childCount > 0)
                {
                    var child = transform.GetChild(0).gameObject;
                    ResourceCache.PreloadResource.Register(child.name, child);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(0.6f, 0.8f, 0.85f);

        var pos = transform.localPosition;
        var size = GetComponent<RectTransform>().sizeDelta;

        // Corners around the local position, assuming a centred pivot. For example, size 200x100
        // at the origin spans -100..100 by -50..50.
        Vector3 p1 = pos + new Vector3(-size.x / 2f, -size.y / 2f);
        Vector3 p2 = pos + new Vector3(size.x / 2f, -size.y / 2f);
        Vector3 p3 = pos + new Vector3(size.x / 2f, size.y / 2f);
        Vector3 p4 = pos + new Vector3(-size.x / 2f, size.y / 2f);

        Gizmos.DrawLine(p1, p2);
        Gizmos.DrawLine(p4, p3);

        Gizmos.DrawLine(p1, p4);
        Gizmos.DrawLine(p2, p3);
    }
}
