/*
 * Applies per-platform scene changes on Start. For each settings entry whose platform list
 * contains GameSetting.CurrentPlatformCache, it activates and deactivates the listed objects and
 * moves the listed RectTransforms to new anchored positions.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SimplePlatformObjectController : MonoBehaviour {
    public Platforms[] AllPlatformSettings;

    [Serializable]
    public struct Platforms {
        public List<RuntimePlatform> TargetPlatform;
        public GameObject[] SetActiveList;
        public GameObject[] SetOffActiveList;
        public ResetUiPositionInfo[] ResetUiPositionList;
    }

    [Serializable]
    public struct ResetUiPositionInfo {
        public RectTransform Object;
        public Vector2 NewPosition;
    }

    /// <summary>
    /// Virtual so a subclass can extend it; SimplePlatformSubUiController calls base.Start first.
    /// </summary>
    public virtual void Start() {
        // Every matching entry is applied in array order, so a later entry can undo an earlier one
        // for the same object; null entries are skipped.
        foreach (var pattern in AllPlatformSettings) {
            if (pattern.TargetPlatform.Contains(GameSetting.CurrentPlatformCache)) {
                for (int i = 0; i < pattern.SetActiveList.Length; i++) {

                    if (pattern.SetActiveList[i] != null)
                        pattern.SetActiveList[i].SetActive(true);
                }

                for (int i = 0; i < pattern.SetOffActiveList.Length; i++) {

                    if (pattern.SetOffActiveList[i] != null)
                        pattern.SetOffActiveList[i].SetActive(false);
                }

                for (int i = 0; i < pattern.ResetUiPositionList.Length; i++) {

                    if (pattern.ResetUiPositionList[i].Object != null)
                        pattern.ResetUiPositionList[i].Object.anchoredPosition = pattern.ResetUiPositionList[i].NewPosition;
                }
            }
        }
    }
}
