/*
 * Holds per-sprite drawing data as public fields with no logic of its own: source paths, sort and
 * layer numbers, renderer references, and shader names kept as strings. It also holds four vertex
 * positions and UVs, transform values and a set of status flags. Because it is a MonoBehaviour, it
 * is attached to a GameObject, and Unity serializes these public fields so they can be inspected
 * and set from other scripts.
 */
using UnityEngine;
using Msg;

public class Sprite3dInfo : MonoBehaviour {
	public string						srdPath;
	public string						filePath;
	public int							sequence_no;
	public int							layer_no;
	public int							priority_no;
	public int							sort_order_no;
	public float						pos_z;
	public MeshRenderer					MeshRenderer;
	public MeshFilter					MeshFilter;
	public Renderer						Renderer;
	public string						pixelShader;
	public string						vertexShader;
	public Vector3						vert0;
	public Vector3						vert1;
	public Vector3						vert2;
	public Vector3						vert3;
	public Vector2						uv0;
	public Vector2						uv1;
	public Vector2						uv2;
	public Vector2						uv3;
	public Matrix4x4					mat4x4;
	public Vector3						pPos;
	public Vector3						pRot;
	public Vector3						pScale;
	public Vector3						matrix_m;
	public Vector3						rotate012;
	public Vector3						rotate3;
	public GameFlashStruct.Types.GameFlashParameterStatus		status;
	public bool							statusAdd;
	public bool							statusSub;
	public bool							statusMul;
	public bool							statusAlphaEnabled;
	public bool							statusAlphaClear;
	public bool							statusMaskBase;
	public bool							statusMaskTexture;
	public bool							statusRenderTarget;
	public bool							statusRenderTargetObject;
	public bool							Status3d;
	public bool							textureFilterNearest;
	public bool							statusRotate;
	public bool							statusReversU;
	public bool							statusReversV;
}
