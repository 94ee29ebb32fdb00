using UnityEngine;

/// <summary>
/// Told by the input module and AppButton which object is submitted, pressed and released.
/// </summary>
public class AppUiManager : MonoBehaviour
{
	// On touch builds buttons drop their hover and press tinting.
	public static bool TouchEnabled = false;

	private GameObject pressed_;

	public void OnSubmit(GameObject target)
	{
		Debug.Log("Submit " + target);
	}

	public void OnPressed(GameObject target)
	{
		pressed_ = target;
	}

	public void OnUnpressed(GameObject target)
	{
		if (pressed_ == target)
		{
			pressed_ = null;
		}
	}
}
