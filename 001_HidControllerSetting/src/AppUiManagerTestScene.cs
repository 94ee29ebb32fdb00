/*
 * Enables keyboard input on start and logs clicked button targets.
 */
using UnityEngine;

public class AppUiManagerTestScene : MonoBehaviour
{
	private void Start()
	{
		HidController.UseKeyboard = true;
	}
	public void OnButtonClick( GameObject target )
	{
		Debug.Log( "Click " + target );
	}
}
