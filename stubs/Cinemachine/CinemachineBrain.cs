// Stand-in for Cinemachine.CinemachineBrain: each LateUpdate the camera it is on takes the place of the live virtual camera (the
// last one turned on) over the ground; the stand-in's virtual cameras have no lens, body offsets or aim, so the camera keeps its
// own height and rotation.
using UnityEngine;

namespace Cinemachine
{
	public class CinemachineBrain : MonoBehaviour
	{
		void LateUpdate()
		{
			CinemachineVirtualCamera live = CinemachineVirtualCamera.Live;
			if (live == null) return;
			Vector3 p = live.transform.position;
			transform.position = new Vector3(p.x, transform.position.y, p.z);
		}
	}
}
