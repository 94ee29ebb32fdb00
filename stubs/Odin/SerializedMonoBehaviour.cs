// Stand-in for Sirenix.OdinInspector.SerializedMonoBehaviour: a MonoBehaviour whose fields Odin would serialize; plain here.
using UnityEngine;

namespace Sirenix.OdinInspector
{
	public abstract class SerializedMonoBehaviour : MonoBehaviour
	{
	}
}
