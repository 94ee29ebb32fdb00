// Stand-in for UnityEngine.Input: the state is set by the host or a test through UnityEngine.StandIn.InputState.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		Mouse0 = 323, Mouse1, Mouse2,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7,
		JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15,
		JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_Previous = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		internal static readonly Dictionary<string, bool> s_Buttons = new Dictionary<string, bool>(), s_PreviousButtons = new Dictionary<string, bool>();
		internal static readonly List<Touch> s_Touches = new List<Touch>();

		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) && !s_Previous.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !s_Keys.Contains(key) && s_Previous.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool GetButton(string buttonName) { return s_Buttons.TryGetValue(buttonName, out bool b) && b; }
		public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && !(s_PreviousButtons.TryGetValue(buttonName, out bool b) && b); }
		public static bool GetButtonUp(string buttonName) { return !GetButton(buttonName) && s_PreviousButtons.TryGetValue(buttonName, out bool b) && b; }
		/// <summary>
		/// An axis that was never set reads 0 in this stub. Unity throws an ArgumentException for
		/// an axis that is not set up in the Input Manager, and does the same for undefined
		/// buttons, which read false here.
		/// </summary>
		public static float GetAxis(string axisName) { return s_Axes.TryGetValue(axisName, out float v) ? v : 0f; }
		/// <summary>
		/// GetAxisRaw returns exactly the value GetAxis does, because the stub applies no
		/// smoothing; in Unity, GetAxis smooths keyboard and joystick axes and only GetAxisRaw
		/// returns the unfiltered value.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static bool anyKey { get { return s_Keys.Count > 0; } }
		public static bool anyKeyDown { get { return s_Keys.Any(k => !s_Previous.Contains(k)); } }
		public static Vector3 mousePosition { get; set; }
		public static Vector2 mouseScrollDelta { get; set; }
		/// <summary>
		/// mousePresent is always true and touchSupported always false in this stub, whatever the
		/// device, unlike Unity, which reports the actual hardware.
		/// </summary>
		public static bool mousePresent { get { return true; } }
		public static bool touchSupported { get { return false; } }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool simulateMouseWithTouches { get; set; } = true;
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static DeviceOrientation deviceOrientation { get; set; }
		public static string inputString { get; set; } = "";
		public static string[] joystickNames { get; set; } = new string[0];
		public static string[] GetJoystickNames() { return joystickNames; }

		internal static void EndFrame()
		{
			s_Previous.Clear();
			s_Previous.UnionWith(s_Keys);
			s_PreviousButtons.Clear();
			foreach (var b in s_Buttons) s_PreviousButtons[b.Key] = b.Value;
			inputString = "";
		}
	}
}

namespace UnityEngine.StandIn
{
	/// <summary>What the host or a test sets for Input to report.</summary>
	public static class InputState
	{
		public static void SetKey(KeyCode key, bool down) { if (down) Input.s_Keys.Add(key); else Input.s_Keys.Remove(key); }
		public static void SetButton(string name, bool down) { Input.s_Buttons[name] = down; }
		public static void SetAxis(string name, float value) { Input.s_Axes[name] = value; }
		public static void SetTouches(params Touch[] touches) { Input.s_Touches.Clear(); Input.s_Touches.AddRange(touches); }
		public static void Clear() { Input.s_Keys.Clear(); Input.s_Buttons.Clear(); Input.s_Axes.Clear(); Input.s_Touches.Clear(); PointsAtObject = false; }

		/// <summary>Puts the pointer on the object (null: off the UI), as the host's press does: the event system's raycast then
		/// hits that object alone, since the stand-in lays nothing out; until Clear, which goes back to the graphics under
		/// Input.mousePosition.</summary>
		public static void PointAt(GameObject target) { Pointed = target; PointsAtObject = true; }
		public static GameObject Pointed { get; private set; }
		public static bool PointsAtObject { get; private set; }

		/// <summary>Holds the key down for one frame, then lets it go for one.</summary>
		public static void Press(KeyCode key)
		{
			SetKey(key, true);
			Loop.Step();
			SetKey(key, false);
			Loop.Step();
		}
	}
}
