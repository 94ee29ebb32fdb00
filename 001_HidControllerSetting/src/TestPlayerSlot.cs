/*
 * Test counter kept through PrefsFormatter and PlayerSlot: Right adds one, Start zeroes it and
 * deletes the slot file, and Select saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestPlayerSlot : MonoBehaviour
{
	private Text textArea_;
	private int counter_;
	private void Awake()
	{
		textArea_ = GetComponent<Text>();
	}

	private void Start()
	{
		// Restores the last saved count, or 0 if none is stored.
		counter_ = PrefsFormatter.GetInt("counter", 0);
	}

	private void Update()
	{
		if (HidController.HidInput.Button.PushedRight)
		{
			++counter_;
		}

		if (HidController.HidInput.Button.PushedStart)
		{
			counter_ = 0;
			PlayerSlot.DeleteFile();
		}

		if (HidController.HidInput.Button.PushedSelect)
		{
			// The count is written only here, so Right presses alone are not saved.
			PrefsFormatter.SetInt("counter", counter_);
			PlayerSlot.Flush();
		}

		var s = new System.Text.StringBuilder();
		s.AppendLine($"count:{counter_}");
		textArea_.text = s.ToString();
	}
}
