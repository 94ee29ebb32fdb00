/*
 * Component whose DisableAnimation looks up a UIPlayable on its own GameObject.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class ModelAnimeController : MonoBehaviour {
	public void DisableAnimation() {
		var player = this.gameObject.GetComponent<UIPlayable>();
		var exists = (player != null);
	}
}
