using UnityEngine;

/// <summary>
/// The singleton behind HidInput: refreshes it once a frame (or when forced) from what the
/// derived controller reports for each direction and button.
/// </summary>
public abstract class HidControllerBase<T> : MonoBehaviour where T : HidControllerBase<T>
{
	public enum PadNameEnum
	{
		None,

		LeftAxisUp,
		LeftAxisDown,
		LeftAxisLeft,
		LeftAxisRight,
		LeftAxisButton,

		LeftPadUp,
		LeftPadDown,
		LeftPadLeft,
		LeftPadRight,

		RightAxisUp,
		RightAxisDown,
		RightAxisLeft,
		RightAxisRight,
		RightAxisButton,

		ButtonUp,
		ButtonDown,
		ButtonLeft,
		ButtonRight,

		ButtonL,
		ButtonR,
		ButtonZl,
		ButtonZr,

		ButtonSelect,
		ButtonStart,

		// Whole sticks, for SimpleGamePadCatcher.GetAxisRealData.
		L,
		R,
		LPad,
	}

	private static readonly HidInputData hidInput_ = new HidInputData();
	/// <summary>
	/// Reading it refreshes first, so values written into it afterwards last for the frame.
	/// </summary>
	public static HidInputData HidInput
	{
		get
		{
			Instance.PadUpdate(false);
			return hidInput_;
		}
	}

	private static T instance_ = null;
	public static T Instance
	{
		get
		{
			if (instance_ == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				go.AddComponent<T>();
			}
			return instance_;
		}
	}

	private int updatedFrame_ = -1;

	protected virtual void Awake()
	{
		instance_ = (T)this;
	}

	private void Update()
	{
		PadUpdate(false);
	}

	public void PadUpdate(bool force)
	{
		if (!force && updatedFrame_ == Time.frameCount)
		{
			return;
		}
		updatedFrame_ = Time.frameCount;

		// The setters are used, never the getters: a getter would call back in here.
		hidInput_.NextFrame();
		UpdateAxis(hidInput_.LeftStick, PadNameEnum.LeftAxisUp, PadNameEnum.LeftAxisDown, PadNameEnum.LeftAxisLeft, PadNameEnum.LeftAxisRight, PadNameEnum.LeftAxisButton);
		UpdateAxis(hidInput_.Pad, PadNameEnum.LeftPadUp, PadNameEnum.LeftPadDown, PadNameEnum.LeftPadLeft, PadNameEnum.LeftPadRight, PadNameEnum.None);
		UpdateAxis(hidInput_.RightStick, PadNameEnum.RightAxisUp, PadNameEnum.RightAxisDown, PadNameEnum.RightAxisLeft, PadNameEnum.RightAxisRight, PadNameEnum.RightAxisButton);

		HidInputData.DATA_BUTTON button = hidInput_.Button;
		button.Up = IfDown(PadNameEnum.ButtonUp);
		button.Down = IfDown(PadNameEnum.ButtonDown);
		button.Left = IfDown(PadNameEnum.ButtonLeft);
		button.Right = IfDown(PadNameEnum.ButtonRight);
		button.L = IfDown(PadNameEnum.ButtonL);
		button.R = IfDown(PadNameEnum.ButtonR);
		button.Zl = IfDown(PadNameEnum.ButtonZl);
		button.Zr = IfDown(PadNameEnum.ButtonZr);
		button.Select = IfDown(PadNameEnum.ButtonSelect);
		button.Start = IfDown(PadNameEnum.ButtonStart);

		hidInput_.Arrow.UpdateAxisData(hidInput_.LeftStick, hidInput_.Pad);
		hidInput_.RawArrow.UpdateAxisData(hidInput_.LeftStick, hidInput_.Pad);
	}

	private void UpdateAxis(HidInputData.DATA_AXIS axis, PadNameEnum up, PadNameEnum down, PadNameEnum left, PadNameEnum right, PadNameEnum button)
	{
		axis.Up = IfDown(up);
		axis.Down = IfDown(down);
		axis.Left = IfDown(left);
		axis.Right = IfDown(right);
		axis.Button = button != PadNameEnum.None && IfDown(button);
		axis.AxisX = Mathf.Clamp(GetValue(right) - GetValue(left), -1f, 1f);
		axis.AxisY = Mathf.Clamp(GetValue(up) - GetValue(down), -1f, 1f);
	}

	/// <summary> Whether the input is held this frame. </summary>
	protected abstract bool IfDown(PadNameEnum padName);

	/// <summary> How far the input goes in its direction (0 or more). </summary>
	protected abstract float GetValue(PadNameEnum padName);

	public abstract void ReloadSetting();
}
