// Stand-in for Coffee.UISoftMask.SoftMask: a UI soft mask component; plain, it only keeps its enabled flag.
using UnityEngine;

namespace Coffee.UISoftMask
{
	public class SoftMask : MonoBehaviour
	{
	}
}
