/*
 * Draws each line of a LineList message with a LineRenderer and keeps the line objects in a pool,
 * lineList_, that only grows. ResvMessage first marks every pooled line as not drawn. It then
 * reuses or creates one object per incoming line and marks it drawn. Finally it hides every object
 * still unmarked, so an empty message hides them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class LineManager : SerializedMonoSingleton<LineManager> {
	// ログ出力
	public static bool LogEnabled;
	public GameObject			ObjectPlaces;

	[SerializeField]
	public Material				material;
	[SerializeField]
	List<GameObject>			lineList_ = new List<GameObject>();

    /// <summary>
    /// Replaces any serialized material with a new additive particle material that every line
    /// shares.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Create new material to override
        material = new Material(Shader.Find("Mobile/Particles/Additive"));
    }

    public void ResvMessage(Msg.LineList mes)
	{
		// 前回LineがONのもののフレーム描画フラグをオフにしておく
		foreach(var work in lineList_ ) {
			work.GetComponent< LineInfo >().IsFrameDraw = false;
		}

		int cnt = 0;
		{
			int i;
			int  end;
			end = mes.Lines.Count;
			for( i=0; i<end; i++) {
				GameObject			lineObj;
				LineRenderer		line;

				Msg.LineList.Types.LineOneInfo	linWork;
				linWork = mes.Lines[i];

				// Color is packed as RGBA with red in the top byte; 0xFF000080 gives red 1, green
				// 0, blue 0 and alpha about 0.5.
				UnityEngine.Color col0 = new UnityEngine.Color(
					(float)((linWork.Color >> 24) & 0xff) / 255.0f,
					(float)((linWork.Color >> 16) & 0xff) / 255.0f,
					(float)((linWork.Color >>  8) & 0xff) / 255.0f,
					(float)((linWork.Color >>  0) & 0xff) / 255.0f);

				UnityEngine.Vector3[] pos = new UnityEngine.Vector3[4];
				// Each Pos must hold at least eight values. Coordinates from -1 to 1 map to 0 to
				// 19.2 in x and 0 to 10.8 in y, so 0 maps to 9.6 and 5.4.
				pos[0].x = (linWork.Pos[0] + 1.0f) / 2.0f * 1920.0f / 100.0f;
				pos[0].y = (linWork.Pos[1] + 1.0f) / 2.0f * 1080.0f / 100.0f;
				pos[1].x = (linWork.Pos[2] + 1.0f) / 2.0f * 1920.0f / 100.0f;
				pos[1].y = (linWork.Pos[3] + 1.0f) / 2.0f * 1080.0f / 100.0f;
				pos[2].x = (linWork.Pos[4] + 1.0f) / 2.0f * 1920.0f / 100.0f;
				pos[2].y = (linWork.Pos[5] + 1.0f) / 2.0f * 1080.0f / 100.0f;
				pos[3].x = (linWork.Pos[6] + 1.0f) / 2.0f * 1920.0f / 100.0f;
				pos[3].y = (linWork.Pos[7] + 1.0f) / 2.0f * 1080.0f / 100.0f;

				// DrawObjectを設置する
				// 足りなかったら作成する
				if (lineList_.Count <= cnt) {
					lineObj = new GameObject();
					lineObj.layer = 14;
					lineObj.tag = "Text";
					lineObj.transform.SetParent(ObjectPlaces.transform);
					lineObj.transform.position = UnityEngine.Vector3.zero;

					lineObj.AddComponent<LineInfo>();
					lineList_.Add(lineObj);
					line = lineObj.AddComponent<LineRenderer>();
				}
				else {
					lineObj = lineList_[cnt];
					line = lineObj.GetComponent< LineRenderer >();
				}

				// 描画の設定を行う
				lineObj.transform.localPosition = UnityEngine.Vector3.zero;
				lineObj.transform.localRotation = UnityEngine.Quaternion.identity;
				lineObj.transform.localScale = UnityEngine.Vector3.one;
				line.material = material;
				// Because the renderer uses local space and the transform is reset to identity,
				// the points are relative to ObjectPlaces.
				line.useWorldSpace = false;

				line.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				line.startWidth = 0.05f;
				line.endWidth = 0.05f;

				line.startColor = col0;
				line.endColor = col0;

				// 線の数
				line.positionCount = 2;
				line.SetPosition(0 , pos[0]);
				line.SetPosition(1 , pos[1]);
				// The draw order comes from each line's header.
				line.sortingOrder = linWork.Header.SortOrderNo;

				lineObj.GetComponent< LineInfo >().IsFrameDraw = true;
				lineObj.SetActive(true);
                
				cnt++;
			}
		}

		// このフレーム未使用のラインを非表示とする
		foreach(var work in lineList_ ) {
			var oneLine = work.GetComponent< LineInfo >();
			if (!oneLine.IsFrameDraw) {
				oneLine.gameObject.SetActive(false);
			}
		}
	}
}
