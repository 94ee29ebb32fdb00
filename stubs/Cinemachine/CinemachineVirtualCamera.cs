// Stand-in for Cinemachine.CinemachineVirtualCamera: keeps its pipeline components on a child object named "cm"; the last one
// turned on is the live one, which the brain follows.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Cinemachine
{
	public class CinemachineVirtualCamera : MonoBehaviour
	{
		static readonly List<CinemachineVirtualCamera> s_Enabled = new List<CinemachineVirtualCamera>();

		internal static CinemachineVirtualCamera Live { get { return s_Enabled.LastOrDefault(c => c != null && c.isActiveAndEnabled); } }

		void OnEnable() { s_Enabled.Remove(this); s_Enabled.Add(this); }
		void OnDisable() { s_Enabled.Remove(this); }

		/// <summary>The pipeline component of that type; one that the camera's prefab would have held is made on first ask.</summary>
		public T GetCinemachineComponent<T>() where T : CinemachineComponentBase
		{
			T found = GetComponentInChildren<T>(true);
			if (found != null) return found;
			Transform pipeline = transform.Find("cm");
			if (pipeline == null)
			{
				pipeline = new GameObject("cm").transform;
				pipeline.SetParent(transform, false);
			}
			return pipeline.gameObject.AddComponent<T>();
		}
	}
}
