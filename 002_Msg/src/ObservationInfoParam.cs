/*
 * Drives one marker or list button of the see-through selection UI. SetParam stores the target,
 * activates only the layout child for the chosen corner, shows its Object or Chara variant and
 * plays that corner's opening animation. When an icon object is given, Update places the marker at
 * the icon each frame and stretches and rotates the line from the local origin to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// 透視画面の選択UIのパラメータ
/// </summary>
public class ObservationInfoParam : UnityEngine.MonoBehaviour
{
    public TansakuView.ObservationInfo Info;
    public Animation Anim;

    /// <summary>上下左右の指定</summary>
    public enum Kind
    {
        RightUp,
        RightDown,
        LeftDown,
        LeftUp,
        Num,
    }
    public Kind LayoutKind; // 上下左右を指定する。

    public GameObject[] DirectionSet;
    public SpriteAtlas NameAtlas;

    public GameObject LineObj;
    public GameObject MarkerObj;
    private GameObject IconObj;

    public void SetParam(TansakuView.ObservationInfo info, Kind kind, GameObject icon) {
        this.Info = info;
        this.LayoutKind = kind;
        this.IconObj = icon;

        // DirectionSet needs one entry for each Kind before Num, in enum order.
        for (int i = 0; i < (int)Kind.Num; ++i) {
            if (i == (int)kind) {
                DirectionSet[i].SetActive(true);
                DirectionSet[i].transform.Find("Object").gameObject.SetActive(Info.type == TansakuView.ObservationInfo.TYPE_OBJ);
                DirectionSet[i].transform.Find("Chara").gameObject.SetActive(Info.type == TansakuView.ObservationInfo.TYPE_CHR);
            } else {
                DirectionSet[i].SetActive(false);
            }
        }

        // Indexes 0 to 3 of animTable are the opening clips in Kind order.
        Anim.Play(animTable[(int)kind]);
    }

    void Update() {
        // Buttons set up with a null icon skip this, so only markers draw a line.
        if (LineObj != null && IconObj != null) {
            if (MarkerObj != null) {
                MarkerObj.transform.position = IconObj.transform.position;

                var localPos = MarkerObj.transform.localPosition;
                // Pulls the marker 60 units toward the local origin horizontally; e.g. local (300,
                // 400) becomes (240, 400), so the line turns about 59 degrees and gets width 466.5
                // + 14 = 480.5.
                if (localPos.x > 0) {
                    MarkerObj.transform.localPosition = new Vector3(localPos.x - 60, localPos.y, 0);
                } else {
                    MarkerObj.transform.localPosition = new Vector3(localPos.x + 60, localPos.y, 0);
                }

                float angle = Mathf.Atan2(MarkerObj.transform.localPosition.y, MarkerObj.transform.localPosition.x);
                LineObj.transform.rotation = Quaternion.Euler(0, 0, (angle * Mathf.Rad2Deg));

                float dis = Vector3.Distance(MarkerObj.transform.localPosition, Vector3.zero);
                LineObj.GetComponent<RectTransform>().sizeDelta = new Vector2(dis + 14, 32);
            }
        }
    }

    /// <summary>
    /// Opening clips for the four kinds, then closing clips in the same order, then the idle clip
    /// at index 8.
    /// </summary>
    private string[] animTable = new string[]{
        "ObservationRightUpOpen",
        "ObservationRightDownOpen",
        "ObservationLeftDownOpen",
        "ObservationLeftUpOpen",
        "ObservationRightUpClose",
        "ObservationRightDownClose",
        "ObservationLeftDownClose",
        "ObservationLeftUpClose",
        "ObservationIdle",
    };

    IEnumerator playIdleAnim() {
        yield return new WaitUntil(() => Anim.isPlaying == false);

        Anim.Play(animTable[8]);
    }
}
