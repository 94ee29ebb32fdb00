// Stand-in for Cinemachine's pipeline components (CinemachineComposer, CinemachineTransposer, CinemachineFramingTransposer): settings kept as data.
using UnityEngine;

namespace Cinemachine
{
	public abstract class CinemachineComponentBase : MonoBehaviour
	{
	}

	public class CinemachineComposer : CinemachineComponentBase
	{
		public Vector3 m_TrackedObjectOffset;
	}

	public class CinemachineTransposer : CinemachineComponentBase
	{
		public Vector3 m_FollowOffset;
	}

	public class CinemachineFramingTransposer : CinemachineComponentBase
	{
		public Vector3 m_TrackedObjectOffset;
	}
}
