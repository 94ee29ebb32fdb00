/*
 * Component carrying a model's number, objects, renderers and color offset. HitColorNo finds the
 * index of OffCol in a fixed table of 18 colors.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class GmoInfo : MonoBehaviour {
	public int			GmoNo;
	public GameObject	Model;
	public GameObject	Root;
	public Vector3		OffCol;
	public GmoFile		GmoFile;

	[HideInInspector]
	public bool			Updated;

	public Renderer[] AllModels { get; private set; }
	public void SetModels(Renderer[] models ) {
        AllModels = models;
	}

	/// <summary>
	/// Linear search using Unity's approximate Vector3 equality. OffCol (255, 32, 0) returns 9, and
	/// a value not in the table returns -1.
	/// </summary>
	public int HitColorNo {
		get {
			for (var i = 0; i < gHsCharaColor.Length; i++) {
				if (gHsCharaColor[i] == OffCol) {
					return i;
				}
			}
			return -1;
		}
	}
	public int CachedShadow = -1;

	readonly Vector3[] gHsCharaColor = {
		new Vector3(255.0f,   0.0f,   0.0f),
		new Vector3(255.0f,   0.0f,  32.0f),
		new Vector3(255.0f,   0.0f,  64.0f),
		new Vector3(255.0f,   0.0f,  96.0f),
		new Vector3(255.0f,   0.0f, 128.0f),
		new Vector3(255.0f,   0.0f, 160.0f),
		new Vector3(255.0f,   0.0f, 192.0f),
		new Vector3(255.0f,   0.0f, 224.0f),
		new Vector3(255.0f,   0.0f, 255.0f),
		new Vector3(255.0f,  32.0f,   0.0f),
		new Vector3(255.0f,  32.0f,  32.0f),
		new Vector3(255.0f,  32.0f,  64.0f),
		new Vector3(255.0f,  32.0f,  96.0f),
		new Vector3(255.0f,  32.0f, 128.0f),
		new Vector3(255.0f,  32.0f, 160.0f),
		new Vector3(255.0f,  32.0f, 192.0f),
		new Vector3(255.0f,  32.0f, 224.0f),
		new Vector3(255.0f,  64.0f,   0.0f)
	};
}
