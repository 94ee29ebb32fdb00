/*
 * Stores precomputed mesh data for three primitive kinds (lane, line and edge) as a Unity asset.
 * Vertex positions and UVs sit in flat lists, one entry per combination of undulation, curve and
 * part, and each vertex getter turns that triple into a list position. Index arrays depend only on
 * the part for lanes and lines, and edges share a single index array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// モデルデータ
/// </summary>
[CreateAssetMenu(menuName = "BrainDriveModelData", fileName = "BrainDriveModelData")]
public class BrainDriveModelData : ScriptableObject
{
	/// <summary>
	/// These three counts set the strides of the flat vertex lists, so covering every combination
	/// takes 5 * 7 * 27 = 945 entries per list.
	/// </summary>
	const int BrainDriveRouteData_eUNDULATION_NUM	=5;	// 起伏
	const int BrainDriveRouteData_eCURVE_NUM		=7;	// カーブ
	const int BrainDriveRouteData_ePARTS_NUM		=27;// パーツ数

	/// <summary>
	/// Serializable so Unity can save instances inside the asset, and the vertex lists below can
	/// hold them.
	/// </summary>
	[Serializable]
	public class SpPrimVertexXYZUV
	{
		public Vector3[] xyz;
		public Vector2[] uv;

		public SpPrimVertexXYZUV(Vector3[] xyz, Vector2[] uv)
		{
			this.xyz = xyz;
			this.uv = uv;
		}
	}

	/// <summary>
	/// Entries must be stored in undulation-major, then curve, then part order to match the
	/// getters' indexing.
	/// </summary>
	public List<SpPrimVertexXYZUV> m_LaneVertex = new List<SpPrimVertexXYZUV>();
	public List<SpPrimVertexXYZUV> m_LineVertex = new List<SpPrimVertexXYZUV>();
	public List<SpPrimVertexXYZUV> m_EdgeVertex = new List<SpPrimVertexXYZUV>();

	[Serializable]
	public class SpPrimIndex
	{
		public int[] value;
		
		public SpPrimIndex(int[] value)
		{
			this.value = value;
		}
	}

	/// <summary>
	/// Looked up by part alone, so one index array serves every undulation and curve variant of
	/// that part.
	/// </summary>
	public List<SpPrimIndex> m_LaneIndeces = new List<SpPrimIndex>();
	public List<SpPrimIndex> m_LineIndeces = new List<SpPrimIndex>();
	public int[] m_EdgeIndeces;

	//----------------------------------------------------------
	//! 取得
	public Vector3[] GetLaneVertexXYZ(int und,int crv,int parts)
	{
		// Flat position = und * 7 * 27 + crv * 27 + parts; for example und 1, crv 2, parts 3 gives
		// 189 + 54 + 3 = 246. A position past the list's end makes the List indexer throw
		// ArgumentOutOfRangeException.
		return m_LaneVertex[und*BrainDriveRouteData_eCURVE_NUM*BrainDriveRouteData_ePARTS_NUM+(int)crv*BrainDriveRouteData_ePARTS_NUM+parts].xyz;
	}

	//----------------------------------------------------------
	//! 取得
	public Vector2[] GetLaneVertexUV(int und,int crv,int parts)
	{
		return m_LaneVertex[und*BrainDriveRouteData_eCURVE_NUM*BrainDriveRouteData_ePARTS_NUM+(int)crv*BrainDriveRouteData_ePARTS_NUM+parts].uv;
	}

	//----------------------------------------------------------
	//! 取得
	public Vector3[] GetLineVertexXYZ(int und,int crv,int parts)
	{
		return m_LineVertex[und*BrainDriveRouteData_eCURVE_NUM*BrainDriveRouteData_ePARTS_NUM+(int)crv*BrainDriveRouteData_ePARTS_NUM+parts].xyz;
	}

	//----------------------------------------------------------
	//! 取得
	public Vector2[] GetLineVertexUV(int und,int crv,int parts)
	{
		return m_LineVertex[und*BrainDriveRouteData_eCURVE_NUM*BrainDriveRouteData_ePARTS_NUM+(int)crv*BrainDriveRouteData_ePARTS_NUM+parts].uv;
	}

	//----------------------------------------------------------
	//! 取得
	public Vector3[] GetEdgeVertexXYZ(int und,int crv,int parts)
	{
		return m_EdgeVertex[und*BrainDriveRouteData_eCURVE_NUM*BrainDriveRouteData_ePARTS_NUM+(int)crv*BrainDriveRouteData_ePARTS_NUM+parts].xyz;
	}

	//----------------------------------------------------------
	//! 取得
	public Vector2[] GetEdgeVertexUV(int und,int crv,int parts)
	{
		return m_EdgeVertex[und*BrainDriveRouteData_eCURVE_NUM*BrainDriveRouteData_ePARTS_NUM+(int)crv*BrainDriveRouteData_ePARTS_NUM+parts].uv;
	}

	//----------------------------------------------------------
	//! 取得
	public int[] GetLaneIndex(int parts)
	{
		// Unlike the vertex getters, only the part selects the entry.
		return m_LaneIndeces[parts].value;
	}

	//----------------------------------------------------------
	//! 取得
	public int[] GetLineIndex(int parts)
	{
		return m_LineIndeces[parts].value;
	}

	//----------------------------------------------------------
	//! 取得
	public int[] GetEdgeIndex()
	{
		return m_EdgeIndeces;
	}

}
