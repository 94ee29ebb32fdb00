/*
 * Holds per-object text drawing state as public fields: a per-frame draw flag, sequence, layer,
 * priority and sort numbers, mesh and renderer references, four corner positions, colors, text and
 * font names.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class TextInfo : SerializedMonoBehaviour
{
    //===========================================
    //プロパティ
    //===========================================

    //コマンド情報
    public bool IsFrameDraw = false;

    public int sequence_no;

    public int layer_no;

    public int priority_no;

    public int sort_order_no;

    public float pos_z;

    //描画用変数
    public MeshRenderer MeshRenderer;
    public MeshFilter MeshFilter;
    public Renderer Renderer;
    public Vector2 vert0, vert1, vert2, vert3;
    public Color vcolor0, vcolor1, scolor0;
    public int mode;

    //テキスト情報
    public string strText;
    public string moji;
    public string fontName;
    public string colorSelectName;
    public int posCount;
}
