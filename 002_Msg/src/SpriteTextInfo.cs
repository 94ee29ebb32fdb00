/*
 * Holds per-glyph state on each pooled sprite-text object. SpriteMojiManager uses only
 * IsFrameDraw: it sets the flag false before each render, true for every glyph drawn, then hides
 * objects still false.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;

public class SpriteTextInfo : SerializedMonoBehaviour
{
	public bool IsFrameDraw;
	public MeshRenderer MeshRenderer;
	public MeshFilter MeshFilter;
	public Renderer Renderer;
	public string strText;
	public string moji;
	public int mojiCode;
	public string fontName;
	public int cameraNo;
	public bool is3dview;
	public bool isBillboard;
	public bool isTategaki;
	public bool isShadow;
	public bool isReverse;
	public Vector3 vert0;
	public Vector3 vert1;
	public Vector3 vert2;
	public Vector3 vert3;
	public Vector2 uv0;
	public Vector2 uv1;
	public Vector2 uv2;
	public Vector2 uv3;
	public Color vcolor0;
	public Color vcolor1;
	public Color scolor0;
	public Color scolor1;
}
