// Stand-in for Unity's 3D physics queries (the colliders, Physics.Raycast, RaycastHit, LayerMask): nothing is simulated. A raycast
// tests the enabled box colliders of active objects in the layers asked for; capsule and mesh colliders are never hit. Layer names
// are Unity's built-in ones and the project's one that a query names (21, the equipment shops' shortcut triggers).
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		/// <summary>
		/// This base box is a zero-size point at the transform, so capsule and mesh colliders
		/// report no extent here, unlike Unity, which gives their real world box.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public sealed class BoxCollider : Collider
	{
		/// <summary>
		/// This stub has no center property, so bounds and Intersect always put the box at the
		/// transform's origin, where Unity offsets it by center.
		/// </summary>
		public Vector3 size { get; set; } = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 min = Vector3.positiveInfinity, max = -Vector3.positiveInfinity;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f)));
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		// distance along the ray to the box, or -1
		internal float Intersect(Ray ray)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 s = transform.lossyScale;
			Vector3 d = transform.InverseTransformDirection(ray.direction);
			d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			Vector3 h = size * 0.5f;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int a = 0; a < 3; a++)
			{
				if (Mathf.Abs(d[a]) < 1e-12f) { if (Mathf.Abs(o[a]) > h[a]) return -1f; continue; }
				float t1 = (-h[a] - o[a]) / d[a], t2 = (h[a] - o[a]) / d[a];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			if (near > far || far < 0f) return -1f;
			return Mathf.Max(near, 0f);
		}
	}

	public sealed class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
	}

	public sealed class MeshCollider : Collider
	{
		public bool convex { get; set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 point { get; internal set; }
	}

	public struct LayerMask
	{
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, "ShopMasuTrigger" };

		public int value { get; set; }

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) { int l = Array.IndexOf(s_Names, n); if (l >= 0) mask |= 1 << l; }
			return mask;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float t = box.Intersect(ray);
				if (t < 0f || t > best) continue;
				best = t;
				found = true;
				hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * t };
			}
			return found;
		}
	}
}
