using UnityEngine;

/// <summary>
/// Reads the pad through the mapping screen's learned inputs once that is initialised, else the
/// keyboard.
/// </summary>
public class HidController : HidControllerBase<HidController>
{
	public static bool UseKeyboard = false;

	public static HidAssignData Assign = new HidAssignData
	{
		Version = HidAssignData.NowVersion,
		Attack = PadNameEnum.ButtonRight,
		Cancel = PadNameEnum.ButtonDown,
		ItemMenu = PadNameEnum.ButtonUp,
		FaceDirection = PadNameEnum.ButtonL,
		ShotArrow = PadNameEnum.ButtonLeft,
		Diagonal = PadNameEnum.ButtonR,
		MinimapChange = PadNameEnum.ButtonZl,
		FangUseSkill = PadNameEnum.ButtonZr,
		Minimap = PadNameEnum.ButtonSelect,
		Help = PadNameEnum.ButtonStart,
		BirdEyeView = PadNameEnum.RightAxisButton,
	};

	private const string MappingFileName_ = "HidMapping.json";

	// The names HidControllerSetting.IfDown takes, in PadNameEnum order.
	private static readonly string[] settingNames_ =
	{
		null,
		"LeftStick/Up", "LeftStick/Down", "LeftStick/Left", "LeftStick/Right", "LeftStick/Button",
		"Pad/Up", "Pad/Down", "Pad/Left", "Pad/Right",
		"RightStick/Up", "RightStick/Down", "RightStick/Left", "RightStick/Right", "RightStick/Button",
		"RightButtons/Up", "RightButtons/Down", "RightButtons/Left", "RightButtons/Right",
		"Throttle/L", "Throttle/R", "Throttle/ZL", "Throttle/ZR",
		"CenterButtons/Select", "CenterButtons/Start",
	};

	// Keys in PadNameEnum order.
	private static readonly KeyCode[][] keys_ =
	{
		new KeyCode[0],
		new[] { KeyCode.W }, new[] { KeyCode.S }, new[] { KeyCode.A }, new[] { KeyCode.D }, new[] { KeyCode.F },
		new[] { KeyCode.UpArrow }, new[] { KeyCode.DownArrow }, new[] { KeyCode.LeftArrow }, new[] { KeyCode.RightArrow },
		new[] { KeyCode.I }, new[] { KeyCode.K }, new[] { KeyCode.J }, new[] { KeyCode.L }, new[] { KeyCode.U },
		new[] { KeyCode.V }, new[] { KeyCode.X, KeyCode.Escape }, new[] { KeyCode.C }, new[] { KeyCode.Z, KeyCode.Return },
		new[] { KeyCode.Q }, new[] { KeyCode.E }, new[] { KeyCode.Alpha1 }, new[] { KeyCode.Alpha3 },
		new[] { KeyCode.Tab }, new[] { KeyCode.Space },
	};

	// The saved mapping: which raw axis each direction learned, and the stick centres.
	private HidMappingData mapping_ = new HidMappingData();

	protected override void Awake()
	{
		base.Awake();
		ReloadSetting();
	}

	/// <summary>
	/// Reads HidMapping.json again; when no mapping screen is up, one is added here so the learned
	/// inputs are read outside it too.
	/// </summary>
	public override void ReloadSetting()
	{
		string path = string.Format("{0}/{1}", Application.persistentDataPath, MappingFileName_);
		mapping_ = System.IO.File.Exists(path) ? JsonUtility.FromJson<HidMappingData>(System.IO.File.ReadAllText(path)) : new HidMappingData();

		if (HidControllerSetting.HidControllerSetting.Instance == null)
		{
			gameObject.AddComponent<HidControllerSetting.HidControllerSetting>();
		}
	}

	private HidControllerSetting.HidControllerSetting Setting
	{
		get
		{
			HidControllerSetting.HidControllerSetting setting = HidControllerSetting.HidControllerSetting.Instance;
			if (UseKeyboard || setting == null || !setting.IsInitialized)
			{
				return null;
			}
			return setting;
		}
	}

	protected override bool IfDown(PadNameEnum padName)
	{
		if ((int)padName >= settingNames_.Length)
		{
			return false;
		}

		HidControllerSetting.HidControllerSetting setting = Setting;
		if (setting != null)
		{
			return padName != PadNameEnum.None && setting.IfDown(settingNames_[(int)padName]);
		}

		foreach (KeyCode key in keys_[(int)padName])
		{
			if (Input.GetKey(key))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// A learned axis gives its distance from the centre in the learned direction, times the
	/// stick's boost; a learned button or a key gives 0 or 1.
	/// </summary>
	protected override float GetValue(PadNameEnum padName)
	{
		HidControllerSetting.HidControllerSetting setting = Setting;
		if (setting == null)
		{
			return IfDown(padName) ? 1f : 0f;
		}

		// Each direction is saved under its own PadNameEnum name, with the sign in "<name>Value".
		string inputName = (string)typeof(HidMappingData).GetField(padName.ToString()).GetValue(mapping_);
		if (string.IsNullOrEmpty(inputName))
		{
			return 0f;
		}

		float value = setting.GetValue(inputName);
		if (inputName[0] == 'A')
		{
			float sign = (float)typeof(HidMappingData).GetField(padName + "Value").GetValue(mapping_);
			value = (value - mapping_.AxisCenterValue[int.Parse(inputName.Substring(1))]) * sign;
		}

		switch (padName)
		{
			case PadNameEnum.LeftAxisUp:
			case PadNameEnum.LeftAxisDown:
				value *= setting.AxisBoostValue("LeftAxis/UpDown");
				break;
			case PadNameEnum.LeftAxisLeft:
			case PadNameEnum.LeftAxisRight:
				value *= setting.AxisBoostValue("LeftAxis/LeftRight");
				break;
			case PadNameEnum.RightAxisUp:
			case PadNameEnum.RightAxisDown:
				value *= setting.AxisBoostValue("RightAxis/UpDown");
				break;
			case PadNameEnum.RightAxisLeft:
			case PadNameEnum.RightAxisRight:
				value *= setting.AxisBoostValue("RightAxis/LeftRight");
				break;
		}
		return Mathf.Max(0f, value);
	}
}
