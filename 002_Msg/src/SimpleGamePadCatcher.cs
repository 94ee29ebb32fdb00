/*
 * Turns gamepad input (or, in touch mode, the Escape key) into calls on assignable callbacks every
 * frame. Named timers pace these calls, so a held button or a tilted stick fires at a set rate
 * instead of once per frame. Update reads a GamePadState snapshot and dispatches at most one
 * button callback or one axis callback, after first applying any pending default selection through
 * the EventSystem. Locking stops Update and remembers the selected Button in lastSelect. Unlocking
 * binds that button again as the default, and Update reselects it once the delayed
 * doAllowSelectDefault clears isSelectDefault.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SimpleGamePadCatcher : MonoBehaviour
{
	/// <summary>
	/// Keyed by the string constants below. Start replaces this instance, so any timer armed before
	/// Start is lost.
	/// </summary>
	public Timer<string> timer =  new Timer<string>();

	private const string CanDo = "CanDo";
	private const string ShoulderCanDo = "ShoulderCanDo";
	private const string AxisCanDo = "AxisCanDo";
	private const string dPadAxisCanDo = "dPadAxisCanDo";
	private const string LAxisCanDo = "LAxisCanDo";
	private const string RAxisCanDo = "RAxisCanDo";
	/// <summary>
	/// Seconds each matching key stays closed after it fires. The value is read each time the timer
	/// is rearmed, so a change applies from the next reset.
	/// </summary>
	public float CanDoWaitTime = 0.15f;
	public float ShoulderCanDoWaitTime = 0.1f;
	public float AxisCanDoWaitTime = 0.15f;
	public float dPadAxisCanDoWaitTime = 0.15f;
	public float LAxisCanDoWaitTime = 0.15f;
	public float RAxisCanDoWaitTime = 0.15f;

	public Button defaultSelectButton;
	public Selectable defaultSelectableObject;
	/// <summary>
	/// False means a default selection is pending, and CheckIsSelectDefaultButton applies it on the
	/// next unlocked Update before setting this back to true. The bind methods set it true while a
	/// delayed doAllowSelectDefault is waiting.
	/// </summary>
	public bool isSelectDefault;

	/// <summary>
	/// Shared by every instance. While set, Update does nothing unless this instance has
	/// Ignore_LOCK_GAMEPAD_INPUT turned on.
	/// </summary>
	public static bool LOCK_GAMEPAD_INPUT;

	[ Header("ONLY FOR DEBUG MENU USE")]
	public bool Ignore_LOCK_GAMEPAD_INPUT;

	/// <summary>
	/// When set, RAxis_ButtonAction is still called on its timer with the right stick centred,
	/// receiving Vector2.zero.
	/// </summary>
	public bool allowRAxis_ZERO;

	/// <summary>
	/// Per-instance lock checked first in Update. The lock methods and
	/// SetWaitForSecondToAllowGamePadInput set it, and only UnlockGamePadInput clears it.
	/// </summary>
	public bool IsOnLockInput;

	public Action Enter_ButtonDownAction;
	public Action Cancel_ButtonDownAction;
	public Action Left_ButtonDownAction;
	public Action Up_ButtonDownAction;

	public Action Option_Start_ButtonDownUpAction;
	public Action Option_Back_ButtonDownUpAction;

	public Action L_ButtonDownAction;
	public Action R_ButtonDownAction;
	public Action LS_ButtonAction;
	public Action RS_ButtonAction;

	public Action LStick_ButtonAction;
	public Action RStick_ButtonAction;

	public Action<Vector2> LAxis_ButtonAction;
	public Action<Vector2> LPadAxis_ButtonAction;
	public Action<Vector2> Axis_ButtonAction;
	public Action<Vector2> RAxis_ButtonAction;

	/// <summary>
	/// Button to restore after a lock, captured from the EventSystem selection by the lock methods
	/// and by DoButtonEvent. It becomes null when the selected object has no Button component.
	/// </summary>
	public Button lastSelect;
	public Selectable lastSelectable;
	public EventSystem eventSystem;

	public void Start()
	{
		eventSystem = FindObjectOfType<EventSystem>();
		if (eventSystem == null)
		{
			// Polls after 1 second and then every 10 seconds until TryToGetEventSystem finds one.
			InvokeRepeating("TryToGetEventSystem",1f,10);
		}

		timer = new Timer<string>();
		timer.SetTimerWithSeconds(CanDo,CanDoWaitTime);
		timer.SetTimerWithSeconds(AxisCanDo,AxisCanDoWaitTime);
		timer.SetTimerWithSeconds(RAxisCanDo,RAxisCanDoWaitTime);
		timer.SetTimerWithSeconds(ShoulderCanDo,ShoulderCanDoWaitTime);
	}

	void TryToGetEventSystem()
	{
		Debug.Log("Try To Get Event System");
		if (eventSystem == null)
		{
			eventSystem = FindObjectOfType<EventSystem>();
			// Falls back to an EventSystem component on the Browser singleton's object.
			if (eventSystem == null && Browser.Instance != null)
			{
				
				eventSystem = Browser.Instance.gameObject.GetComponent<EventSystem>();
			}
			Debug.Log($"Try To Get Event System => {eventSystem}");
		}
		else
		{
			// The repeat is cancelled on the call after the one that found the system, up to 10
			// seconds later. If there is no lastSelect, the default button is then bound with zero
			// wait, so the next unlocked Update selects it.
			Debug.Log($"Succeeded Found Event System");
			CancelInvoke("TryToGetEventSystem");
			if (defaultSelectButton != null && lastSelect == null)
			{
				BindDefaultButtonAndAutoSelect(defaultSelectButton, 0f, replaceLastSelect : false);
			}
			
		}
	}

	public void ResetCanDo()
	{
		timer.SetTimerWithSeconds(CanDo,CanDoWaitTime);
	}

	public void ResetShoulderCanDo()
	{
		timer.SetTimerWithSeconds(ShoulderCanDo,ShoulderCanDoWaitTime);
	}
	
	
	public void ResetAxisCanDo()
	{
		timer.SetTimerWithSeconds(AxisCanDo,AxisCanDoWaitTime);
	}
	
	public void ResetdPadAxisCanDo()
	{
		timer.SetTimerWithSeconds(dPadAxisCanDo,dPadAxisCanDoWaitTime);
	}
	
	public void ResetLAxisCanDo()
	{
		timer.SetTimerWithSeconds(LAxisCanDo,LAxisCanDoWaitTime);
	}
	
	public void ResetRAxisCanDo()
	{
		timer.SetTimerWithSeconds(RAxisCanDo,RAxisCanDoWaitTime);
	}

	public void ResetAllCanDo()
	{
		this.ResetCanDo();
		this.ResetShoulderCanDo();
		this.ResetAxisCanDo();
		this.ResetdPadAxisCanDo();
		ResetLAxisCanDo();
		ResetRAxisCanDo();
	}

	/// <summary>
	/// Consumes the window: it returns true once when the CanDo timer has ended and rearms it at
	/// the same moment. With a wait of 0.15 s, a held button fires about 6 to 7 times per second.
	/// The other Is*CanDo methods follow the same pattern with their own keys.
	/// </summary>
	public bool IsCanDo()
	{
		if (this.timer.IsEndTime(CanDo))
		{
			this.ResetCanDo();
			return true;
		}

		return false;
	}

	public bool IsdPadAxisCanDo()
	{
		if (this.timer.IsEndTime(dPadAxisCanDo))
		{
			this.ResetdPadAxisCanDo();
			return true;
		}

		return false;
	}
	
	public bool IsAxisCanDo()
	{
		if (this.timer.IsEndTime(AxisCanDo))
		{
			this.ResetAxisCanDo();
			return true;
		}

		return false;
	}
	
	public bool IsLAxisCanDo()
	{
		if (this.timer.IsEndTime(LAxisCanDo))
		{
			this.ResetLAxisCanDo();
			return true;
		}

		return false;
	}
	
	
	public bool IsRAxisCanDo()
	{
		if (this.timer.IsEndTime(RAxisCanDo))
		{
			this.ResetRAxisCanDo();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Locks now and unlocks after waitTime. A second call while the unlock is still pending is
	/// ignored, so the first scheduled unlock stands and is not extended.
	/// </summary>
	public void SetWaitForSecondToAllowGamePadInput(float waitTime)
	{
		if(IsInvoking("ActiveInput") == false)
		{
			IsOnLockInput = true;
			Invoke("ActiveInput", waitTime);
		}
	}
	
	/// <summary>
	/// Delayed target of SetWaitForSecondToAllowGamePadInput. The unlock reselects lastSelect after
	/// a further 0.15 seconds.
	/// </summary>
	void ActiveInput()
	{
		UnlockGamePadInput(.15f);
	}

	public void LockGamePadInput()
	{
		Debug.Log(this.gameObject.name + " SGPC lock");
		IsOnLockInput = true;

		if (eventSystem != null && eventSystem.currentSelectedGameObject != null)
		{
			lastSelect = eventSystem.currentSelectedGameObject.GetComponent<Button>();
		}
	}

	/// <summary>
	/// Unlike LockGamePadInput, this also deselects everything and, by default, drops every
	/// callback. The owner must assign the callbacks again before input can do anything after
	/// unlocking.
	/// </summary>
	public void LockGamePadInputAndClearSelect(bool clearEvent = true)
	{
		Debug.Log(this.gameObject.name + " SGPC lock and clear select");
		IsOnLockInput = true;


		if (eventSystem != null)
		{
			if (eventSystem.currentSelectedGameObject != null)
			{
				lastSelect = eventSystem.currentSelectedGameObject.GetComponent<Button>();
			}

			eventSystem.SetSelectedGameObject(null);
		}

		if (clearEvent)
		{
			this.ClearAllEvent();
		}
	}

	public void ClearLastSelect()
	{
		lastSelect = null;
	}

	public void ClearAllEvent()
	{
		Enter_ButtonDownAction = null;
		Cancel_ButtonDownAction = null;
		Left_ButtonDownAction = null;
		Up_ButtonDownAction = null;
		Option_Start_ButtonDownUpAction = null;
		Option_Back_ButtonDownUpAction = null;
		L_ButtonDownAction = null;
		R_ButtonDownAction = null;
		LS_ButtonAction = null;
		RS_ButtonAction = null;
		LAxis_ButtonAction = null;
		LPadAxis_ButtonAction = null;
		Axis_ButtonAction = null;
		RAxis_ButtonAction = null;

		LStick_ButtonAction = null;
		RStick_ButtonAction = null;
	}
	
	/// <summary>
	/// Clearing the selection first makes the EventSystem treat lastSelect as newly selected, even
	/// if it was already selected.
	/// </summary>
	public void GetLastSelect()
	{
		if (lastSelect != null)
		{
			if (eventSystem != null)
			{
				eventSystem.SetSelectedGameObject(null);
				eventSystem.SetSelectedGameObject(lastSelect.gameObject);
			}

			lastSelect.Select();
		}
	}

	/// <summary>
	/// Binds lastSelect as the default with replaceLastSelect false. If lastSelect is null,
	/// defaultSelectButton becomes null and no button is reselected.
	/// </summary>
	public void UnlockGamePadInput(float reBindTime = 0.15f)
	{
		IsOnLockInput = false;
		Debug.Log(this.gameObject.name + " SGPC unlock");
		BindDefaultButtonAndAutoSelect(lastSelect, reBindTime);
	}

	/// <summary>
	/// The default selection runs before input dispatch, so a pending selection is applied before a
	/// confirm press in the same frame is handled.
	/// </summary>
	void Update()
	{
		if (IsOnLockInput || (LOCK_GAMEPAD_INPUT && Ignore_LOCK_GAMEPAD_INPUT == false)) return;
		CheckIsSelectDefaultButton();
		CheckButtonInputAndDoAction();
	}

	/// <summary>
	/// When both a default button and a default selectable are set, both are selected in turn and
	/// the selectable ends up selected. In touch mode the pending selection is dropped by marking
	/// it as done.
	/// </summary>
	public void CheckIsSelectDefaultButton()
	{
		if (GameSetting.IsTouchMode)
		{
			this.isSelectDefault = true;
			return;
		}
		if(this.isSelectDefault == false)
		{
			if (this.defaultSelectButton != null || this.defaultSelectableObject != null)
			{
				if (this.defaultSelectButton != null)
				{
					if (eventSystem != null)
					{
						eventSystem.SetSelectedGameObject(null);
						eventSystem.SetSelectedGameObject(this.defaultSelectButton.gameObject);
					}

					defaultSelectButton.Select();
				}
				
				if (this.defaultSelectableObject != null)
				{
					if (eventSystem != null)
					{
						eventSystem.SetSelectedGameObject(null);
						eventSystem.SetSelectedGameObject(this.defaultSelectableObject.gameObject);
					}
					this.defaultSelectableObject.Select();
				}
					
				this.isSelectDefault = true;
			}
			else
			{
				this.isSelectDefault = true;
			}
		}
	}

	public void ClearSelectButton()
	{
		if (eventSystem != null)
		{
			eventSystem.SetSelectedGameObject(null);
		}
	}

	/// <summary>
	/// A waitTime of 0 makes the selection pending for the next unlocked Update. A positive
	/// waitTime holds it back until doAllowSelectDefault runs and restarts any earlier countdown;
	/// for example, binding with 0.5 and then with 0.2 selects the second target about 0.2 s later.
	/// In touch mode the flag is left false, so CheckIsSelectDefaultButton sets it true on its
	/// touch-mode branch.
	/// </summary>
	public void BindDefaultButtonAndAutoSelect(Button target, float waitTime = 0.5f,bool replaceLastSelect = false)
	{
		if (target)
		{
			Debug.Log($"{this.name} sgpc bind btn : {target.name}");
		}
		
		if (GameSetting.IsTouchMode)
		{
			Debug.Log($"is touch mode no bind btn");
			isSelectDefault = false;
			return;
		}
		
		if (waitTime == 0)
		{
			isSelectDefault = false;
		}
		else
		{
			isSelectDefault = true;
			if (IsInvoking("doAllowSelectDefault"))
			{
				CancelInvoke("doAllowSelectDefault");
			}
			Invoke("doAllowSelectDefault",waitTime);
		}

		if (replaceLastSelect)
		{
			lastSelect = target;

		}
		
		defaultSelectButton = target;
	}
	
	/// <summary>
	/// Same scheduling as BindDefaultButtonAndAutoSelect, but for any Selectable, and it updates
	/// lastSelectable instead of lastSelect. In touch mode it marks the selection as done rather
	/// than pending.
	/// </summary>
	public void BindDefaultSelectableObjectAndAutoSelet(Selectable target, float waitTime = 0.5f,bool replaceLastSelect = false)
	{
		if (GameSetting.IsTouchMode)
		{
			isSelectDefault = true;
			return;
		}
		
		if (waitTime == 0)
		{
			isSelectDefault = false;
		}
		else
		{
			isSelectDefault = true;
			if (IsInvoking("doAllowSelectDefault"))
			{
				CancelInvoke("doAllowSelectDefault");
			}
			Invoke("doAllowSelectDefault",waitTime);
		}
		
		if (replaceLastSelect)
		{
			lastSelectable = target;

		}
		
		defaultSelectableObject = target;
	}

	private void doAllowSelectDefault()
	{
		isSelectDefault = false;
	}

	

	public void CheckButtonInputAndDoAction()
	{
		GamePadState hid;
		// In touch mode the snapshot holds only the Escape key as Cancel, and every axis stays
		// zero, so only Cancel_ButtonDownAction can fire.
		if (GameSetting.IsTouchMode)
		{
			hid = new GamePadState()
			{
				Button_Cancel = Input.GetKeyDown(KeyCode.Escape),
			};
		}
		else
		{
			hid = new GamePadState()
			{
				LeftStickAxis = GamePadState.DealWithAxis(Hid.LeftStick),
				PadAxis = GamePadState.DealWithAxis(Hid.Pad),
				RightStickAxis = GamePadState.DealWithAxis(Hid.RightStick),
				L_Shoulder = Hid.Left_Shoulder_Down,
				R_Shoulder = Hid.Right_Shoulder_Down,
				L = Hid.Left_Down,
				R = Hid.Right_Down,
				Button_Up = Hid.Button_Up_Down,
				Button_Left = Hid.Button_Left_Down,
				Button_Enter = Hid.Enter,
				Button_Cancel = Hid.Cancel,
				LeftStick = Hid.LeftStick_Down,
				RightStick = Hid.RightStick_Down,
				Option = Hid.Option_Down,
				Select = Hid.Select_Down
				
			};
		}

		//按鈕事件
		if (hid.Button_Enter || hid.Button_Cancel || hid.Button_Up || hid.Button_Left || hid.L_Shoulder || hid.R_Shoulder || hid.L || hid.R || hid.Option || hid.Select || hid.LeftStick || hid.RightStick)
		{
			// When a button is pressed but the CanDo window is closed, the method falls through to
			// the axis checks instead of returning.
			if (this.IsCanDo())
			{
				// Only one button is handled per frame, in this order of priority. For example,
				// pressing Enter and Cancel together runs only Enter.
				if (hid.Option)
				{
					this.DoButtonEvent(this.Option_Start_ButtonDownUpAction);
				}
				else if (hid.Select)
				{
					this.DoButtonEvent(this.Option_Back_ButtonDownUpAction);
				}
				else if (hid.Button_Enter)
				{
					this.DoButtonEvent(this.Enter_ButtonDownAction);
				}
				else if (hid.Button_Cancel)
				{
					this.DoButtonEvent(this.Cancel_ButtonDownAction);
				}
				else if (hid.Button_Left)
				{
					this.DoButtonEvent(this.Left_ButtonDownAction);
				}
				else if (hid.Button_Up)
				{
					this.DoButtonEvent(this.Up_ButtonDownAction);
				}
				else
				{
					// Reaching the shoulder, bumper and stick-click group also rearms the
					// ShoulderCanDo timer alongside CanDo.
					this.ResetShoulderCanDo();
					if (hid.L)
					{
						this.DoButtonEvent(this.L_ButtonDownAction);
					}
					else if (hid.R)
					{
						this.DoButtonEvent(this.R_ButtonDownAction);
					}
					else if (hid.L_Shoulder)
					{
						this.DoButtonEvent(this.LS_ButtonAction);
					}
					else if (hid.R_Shoulder)
					{
						this.DoButtonEvent(this.RS_ButtonAction);
					}
					else if (hid.LeftStick)
					{
						this.DoButtonEvent(this.LStick_ButtonAction);
					}
					else if (hid.RightStick)
					{
						this.DoButtonEvent(this.RStick_ButtonAction);
					}
				}
				// Returning here skips the axis checks, so a handled button and a stick move never
				// both fire in the same frame.
				return;
			}
		}

		//軸向
		if (hid.LeftStickAxis != Vector2.zero && this.IsLAxisCanDo() && this.LAxis_ButtonAction != null)
		{
			this.LAxis_ButtonAction(hid.LeftStickAxis);
			return;
		}

		if (hid.PadAxis != Vector2.zero && this.IsdPadAxisCanDo() && this.LPadAxis_ButtonAction != null)
		{
			this.LPadAxis_ButtonAction(hid.PadAxis);
			return;
		}

		// LeftAxis sums the stick and pad without clamping; stick (0.7, 0) plus pad (1, 0) gives
		// (1.7, 0).
		if (hid.LeftAxis != Vector2.zero && this.IsAxisCanDo() && this.Axis_ButtonAction != null)
		{
			this.Axis_ButtonAction(hid.LeftAxis);
			return;
		}

		// Reached only when none of the earlier axis callbacks fired this frame.
		if (hid.RightStickAxis != Vector2.zero || allowRAxis_ZERO)
		{
			if (this.IsRAxisCanDo() && this.RAxis_ButtonAction != null)
			{
				this.RAxis_ButtonAction(hid.RightStickAxis);
			}
		}
	}

	/// <summary>
	/// The analog axes of the right stick (R or a right-stick name), the pad (LPad or a pad name),
	/// else the left stick.
	/// </summary>
	public Vector2 GetAxisRealData(HidControllerBase<HidController>.PadNameEnum axisKey)
	{
		// These range checks rely on the declared order of PadNameEnum, with every right-axis name
		// between RightAxisUp and RightAxisButton and every pad name between LeftPadUp and
		// LeftPadRight.
		if (axisKey == HidControllerBase<HidController>.PadNameEnum.R ||
			(axisKey >= HidControllerBase<HidController>.PadNameEnum.RightAxisUp && axisKey <= HidControllerBase<HidController>.PadNameEnum.RightAxisButton))
		{
			return GamePadState.DealWithAxis(Hid.RightStick);
		}
		if (axisKey == HidControllerBase<HidController>.PadNameEnum.LPad ||
			(axisKey >= HidControllerBase<HidController>.PadNameEnum.LeftPadUp && axisKey <= HidControllerBase<HidController>.PadNameEnum.LeftPadRight))
		{
			return GamePadState.DealWithAxis(Hid.Pad);
		}
		return GamePadState.DealWithAxis(Hid.LeftStick);
	}

	/// <summary>
	/// The int is cast without checking that it is a defined member. Any value matching neither
	/// range falls through to the left stick.
	/// </summary>
	public Vector2 GetAxisRealData(int axisKey)
	{
		return GetAxisRealData((HidControllerBase<HidController>.PadNameEnum)axisKey);
	}

	/// <summary>
	/// Records the selected Button before running the callback, so a callback that locks input or
	/// changes screens can later restore it through GetLastSelect or UnlockGamePadInput. A null
	/// action leaves lastSelect untouched.
	/// </summary>
	public void DoButtonEvent(Action action)
	{
		if (action != null)
		{
			if (eventSystem != null && eventSystem.currentSelectedGameObject != null)
			{
				lastSelect = eventSystem.currentSelectedGameObject.GetComponent<Button>();
			}
			
			action();
		}
	}
	/// <summary>
	/// Per-frame snapshot built in CheckButtonInputAndDoAction. Fields that are not set stay false
	/// or zero.
	/// </summary>
	public class GamePadState
	{
		public Vector2 LeftStickAxis = Vector2.zero;
		public Vector2 PadAxis = Vector2.zero;
		public Vector2 RightStickAxis = Vector2.zero;

		public Vector2 LeftAxis
		{
			get
			{
				return this.LeftStickAxis + this.PadAxis;
			}
		}

		public bool L_Shoulder;
		public bool R_Shoulder;
		public bool L;
		public bool R;
		public bool Button_Up;
		public bool Button_Left;
		public bool Button_Enter;
		public bool Button_Cancel;
		public bool LeftStick;
		public bool RightStick;
		public bool Option;
		public bool Select;

		/// <summary>
		/// Copies the two axis components into a Vector2 unchanged, with no dead zone or clamping
		/// applied.
		/// </summary>
		public static Vector2 DealWithAxis(HidInputData.DATA_AXIS dATA_AXIS)
		{
			return new Vector2(dATA_AXIS.AxisX, dATA_AXIS.AxisY);
		}
	}
}
