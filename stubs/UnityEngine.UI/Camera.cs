// Stand-in for UnityEngine.Camera: settings kept as data, screen/world conversions as plain projection math, nothing rendered.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public sealed class Camera : Behaviour
	{
		/// <summary>
		/// Fixed at Unity's default near plane, where Unity's nearClipPlane can be changed per
		/// camera.
		/// </summary>
		const float NearClipPlane = 0.3f;
		static readonly List<Camera> s_Enabled = new List<Camera>();
		readonly Dictionary<CameraEvent, List<CommandBuffer>> m_CommandBuffers = new Dictionary<CameraEvent, List<CommandBuffer>>();

		/// <summary>
		/// Here this is the first enabled camera in the order the cameras were enabled, where in
		/// Unity current is the camera that is rendering at that moment, and null outside
		/// rendering.
		/// </summary>
		public static Camera current { get { return s_Enabled.FirstOrDefault(c => c != null && c.isActiveAndEnabled); } }
		public static Camera main { get { return s_Enabled.FirstOrDefault(c => c != null && c.isActiveAndEnabled && c.CompareTag("MainCamera")); } }
		public static Camera[] allCameras { get { return s_Enabled.Where(c => c != null && c.isActiveAndEnabled).ToArray(); } }

		void OnEnable() { s_Enabled.Add(this); }
		void OnDisable() { s_Enabled.Remove(this); }

		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float depth { get; set; }
		public RenderTexture targetTexture { get; set; }
		public bool forceIntoRenderTexture { get; set; }
		public int scaledPixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int scaledPixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		// half extents of the view at the distance z
		Vector2 HalfExtents(float z)
		{
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
			return new Vector2(h * scaledPixelWidth / Mathf.Max(1, scaledPixelHeight), h);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 e = HalfExtents(l.z);
			return new Vector3((l.x / e.x + 1f) * 0.5f * scaledPixelWidth, (l.y / e.y + 1f) * 0.5f * scaledPixelHeight, l.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector2 e = HalfExtents(position.z);
			var l = new Vector3((position.x / scaledPixelWidth * 2f - 1f) * e.x, (position.y / scaledPixelHeight * 2f - 1f) * e.y, position.z);
			return transform.position + transform.rotation * l;
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(pos.x, pos.y, NearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(pos.x, pos.y, NearClipPlane + 1f));
			return new Ray(near, far - near);
		}

		/// <summary>
		/// Buffers are only kept in lists here and are never run, where Unity executes them at the
		/// given camera event.
		/// </summary>
		public void AddCommandBuffer(CameraEvent evt, CommandBuffer buffer)
		{
			if (!m_CommandBuffers.TryGetValue(evt, out List<CommandBuffer> list)) m_CommandBuffers[evt] = list = new List<CommandBuffer>();
			list.Add(buffer);
		}
		public void RemoveCommandBuffer(CameraEvent evt, CommandBuffer buffer) { if (m_CommandBuffers.TryGetValue(evt, out List<CommandBuffer> list)) list.Remove(buffer); }
	}
}
