/*
 * Applies sortOrder to MeshRenderer sorting, on this object or on all of its descendants. The
 * component removes itself when scene asset bundles are not in use.
 */
using UnityEngine;

public class MeshRenderSortReseter : UnityEngine.MonoBehaviour
{
    public bool IncludeChilds = true;

    public int sortOrder;

    private void Start() {
        if (!GameSetting.UseSceneAssetbundle) {
            Destroy(this);
            return;
        }

        if (IncludeChilds) {
            // Passing true includes inactive children.
            var renderers = GetComponentsInChildren<MeshRenderer>(true);
            foreach (var renderer in renderers) {
                renderer.sortingOrder = sortOrder;
            }
        } else {
            GetComponent<MeshRenderer>().sortingOrder = sortOrder;
        }
    }
}
