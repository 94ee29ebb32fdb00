// Stand-in for Cinemachine.CinemachineVirtualCamera: keeps its pipeline components on a child object named "cm".
using UnityEngine;

namespace Cinemachine
{
	public class CinemachineVirtualCamera : MonoBehaviour
	{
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
