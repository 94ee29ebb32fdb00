/*
 * Per-line component; LineManager sets IsFrameDraw to mark the lines drawn for the current
 * message.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class LineInfo : SerializedMonoBehaviour
{
	public bool			IsFrameDraw;
	public Vector3		pos0;
	public Vector3		pos1;
	public Vector3		vert0;
	public Vector3		vert1;
	public Vector3		vert2;
	public Vector3		vert3;
	public Color		color;
}
