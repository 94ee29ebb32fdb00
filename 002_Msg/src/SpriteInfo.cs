/*
 * Per-sprite data component; SpriteBurstManager reads and writes its IsFrameDraw flag and its
 * MeshRenderer and MeshFilter references.
 */
using UnityEngine;

public class SpriteInfo : MonoBehaviour
{
	public ulong keyhash;

	public ulong updatehash;

	public bool IsFrameDraw;

	public bool isBillbord;

	public string srdPath;

	public string filePath;

	public int sequence_no;

	public int layer_no;

	public int priority_no;

	public int sort_order_no;

	public float pos_z;

	public MeshRenderer MeshRenderer;

	public MeshFilter MeshFilter;

	public Renderer Renderer;

	public Vector2 vert0;

	public Vector2 vert1;

	public Vector2 vert2;

	public Vector2 vert3;
}
