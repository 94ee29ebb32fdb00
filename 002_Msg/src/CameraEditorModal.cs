/*
 * Lets the player edit the custom camera, index 4, by changing its offsets through text fields and
 * sliders. Activation caches Cinemachine components from the game master's camera state machine,
 * then either loads six saved PlayerPrefs floats or saves the current values as the first set. The
 * pos fields edit the explore camera's follow offset and the rot fields edit its composer tracked
 * offset. Each edit is copied to the normal camera, and UpdateUis also copies the values to the
 * default camera. OnActivateWidget must run before any Change method, because those methods use
 * components that CheckCinmachine fills in.
 */
using System;
using System.Globalization;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CameraEditorModal : Modal
{
	/// <summary>
	/// Camera type whose values the cached components currently hold; edits are written to
	/// PlayerPrefs only while it is 4.
	/// </summary>
	public int currentCamType = 4;

	public static CameraEditorModal Instance;

	/// <summary>
	/// The Exp and Nor components come from index 4 of their camera lists, and the def components
	/// come from defaultCamera.
	/// </summary>
	private CinemachineComposer defComposer;

	private CinemachineFramingTransposer defFramingTransposer;

	private CinemachineComposer Norcomposer;

	private CinemachineFramingTransposer NorFramingTransposer;

	private CinemachineComposer Expcomposer;

	/// <summary>
	/// Holds a CinemachineTransposer, whose m_FollowOffset is what the pos fields edit.
	/// </summary>
	private CinemachineTransposer ExpFramingTransposer;

	[SerializeField]
	public TMP_InputField posX;

	public Slider posX_slider;

	[SerializeField]
	public TMP_InputField posY;

	public Slider posY_slider;

	[SerializeField]
	public TMP_InputField posZ;

	public Slider posZ_slider;

	[SerializeField]
	public TMP_InputField rotX;

	public Slider rotX_slider;

	[SerializeField]
	public TMP_InputField rotY;

	public Slider rotY_slider;

	[SerializeField]
	public TMP_InputField rotZ;

	public Slider rotZ_slider;

	public override void OnActivateWidget(ModalOption Option)
	{
		Instance = this;
		// On a later open, after another type was loaded into the cached components, this restores
		// the saved custom values; on the first open the components are still null, so the step is
		// skipped.
		if (currentCamType != 4 && ExpFramingTransposer != null && Expcomposer != null)
		{
			replaceValueFromTargetCamera(4);
		}
		currentCamType = 4;
		CheckCinmachine();
	}

	public void ChangePositionX(float value)
	{
		// Slider callback: the value is rounded to three decimals and formatted with the invariant
		// culture, so the en-US parse in the string overload reads it back. For example, 1.23456
		// becomes "1.235".
		ChangePositionX(Math.Round(value, 3).ToString(CultureInfo.InvariantCulture));
	}

	public void ChangePositionX(string value)
	{
		// TryParse overwrites this starting value either way; if parsing fails, as with "abc" or
		// an empty string, nothing changes.
		float result = ExpFramingTransposer.m_FollowOffset.x;
		CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
		if (float.TryParse(value, NumberStyles.Float, provider, out result))
		{
			ExpFramingTransposer.m_FollowOffset.x = result;
			// The shown text uses the current culture's number format, not the invariant one used
			// for parsing.
			posX.text = ExpFramingTransposer.m_FollowOffset.x.ToString();
			posX_slider.value = result;
			if (currentCamType == 4)
			{
				// Only the custom slot is saved; edits made while another type is loaded change
				// only the live camera.
				PlayerPrefs.SetFloat("customCamPosX", ExpFramingTransposer.m_FollowOffset.x);
			}
			// Copies the new offsets onto the normal camera so both cameras stay matched.
			updateNorValue();
		}
	}

	public void ChangePositionY(float value)
	{
		ChangePositionY(Math.Round(value, 3).ToString(CultureInfo.InvariantCulture));
	}

	public void ChangePositionY(string value)
	{
		float result = ExpFramingTransposer.m_FollowOffset.y;
		CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
		if (float.TryParse(value, NumberStyles.Float, provider, out result))
		{
			ExpFramingTransposer.m_FollowOffset.y = result;
			posY.text = ExpFramingTransposer.m_FollowOffset.y.ToString();
			posY_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamPosY", ExpFramingTransposer.m_FollowOffset.y);
			}
			updateNorValue();
		}
	}

	public void ChangePositionZ(float value)
	{
		ChangePositionZ(Math.Round(value, 3).ToString(CultureInfo.InvariantCulture));
	}

	public void ChangePositionZ(string value)
	{
		CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
		float result = ExpFramingTransposer.m_FollowOffset.z;
		if (float.TryParse(value, NumberStyles.Float, provider, out result))
		{
			ExpFramingTransposer.m_FollowOffset.z = result;
			posZ.text = ExpFramingTransposer.m_FollowOffset.z.ToString();
			posZ_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamPosZ", ExpFramingTransposer.m_FollowOffset.z);
			}
			updateNorValue();
		}
	}

	public void ChangeRotationX(float value)
	{
		ChangeRotationX(Math.Round(value, 3).ToString(CultureInfo.InvariantCulture));
	}

	public void ChangeRotationX(string value)
	{
		CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
		// The rot fields edit the composer's tracked object offset, a shift of the aim point in
		// units, and follow the same parse, save and mirror steps as the position methods.
		float result = Expcomposer.m_TrackedObjectOffset.x;
		if (float.TryParse(value, NumberStyles.Float, provider, out result))
		{
			Expcomposer.m_TrackedObjectOffset.x = result;
			rotX.text = Expcomposer.m_TrackedObjectOffset.x.ToString();
			rotX_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamRotX", Expcomposer.m_TrackedObjectOffset.x);
			}
			updateNorValue();
		}
	}

	public void ChangeRotationY(float value)
	{
		ChangeRotationY(Math.Round(value, 3).ToString(CultureInfo.InvariantCulture));
	}

	public void ChangeRotationY(string value)
	{
		CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
		float result = Expcomposer.m_TrackedObjectOffset.y;
		if (float.TryParse(value, NumberStyles.Float, provider, out result))
		{
			Expcomposer.m_TrackedObjectOffset.y = result;
			rotY.text = Expcomposer.m_TrackedObjectOffset.y.ToString();
			rotY_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamRotY", Expcomposer.m_TrackedObjectOffset.y);
			}
			updateNorValue();
		}
	}

	public void ChangeRotationZ(float value)
	{
		ChangeRotationZ(Math.Round(value, 3).ToString(CultureInfo.InvariantCulture));
	}

	public void ChangeRotationZ(string value)
	{
		CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");
		float result = Expcomposer.m_TrackedObjectOffset.z;
		if (float.TryParse(value, NumberStyles.Float, provider, out result))
		{
			Expcomposer.m_TrackedObjectOffset.z = result;
			rotZ.text = Expcomposer.m_TrackedObjectOffset.z.ToString();
			rotZ_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamRotZ", Expcomposer.m_TrackedObjectOffset.z);
			}
			updateNorValue();
		}
	}

	private void CheckCinmachine()
	{
		if (ExpFramingTransposer == null || Expcomposer == null)
		{
			// Runs only while the explore components are unset, and needs the game master and its
			// camera state machine to exist.
			Norcomposer = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[4].GetCinemachineComponent<CinemachineComposer>();
			NorFramingTransposer = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[4].GetCinemachineComponent<CinemachineFramingTransposer>();
			Expcomposer = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[4].GetCinemachineComponent<CinemachineComposer>();
			ExpFramingTransposer = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[4].GetCinemachineComponent<CinemachineTransposer>();
			defComposer = DRAGameMaster.Instance.mainGameCameraStateMachine.defaultCamera.GetCinemachineComponent<CinemachineComposer>();
			defFramingTransposer = DRAGameMaster.Instance.mainGameCameraStateMachine.defaultCamera.GetCinemachineComponent<CinemachineFramingTransposer>();
			// Only customCamPosX is checked: if it is missing, the camera's current offsets become
			// the first saved values; otherwise all six keys are loaded into the explore camera.
			if (!PlayerPrefs.HasKey("customCamPosX"))
			{
				Save();
			}
			else
			{
				ExpFramingTransposer.m_FollowOffset = new Vector3(PlayerPrefs.GetFloat("customCamPosX"), PlayerPrefs.GetFloat("customCamPosY"), PlayerPrefs.GetFloat("customCamPosZ"));
				Expcomposer.m_TrackedObjectOffset = new Vector3(PlayerPrefs.GetFloat("customCamRotX"), PlayerPrefs.GetFloat("customCamRotY"), PlayerPrefs.GetFloat("customCamRotZ"));
			}
		}
		// Runs on every activation, pushing the explore values to the normal camera and then to
		// the UI and the default camera.
		updateNorValue();
		UpdateUis();
	}

	private void updateNorValue()
	{
		Norcomposer.m_TrackedObjectOffset = Expcomposer.m_TrackedObjectOffset;
		// The normal camera takes the explore follow offset as its framing transposer's tracked
		// object offset, so pos edits shift the point it tracks.
		NorFramingTransposer.m_TrackedObjectOffset = ExpFramingTransposer.m_FollowOffset;
	}

	/// <summary>
	/// Loads another camera type's offsets into the cached slot-4 components as a preview. For
	/// example, type 2 copies the offsets of NormalCameras[2] and ExploreCameras[2] into them
	/// without touching PlayerPrefs. For type 4, the explore values are then replaced by the saved
	/// custom values. The normal components are set straight from that type's normal camera, not
	/// through updateNorValue.
	/// </summary>
	public void replaceValueFromTargetCamera(int cameraType)
	{
		currentCamType = cameraType;
		Norcomposer.m_TrackedObjectOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[cameraType].GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset;
		NorFramingTransposer.m_TrackedObjectOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[cameraType].GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset;
		Expcomposer.m_TrackedObjectOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[cameraType].GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset;
		ExpFramingTransposer.m_FollowOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[cameraType].GetCinemachineComponent<CinemachineTransposer>().m_FollowOffset;
		if (currentCamType == 4)
		{
			ExpFramingTransposer.m_FollowOffset = new Vector3(PlayerPrefs.GetFloat("customCamPosX"), PlayerPrefs.GetFloat("customCamPosY"), PlayerPrefs.GetFloat("customCamPosZ"));
			Expcomposer.m_TrackedObjectOffset = new Vector3(PlayerPrefs.GetFloat("customCamRotX"), PlayerPrefs.GetFloat("customCamRotY"), PlayerPrefs.GetFloat("customCamRotZ"));
		}
		UpdateUis();
	}

	public void Save()
	{
		// Writes all six keys together; CheckCinmachine tests only customCamPosX, so after this
		// call the saved values are used on the next load.
		PlayerPrefs.SetFloat("customCamPosX", ExpFramingTransposer.m_FollowOffset.x);
		PlayerPrefs.SetFloat("customCamPosY", ExpFramingTransposer.m_FollowOffset.y);
		PlayerPrefs.SetFloat("customCamPosZ", ExpFramingTransposer.m_FollowOffset.z);
		PlayerPrefs.SetFloat("customCamRotX", Expcomposer.m_TrackedObjectOffset.x);
		PlayerPrefs.SetFloat("customCamRotY", Expcomposer.m_TrackedObjectOffset.y);
		PlayerPrefs.SetFloat("customCamRotZ", Expcomposer.m_TrackedObjectOffset.z);
	}

	/// <summary>
	/// Refreshes all six text fields and sliders from the explore components, then copies the
	/// offsets onto the default camera.
	/// </summary>
	private void UpdateUis()
	{
		posX.text = ExpFramingTransposer.m_FollowOffset.x.ToString();
		posY.text = ExpFramingTransposer.m_FollowOffset.y.ToString();
		posZ.text = ExpFramingTransposer.m_FollowOffset.z.ToString();
		rotX.text = Expcomposer.m_TrackedObjectOffset.x.ToString();
		rotY.text = Expcomposer.m_TrackedObjectOffset.y.ToString();
		rotZ.text = Expcomposer.m_TrackedObjectOffset.z.ToString();
		posX_slider.value = ExpFramingTransposer.m_FollowOffset.x;
		posY_slider.value = ExpFramingTransposer.m_FollowOffset.y;
		posZ_slider.value = ExpFramingTransposer.m_FollowOffset.z;
		rotX_slider.value = Expcomposer.m_TrackedObjectOffset.x;
		rotY_slider.value = Expcomposer.m_TrackedObjectOffset.y;
		rotZ_slider.value = Expcomposer.m_TrackedObjectOffset.z;
		defComposer.m_TrackedObjectOffset = Expcomposer.m_TrackedObjectOffset;
		defFramingTransposer.m_TrackedObjectOffset = ExpFramingTransposer.m_FollowOffset;
	}

	public void CloseModal()
	{
		// Clears the editor flag on the camera state machine and resets the static Instance before
		// closing with a Yes result.
		DRAGameMaster.Instance.mainGameCameraStateMachine.OnEditorMode = false;
		Instance = null;
		base.ModalResult = UIModalResult.Yes;
		Close(null);
	}
}
