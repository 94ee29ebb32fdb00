// Stand-in for UnityEngine.Renderer and its kinds (MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer): settings and
// materials kept as data, nothing drawn.
using System;
using UnityEngine.Rendering;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] Material[] m_Materials = new Material[0]; // copied by Instantiate, as Unity's renderer keeps its materials
		bool m_Instanced;

		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public int rendererPriority { get; set; }
		public bool receiveShadows { get; set; } = true;
		public bool allowOcclusionWhenDynamic { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;

		// world bounds of the mesh beside it (axis-aligned around its transformed corners), else a point at the transform
		public Bounds bounds
		{
			get
			{
				// Only a MeshFilter's mesh counts, so skinned, sprite and line renderers get a
				// zero-size point at their transform here, where Unity sizes them from their own
				// mesh, sprite or line.
				Mesh mesh = GetComponent<MeshFilter>()?.sharedMesh;
				if (mesh == null) return new Bounds(transform.position, Vector3.zero);
				Bounds local = mesh.bounds;
				Vector3 min = Vector3.positiveInfinity, max = -Vector3.positiveInfinity;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(local.center + Vector3.Scale(local.size * 0.5f, new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f)));
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = new[] { value }; m_Instanced = false; }
		}
		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); m_Instanced = false; }
		}
		// as in Unity: reading material(s) gives this renderer its own copies (a blank one where none is set)
		public Material material
		{
			get { Instance(); return m_Materials[0]; }
			set { m_Materials = new[] { value }; m_Instanced = true; }
		}
		public Material[] materials
		{
			get { Instance(); return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); m_Instanced = true; }
		}

		void Instance()
		{
			if (m_Materials.Length == 0) m_Materials = new Material[1];
			if (m_Instanced && Array.TrueForAll(m_Materials, m => m != null)) return;
			for (int i = 0; i < m_Materials.Length; i++)
			{
				Material src = m_Materials[i];
				m_Materials[i] = src == null ? new Material(Shader.Find("Standard")) : new Material(src) { name = src.name + " (Instance)" };
			}
			m_Instanced = true;
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public sealed class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];

		public bool useWorldSpace { get; set; } = true;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public int positionCount
		{
			get { return m_Positions.Length; }
			set { Array.Resize(ref m_Positions, value); }
		}
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
	}
}
