// Stand-in for UnityEngine.EventSystems.BaseInput, BaseInputModule and PointerInputModule: mouse state read from the stand-in's
// Input, pointer data per button, enter/exit, drag and selection handling as Unity's modules do.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class BaseInput : UIBehaviour
	{
		public virtual Vector2 mousePosition { get { return Input.mousePosition; } }
		public virtual Vector2 mouseScrollDelta { get { return Input.mouseScrollDelta; } }
		public virtual bool GetMouseButtonDown(int button) { return Input.GetMouseButtonDown(button); }
		public virtual bool GetMouseButtonUp(int button) { return Input.GetMouseButtonUp(button); }
		public virtual bool GetMouseButton(int button) { return Input.GetMouseButton(button); }
	}

	[RequireComponent(typeof(EventSystem))]
	public abstract class BaseInputModule : UIBehaviour
	{
		protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();
		AxisEventData m_AxisEventData;
		EventSystem m_EventSystem;
		BaseEventData m_BaseEventData;
		BaseInput m_DefaultInput;

		public BaseInput input
		{
			get
			{
				// There is no input override here, and GetComponent also accepts a component
				// derived from BaseInput, whereas Unity's BaseInputModule reuses only a component
				// whose type is exactly BaseInput before it adds one.
				if (m_DefaultInput == null) m_DefaultInput = GetComponent<BaseInput>() ?? gameObject.AddComponent<BaseInput>();
				return m_DefaultInput;
			}
		}
		protected EventSystem eventSystem { get { return m_EventSystem; } }

		protected override void OnEnable()
		{
			base.OnEnable();
			m_EventSystem = GetComponent<EventSystem>();
			m_EventSystem.UpdateModules();
		}

		protected override void OnDisable()
		{
			if (m_EventSystem != null) m_EventSystem.UpdateModules();
			base.OnDisable();
		}

		public abstract void Process();

		protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
		{
			foreach (RaycastResult r in candidates) if (r.gameObject != null) return r;
			return new RaycastResult();
		}

		protected static MoveDirection DetermineMoveDirection(float x, float y, float deadZone)
		{
			if (new Vector2(x, y).sqrMagnitude < deadZone * deadZone) return MoveDirection.None;
			if (Mathf.Abs(x) > Mathf.Abs(y)) return x > 0 ? MoveDirection.Right : MoveDirection.Left;
			return y > 0 ? MoveDirection.Up : MoveDirection.Down;
		}

		protected static GameObject FindCommonRoot(GameObject g1, GameObject g2)
		{
			if (g1 == null || g2 == null) return null;
			for (Transform t1 = g1.transform; t1 != null; t1 = t1.parent)
				for (Transform t2 = g2.transform; t2 != null; t2 = t2.parent)
					if (t1 == t2) return t1.gameObject;
			return null;
		}

		// walks from the old enter target up to the common root sending exits, then from the new one sending enters
		protected void HandlePointerExitAndEnter(PointerEventData currentPointerData, GameObject newEnterTarget)
		{
			if (newEnterTarget == null || currentPointerData.pointerEnter == null)
			{
				foreach (GameObject h in currentPointerData.hovered.ToArray()) ExecuteEvents.Execute(h, currentPointerData, ExecuteEvents.pointerExitHandler);
				currentPointerData.hovered.Clear();
				if (newEnterTarget == null)
				{
					currentPointerData.pointerEnter = null;
					return;
				}
			}
			if (currentPointerData.pointerEnter == newEnterTarget && newEnterTarget) return;

			GameObject commonRoot = FindCommonRoot(currentPointerData.pointerEnter, newEnterTarget);
			if (currentPointerData.pointerEnter != null)
			{
				for (Transform t = currentPointerData.pointerEnter.transform; t != null; t = t.parent)
				{
					if (commonRoot != null && commonRoot.transform == t) break;
					ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerExitHandler);
					currentPointerData.hovered.Remove(t.gameObject);
				}
			}
			currentPointerData.pointerEnter = newEnterTarget;
			if (newEnterTarget != null)
			{
				for (Transform t = newEnterTarget.transform; t != null && t.gameObject != commonRoot; t = t.parent)
				{
					ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerEnterHandler);
					currentPointerData.hovered.Add(t.gameObject);
				}
			}
		}

		protected virtual AxisEventData GetAxisEventData(float x, float y, float moveDeadZone)
		{
			if (m_AxisEventData == null) m_AxisEventData = new AxisEventData(eventSystem);
			m_AxisEventData.Reset();
			m_AxisEventData.moveVector = new Vector2(x, y);
			m_AxisEventData.moveDir = DetermineMoveDirection(x, y, moveDeadZone);
			return m_AxisEventData;
		}

		protected virtual BaseEventData GetBaseEventData()
		{
			if (m_BaseEventData == null) m_BaseEventData = new BaseEventData(eventSystem);
			m_BaseEventData.Reset();
			return m_BaseEventData;
		}

		public virtual bool ShouldActivateModule() { return enabled && gameObject.activeInHierarchy; }
		public virtual void DeactivateModule() { }
		public virtual void ActivateModule() { }
		public virtual void UpdateModule() { }
		public virtual bool IsModuleSupported() { return true; }
	}

	public abstract class PointerInputModule : BaseInputModule
	{
		public const int kMouseLeftId = -1;
		public const int kMouseRightId = -2;
		public const int kMouseMiddleId = -3;

		protected Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();
		readonly MouseState m_MouseState = new MouseState();

		protected bool GetPointerData(int id, out PointerEventData data, bool create)
		{
			if (!m_PointerData.TryGetValue(id, out data) && create)
			{
				data = new PointerEventData(eventSystem) { pointerId = id };
				m_PointerData.Add(id, data);
				return true;
			}
			return false;
		}

		protected void CopyFromTo(PointerEventData from, PointerEventData to)
		{
			to.position = from.position;
			to.delta = from.delta;
			to.scrollDelta = from.scrollDelta;
			to.pointerCurrentRaycast = from.pointerCurrentRaycast;
			to.pointerEnter = from.pointerEnter;
		}

		protected PointerEventData.FramePressState StateForMouseButton(int buttonId)
		{
			bool pressed = input.GetMouseButtonDown(buttonId), released = input.GetMouseButtonUp(buttonId);
			if (pressed && released) return PointerEventData.FramePressState.PressedAndReleased;
			if (pressed) return PointerEventData.FramePressState.Pressed;
			if (released) return PointerEventData.FramePressState.Released;
			return PointerEventData.FramePressState.NotChanged;
		}

		protected virtual MouseState GetMousePointerEventData(int id)
		{
			bool created = GetPointerData(kMouseLeftId, out PointerEventData leftData, true);
			leftData.Reset();
			if (created) leftData.position = input.mousePosition;

			// The cursor lock state is ignored here; Unity sets the position to (-1, -1) and the
			// delta to zero while the cursor is locked.
			Vector2 pos = input.mousePosition;
			leftData.delta = pos - leftData.position;
			leftData.position = pos;
			leftData.scrollDelta = input.mouseScrollDelta;
			leftData.button = PointerEventData.InputButton.Left;
			eventSystem.RaycastAll(leftData, m_RaycastResultCache);
			RaycastResult raycast = FindFirstRaycast(m_RaycastResultCache);
			leftData.pointerCurrentRaycast = raycast;
			m_RaycastResultCache.Clear();

			GetPointerData(kMouseRightId, out PointerEventData rightData, true);
			rightData.Reset();
			CopyFromTo(leftData, rightData);
			rightData.button = PointerEventData.InputButton.Right;

			GetPointerData(kMouseMiddleId, out PointerEventData middleData, true);
			middleData.Reset();
			CopyFromTo(leftData, middleData);
			middleData.button = PointerEventData.InputButton.Middle;

			m_MouseState.SetButtonState(PointerEventData.InputButton.Left, StateForMouseButton(0), leftData);
			m_MouseState.SetButtonState(PointerEventData.InputButton.Right, StateForMouseButton(1), rightData);
			m_MouseState.SetButtonState(PointerEventData.InputButton.Middle, StateForMouseButton(2), middleData);
			return m_MouseState;
		}

		static bool ShouldStartDrag(Vector2 pressPos, Vector2 currentPos, float threshold, bool useDragThreshold)
		{
			return !useDragThreshold || (pressPos - currentPos).sqrMagnitude >= threshold * threshold;
		}

		protected virtual void ProcessMove(PointerEventData pointerEvent)
		{
			// The raycast hit is used even while the cursor is locked, whereas Unity passes null
			// as the enter target in that case and so sends exits.
			HandlePointerExitAndEnter(pointerEvent, pointerEvent.pointerCurrentRaycast.gameObject);
		}

		protected virtual void ProcessDrag(PointerEventData pointerEvent)
		{
			// There is no cursor lock check here, whereas Unity skips dragging while the cursor is
			// locked.
			if (!pointerEvent.IsPointerMoving() || pointerEvent.pointerDrag == null) return;
			if (!pointerEvent.dragging && ShouldStartDrag(pointerEvent.pressPosition, pointerEvent.position, eventSystem.pixelDragThreshold, pointerEvent.useDragThreshold))
			{
				ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.beginDragHandler);
				pointerEvent.dragging = true;
			}
			if (pointerEvent.dragging)
			{
				if (pointerEvent.pointerPress != pointerEvent.pointerDrag)
				{
					ExecuteEvents.Execute(pointerEvent.pointerPress, pointerEvent, ExecuteEvents.pointerUpHandler);
					pointerEvent.eligibleForClick = false;
					pointerEvent.pointerPress = null;
					pointerEvent.rawPointerPress = null;
				}
				ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.dragHandler);
			}
		}

		protected void ClearSelection()
		{
			BaseEventData baseEventData = GetBaseEventData();
			foreach (PointerEventData pointer in m_PointerData.Values) HandlePointerExitAndEnter(pointer, null);
			m_PointerData.Clear();
			eventSystem.SetSelectedGameObject(null, baseEventData);
		}

		protected void DeselectIfSelectionChanged(GameObject currentOverGo, BaseEventData pointerEvent)
		{
			GameObject selectHandlerGO = ExecuteEvents.GetEventHandler<ISelectHandler>(currentOverGo);
			if (selectHandlerGO != eventSystem.currentSelectedGameObject) eventSystem.SetSelectedGameObject(null, pointerEvent);
		}

		protected class ButtonState
		{
			public PointerEventData.InputButton button { get; set; }
			public MouseButtonEventData eventData { get; set; }
		}

		protected class MouseState
		{
			readonly List<ButtonState> m_TrackedButtons = new List<ButtonState>();

			public ButtonState GetButtonState(PointerEventData.InputButton button)
			{
				ButtonState tracked = m_TrackedButtons.Find(b => b.button == button);
				if (tracked == null)
				{
					tracked = new ButtonState { button = button, eventData = new MouseButtonEventData() };
					m_TrackedButtons.Add(tracked);
				}
				return tracked;
			}

			public void SetButtonState(PointerEventData.InputButton button, PointerEventData.FramePressState stateForMouseButton, PointerEventData data)
			{
				ButtonState toModify = GetButtonState(button);
				toModify.eventData.buttonState = stateForMouseButton;
				toModify.eventData.buttonData = data;
			}
		}

		public class MouseButtonEventData
		{
			public PointerEventData.FramePressState buttonState;
			public PointerEventData buttonData;

			public bool PressedThisFrame() { return buttonState == PointerEventData.FramePressState.Pressed || buttonState == PointerEventData.FramePressState.PressedAndReleased; }
			public bool ReleasedThisFrame() { return buttonState == PointerEventData.FramePressState.Released || buttonState == PointerEventData.FramePressState.PressedAndReleased; }
		}
	}
}
