// Stand-in for UnityEngine.Mesh and MeshFilter: the mesh data kept as arrays, bounds computed, nothing uploaded.
using Unity.Collections;

namespace UnityEngine
{
	public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		Vector2[] m_Uv = new Vector2[0];
		Vector2[] m_Uv2 = new Vector2[0];
		Color[] m_Colors = new Color[0];
		int[] m_Triangles = new int[0];

		public Mesh() { }

		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = (Vector2[])value.Clone(); } }
		public Vector2[] uv2 { get { return (Vector2[])m_Uv2.Clone(); } set { m_Uv2 = (Vector2[])value.Clone(); } }
		public Color[] colors { get { return (Color[])m_Colors.Clone(); } set { m_Colors = (Color[])value.Clone(); } }
		public int[] triangles { get { return (int[])m_Triangles.Clone(); } set { m_Triangles = (int[])value.Clone(); } }
		public Bounds bounds { get; set; }

		public void Clear()
		{
			m_Vertices = new Vector3[0]; m_Uv = new Vector2[0]; m_Uv2 = new Vector2[0]; m_Colors = new Color[0]; m_Triangles = new int[0];
		}
		public void SetVertices(NativeArray<Vector3> inData) { m_Vertices = inData.ToArray(); }
		/// <summary>
		/// The topology and submesh arguments are ignored here, so the indices always become the
		/// triangles, where Unity keeps a topology per submesh.
		/// </summary>
		public void SetIndices(NativeArray<int> indices, MeshTopology topology, int submesh) { m_Triangles = indices.ToArray(); }
		public void SetColors(NativeArray<Color> inData) { m_Colors = inData.ToArray(); }
		/// <summary>
		/// Only channel 0 is kept here, and other channels are dropped, where Unity stores channel
		/// 1 in uv2 and so on.
		/// </summary>
		public void SetUVs(int channel, NativeArray<Vector2> uvs) { if (channel == 0) m_Uv = uvs.ToArray(); }
		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
			Vector3 min = m_Vertices[0], max = m_Vertices[0];
			foreach (Vector3 v in m_Vertices) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}
		// nothing is lit, so normals are not kept
		public void RecalculateNormals() { }
		/// <summary>
		/// Does nothing here, where Unity, given true, frees the CPU-side copy so the mesh arrays
		/// can no longer be read.
		/// </summary>
		public void UploadMeshData(bool markNoLongerReadable) { }

		internal Mesh Copy()
		{
			return new Mesh { name = name + " Instance", m_Vertices = m_Vertices, m_Uv = m_Uv, m_Uv2 = m_Uv2, m_Colors = m_Colors, m_Triangles = m_Triangles, bounds = bounds };
		}
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_SharedMesh;
		bool m_Owned;

		public Mesh sharedMesh { get { return m_SharedMesh; } }
		// as in Unity: reading mesh gives this filter its own copy (a new mesh where none is set)
		public Mesh mesh
		{
			get
			{
				if (m_Owned && m_SharedMesh != null) return m_SharedMesh;
				m_SharedMesh = m_SharedMesh == null ? new Mesh() : m_SharedMesh.Copy();
				m_Owned = true;
				return m_SharedMesh;
			}
			set { m_SharedMesh = value; m_Owned = true; }
		}
	}
}
