/*
 * Drives Unity UI event handling from the global Hid input. Navigation comes from the direction
 * source chosen in Arrow_, submit and cancel from the Hid Enter and Cancel flags per Submit_ and
 * Cancel_, and mouse pointer events only when IfUseMouse_ is set. The EventSystem calls
 * UpdateModule each frame to shift the stored mouse positions, ShouldActivateModule to decide
 * whether to take over, and Process on the active module. Process sends an update-selected event,
 * then a move if that was unused, then submit and cancel if neither was used, and then mouse
 * events. Move repeat timing persists across frames in m_PrevActionTime, m_LastMoveVector and
 * m_ConsecutiveMoveCount.
 */
using UnityEngine.Serialization;

namespace UnityEngine.EventSystems
{
    [AddComponentMenu("Event/Custom Standalone Input Module")]
    public class CustomStandaloneInputModule : PointerInputModule
    {
        /// <summary>
        /// Optional. When set, its OnSubmit receives the selected object before the submit event
        /// runs.
        /// </summary>
        public AppUiManager UiManager;

        /// <summary>
        /// Mouseでも反応させるならチェックする
        /// </summary>
        [SerializeField, Tooltip("Mouseでも反応させるならチェックする")]
        private bool IfUseMouse_ = false;

        /// <summary>
        /// IfUseMouseを設定する
        /// </summary>
        public void SetIfUseMouse(bool flag) { IfUseMouse_ = flag; }

        /// <summary>
        /// Move repeat state: the time and vector of the last move sent, and how many moves have
        /// been sent in a row in a similar direction.
        /// </summary>
        private float m_PrevActionTime;
        private Vector2 m_LastMoveVector;
        private int m_ConsecutiveMoveCount = 0;

        /// <summary>
        /// Cursor positions of the previous and current frame, shifted in UpdateModule. Their
        /// difference is the movement that ShouldActivateModule checks.
        /// </summary>
        private Vector2 m_LastMousePosition;
        private Vector2 m_MousePosition;

        // 矢印選択
        [SerializeField]
        private OptionArrowEnum Arrow_ = OptionArrowEnum.LeftStickAndPad;

        // Submitに割り当てるボタン
        [SerializeField]
        private OptionButtonEnum Submit_ = OptionButtonEnum.Enter;

        // Cancelに割り当てるボタン
        [SerializeField]
        private OptionButtonEnum Cancel_ = OptionButtonEnum.Cancel;

        /// <summary>
        /// Moves per second once a held direction is past its first repeat; 10 gives one move every
        /// 0.1 s.
        /// </summary>
        [SerializeField]
        private float m_InputActionsPerSecond = 10;

        /// <summary>
        /// Seconds between the first and second move while one direction is held.
        /// </summary>
        [SerializeField]
        private float m_RepeatDelay = 0.5f;

        /// <summary>
        /// FormerlySerializedAs loads values saved under the old field name into this field.
        /// </summary>
        [SerializeField,FormerlySerializedAs("m_AllowActivationOnMobileDevice")]
        private bool m_ForceModuleActive;

        // 矢印選択列挙
        public enum OptionArrowEnum
        {
            None,               // 使用しない
            LeftStickAndPad,    // 左スティックとパッドを使用する
            LeftStick,          // 左スティックを使用する
            Pad,                // パッドを使用する
            RightStick,         // 右スティックを使用する
        }

        // ボタン割り当て列挙
        public enum OptionButtonEnum
        {
            None,   // 使用しない
            Enter,  // 決定ボタンに割り当てる
            Cancel, // キャンセルボタンに割り当てる
        }

        /// <summary>
        /// Only referenced by the obsolete inputMode property, which always reports Mouse.
        /// </summary>
        [System.Obsolete("Mode is no longer needed on input module as it handles both mouse and keyboard simultaneously.", false)]
        public enum InputMode
        {
            Mouse,
            Buttons
        }

        [System.Obsolete("Mode is no longer needed on input module as it handles both mouse and keyboard simultaneously.", false)]
        public InputMode inputMode
        {
            get { return InputMode.Mouse; }
        }

        /// <summary>
        /// Alias of forceModuleActive; both read and write m_ForceModuleActive.
        /// </summary>
        [System.Obsolete("allowActivationOnMobileDevice has been deprecated. Use forceModuleActive instead (UnityUpgradable) -> forceModuleActive")]
        public bool allowActivationOnMobileDevice
        {
            get { return m_ForceModuleActive; }
            set { m_ForceModuleActive = value; }
        }

        /// <summary>
        /// When true, the module reports itself supported without a mouse and activates whenever
        /// the base check passes.
        /// </summary>
        public bool forceModuleActive
        {
            get { return m_ForceModuleActive; }
            set { m_ForceModuleActive = value; }
        }

        public float inputActionsPerSecond
        {
            get { return m_InputActionsPerSecond; }
            set { m_InputActionsPerSecond = value; }
        }

        public float repeatDelay
        {
            get { return m_RepeatDelay; }
            set { m_RepeatDelay = value; }
        }

        protected CustomStandaloneInputModule()
        { }

        /// <summary>
        /// Shifting here each frame leaves m_LastMousePosition holding the previous frame's cursor
        /// position for the movement test.
        /// </summary>
        public override void UpdateModule()
        {
            m_LastMousePosition = m_MousePosition;
            m_MousePosition = Input.mousePosition;
        }

        public override bool IsModuleSupported()
        {
            // Check for mouse presence instead of whether touch is supported,
            // as you can connect mouse to a tablet and in that case we'd want
            // to use StandaloneInputModule for non-touch input events.
            return m_ForceModuleActive || Input.mousePresent;
        }

        /// <summary>
        /// Activation needs the base check to pass, then any one of these: forceModuleActive; a
        /// held direction on the Arrow_ source (none for None); the Enter flag when Submit_ is
        /// Enter; the Cancel flag when Cancel_ is Cancel; or, with the mouse enabled, cursor
        /// movement since the last frame or a left-button press.
        /// </summary>
        public override bool ShouldActivateModule()
        {
            if (!base.ShouldActivateModule())
                return false;

            var shouldActivate = m_ForceModuleActive;
            switch (Arrow_)
            {
                case OptionArrowEnum.LeftStickAndPad:
                    shouldActivate |= global::Hid.RawArrow.Up;
                    shouldActivate |= global::Hid.RawArrow.Down;
                    shouldActivate |= global::Hid.RawArrow.Left;
                    shouldActivate |= global::Hid.RawArrow.Right;
                    break;
                case OptionArrowEnum.LeftStick:
                    shouldActivate |= global::Hid.LeftStick.Up;
                    shouldActivate |= global::Hid.LeftStick.Down;
                    shouldActivate |= global::Hid.LeftStick.Left;
                    shouldActivate |= global::Hid.LeftStick.Right;
                    break;
                case OptionArrowEnum.Pad:
                    shouldActivate |= global::Hid.Pad.Up;
                    shouldActivate |= global::Hid.Pad.Down;
                    shouldActivate |= global::Hid.Pad.Left;
                    shouldActivate |= global::Hid.Pad.Right;
                    break;
                case OptionArrowEnum.RightStick:
                    shouldActivate |= global::Hid.RightStick.Up;
                    shouldActivate |= global::Hid.RightStick.Down;
                    shouldActivate |= global::Hid.RightStick.Left;
                    shouldActivate |= global::Hid.RightStick.Right;
                    break;
            }

            if (Submit_ == OptionButtonEnum.Enter)
            {
                shouldActivate |= global::Hid.Enter;
            }

            // Only these two pairings are checked for activation. A Submit_ of Cancel or a Cancel_
            // of Enter is read by IsButtonDown once the module is active, but does not activate
            // it.
            if (Cancel_ == OptionButtonEnum.Cancel)
            {
                shouldActivate |= global::Hid.Cancel;
            }

            if (IfUseMouse_)
            {
                shouldActivate |= (m_MousePosition - m_LastMousePosition).sqrMagnitude > 0.0f;
                shouldActivate |= Input.GetMouseButtonDown(0);
            }

            return shouldActivate;
        }

        /// <summary>
        /// Both positions are set to the current cursor, so the first frame after activation sees
        /// no movement. The current or first selection is applied only when the mouse is enabled.
        /// </summary>
        public override void ActivateModule()
        {
            base.ActivateModule();
            m_MousePosition = Input.mousePosition;
            m_LastMousePosition = Input.mousePosition;

            var toSelect = eventSystem.currentSelectedGameObject;
            if (toSelect == null)
                toSelect = eventSystem.firstSelectedGameObject;

            if (IfUseMouse_)
            {
                eventSystem.SetSelectedGameObject(toSelect, GetBaseEventData());
            }
        }

        /// <summary>
        /// ClearSelection drops pointer state and clears the selection, so a later activation
        /// starts fresh.
        /// </summary>
        public override void DeactivateModule()
        {
            base.DeactivateModule();
            ClearSelection();
        }

        /// <summary>
        /// A used update event blocks move and submit, and a used move blocks submit and cancel.
        /// With sendNavigationEvents off, only the update event and mouse run. Mouse processing
        /// runs every frame either way.
        /// </summary>
        public override void Process()
        {
            bool usedEvent = SendUpdateEventToSelectedObject();

            if (eventSystem.sendNavigationEvents)
            {
                if (!usedEvent)
                    usedEvent |= SendMoveEventToSelectedObject();

                if (!usedEvent)
                    SendSubmitEventToSelectedObject();
            }

            ProcessMouseEvent();
        }

        /// <summary>
        /// Maps an assignment to the Hid flag it reads; None reads as not pressed.
        /// </summary>
        bool IsButtonDown(OptionButtonEnum option)
        {
            switch (option)
            {
                case OptionButtonEnum.Enter:
                    return global::Hid.Enter;
                case OptionButtonEnum.Cancel:
                    return global::Hid.Cancel;
                default:
                    return false;

            }  
        }

        /// <summary>
        /// Calculate and send a submit event to the current selected object.
        /// </summary>
        /// <returns>If the submit event was used by the selected object.</returns>
        protected bool SendSubmitEventToSelectedObject()
        {
            // With nothing selected, neither UiManager nor the submit and cancel handlers are
            // called.
            if (eventSystem.currentSelectedGameObject == null)
                return false;

            var data = GetBaseEventData();

            if (IsButtonDown(Submit_))
            {
                if(UiManager != null)
                {
                    UiManager.OnSubmit(eventSystem.currentSelectedGameObject);
                }   
                ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, data, ExecuteEvents.submitHandler);
            }

            // Cancel is checked independently of submit, so both can fire in one frame. The
            // returned used flag covers either, as they share data.
            if (IsButtonDown(Cancel_))
            {
                ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, data, ExecuteEvents.cancelHandler);
            }

            return data.used;
        }

        /// <summary>
        /// Returns zero for None, which SendMoveEventToSelectedObject treats as no input.
        /// </summary>
        private Vector2 GetRawMoveVector()
        {
            Vector2 move = Vector2.zero;

            switch (Arrow_)
            {
                case OptionArrowEnum.LeftStickAndPad:
                    move.x = global::Hid.RawArrow.X;
                    move.y = global::Hid.RawArrow.Y;
                    break;
                case OptionArrowEnum.LeftStick:
                    move.x = global::Hid.LeftStick.X;
                    move.y = global::Hid.LeftStick.Y;
                    break;
                case OptionArrowEnum.Pad:
                    move.x = global::Hid.Pad.X;
                    move.y = global::Hid.Pad.Y;
                    break;
                case OptionArrowEnum.RightStick:
                    move.x = global::Hid.RightStick.X;
                    move.y = global::Hid.RightStick.Y;
                    break;
            }

            return move;
        }

        /// <summary>
        /// Selects the PushedAxis flag that lets a move skip the repeat timing; None never does.
        /// </summary>
        private bool IfGetAxisDown()
        {
            switch (Arrow_)
            {
                case OptionArrowEnum.LeftStickAndPad:
                    return global::Hid.RawArrow.PushedAxis;
                case OptionArrowEnum.LeftStick:
                    return global::Hid.LeftStick.PushedAxis;
                case OptionArrowEnum.Pad:
                    return global::Hid.Pad.PushedAxis;
                case OptionArrowEnum.RightStick:
                    return global::Hid.RightStick.PushedAxis;
            }

            return false;
        }


        // 移動イベントレシーバーにデータを送る
        protected bool SendMoveEventToSelectedObject()
        {
            float time = Time.unscaledTime;

            Vector2 movement = GetRawMoveVector();
            // Releasing the direction resets the run count. The next press in the same direction
            // then waits only the 1/rate gap, not repeatDelay.
            if (Mathf.Approximately(movement.x, 0f) && Mathf.Approximately(movement.y, 0f))
            {
                m_ConsecutiveMoveCount = 0;
                return false;
            }

            // If axis is used in the controller, assume not using DPAD and trigger a down event irrespective ofEventSystem.repeatDelay
            bool allow = IfGetAxisDown();
            // A positive dot product means the new vector lies within 90 degrees of the last one
            // sent.
            bool similarDir = (Vector2.Dot(movement, m_LastMoveVector) > 0);

            // If the direction is same, the last direction is valid and we're within the delay range, NOT AxisDown, ignore the event
            if (!allow)
            {
                // For example, with the defaults, holding right sends a move once 0.1 s has passed
                // since the previous one, and the count becomes 1. The next move waits until 0.5 s
                // after that. From then on the count is 2 or more and moves follow every 0.1 s. A
                // rate of 0 makes the gap infinite, so only moves allowed by IfGetAxisDown pass.
                if (similarDir && m_ConsecutiveMoveCount == 1)
                {
                    allow = time > m_PrevActionTime + m_RepeatDelay;
                }
                else
                {
                    allow = time > m_PrevActionTime + 1f / m_InputActionsPerSecond;
                }
            }

            if (!allow)
                return false;

            // The 0.6 dead zone decides the move direction: vectors shorter than 0.6 give
            // MoveDirection.None.
            var axisEventData = GetAxisEventData(movement.x, movement.y, 0.6f);
            ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, axisEventData, ExecuteEvents.moveHandler);

            // A change of direction restarts the count at 1, so the next repeat in the new
            // direction waits repeatDelay.
            if (!similarDir)
                m_ConsecutiveMoveCount = 0;
            m_ConsecutiveMoveCount++;
            m_PrevActionTime = time;
            m_LastMoveVector = movement;

            return axisEventData.used;
        }

        protected void ProcessMouseEvent()
        {
            ProcessMouseEvent(0);
        }
        /// <summary>
        /// Returns at once unless the mouse is enabled. The left button gets press, hover and drag
        /// handling, while right and middle get press and drag only. Scroll goes to the nearest
        /// IScrollHandler at or above the object under the left pointer.
        /// </summary>
        protected void ProcessMouseEvent(int id)
        {
            if (!IfUseMouse_)
            {
                return;
            }

            PointerInputModule.MouseState mouseData = GetMousePointerEventData(id);
            PointerInputModule.MouseButtonEventData leftButtonData = mouseData.GetButtonState(PointerEventData.InputButton.Left).eventData;

            ProcessMousePress(leftButtonData);
            ProcessMove(leftButtonData.buttonData);
            ProcessDrag(leftButtonData.buttonData);

            // Now process right / middle clicks
            ProcessMousePress(mouseData.GetButtonState(PointerEventData.InputButton.Right).eventData);
            ProcessDrag(mouseData.GetButtonState(PointerEventData.InputButton.Right).eventData.buttonData);
            ProcessMousePress(mouseData.GetButtonState(PointerEventData.InputButton.Middle).eventData);
            ProcessDrag(mouseData.GetButtonState(PointerEventData.InputButton.Middle).eventData.buttonData);

            if (!Mathf.Approximately(leftButtonData.buttonData.scrollDelta.sqrMagnitude, 0.0f))
            {
                var scrollHandler = ExecuteEvents.GetEventHandler<IScrollHandler>(leftButtonData.buttonData.pointerCurrentRaycast.gameObject);
                ExecuteEvents.ExecuteHierarchy(scrollHandler, leftButtonData.buttonData, ExecuteEvents.scrollHandler);
            }
        }

        /// <summary>
        /// Calculate and send a update event to the current selected object.
        /// </summary>
        /// <returns>If the update event was used by the selected object.</returns>
        protected bool SendUpdateEventToSelectedObject()
        {
            // Returns false with nothing selected, which lets Process go on to move and submit.
            if (eventSystem.currentSelectedGameObject == null)
                return false;

            var data = GetBaseEventData();
            ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, data, ExecuteEvents.updateSelectedHandler);
            return data.used;
        }

        /// <summary>
        /// Process the current mouse press.
        /// </summary>
        protected void ProcessMousePress(PointerInputModule.MouseButtonEventData data)
        {
            if (!IfUseMouse_)
            {
                return;
            }

            var pointerEvent = data.buttonData;
            var currentOverGo = pointerEvent.pointerCurrentRaycast.gameObject;

            // PointerDown notification
            if (data.PressedThisFrame())
            {
                // A new press resets click and drag state and records where, and on what, it
                // started.
                pointerEvent.eligibleForClick = true;
                pointerEvent.delta = Vector2.zero;
                pointerEvent.dragging = false;
                pointerEvent.useDragThreshold = true;
                pointerEvent.pressPosition = pointerEvent.position;
                pointerEvent.pointerPressRaycast = pointerEvent.pointerCurrentRaycast;

                // The selection is cleared when the press lands on a different object than the
                // selected one.
                DeselectIfSelectionChanged(currentOverGo, pointerEvent);

                var newPressed = ExecuteEvents.ExecuteHierarchy(currentOverGo, pointerEvent, ExecuteEvents.pointerDownHandler);

                // If nothing up the hierarchy handles pointer-down, the click handler becomes the
                // pressed object, so a click can still complete.
                if (newPressed == null)
                {
                    newPressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(currentOverGo);
                }

                float time = Time.unscaledTime;

                // For example, a second press on the same target 0.2 s after the first raises
                // clickCount to 2. After 0.3 s or more, or on a different target, the count
                // restarts at 1.
                if (newPressed == pointerEvent.lastPress)
                {
                    var diffTime = time - pointerEvent.clickTime;
                    if (diffTime < 0.3f)
                        ++pointerEvent.clickCount;
                    else
                        pointerEvent.clickCount = 1;

                    pointerEvent.clickTime = time;
                }
                else
                {
                    pointerEvent.clickCount = 1;
                }

                pointerEvent.pointerPress = newPressed;
                pointerEvent.rawPointerPress = currentOverGo;

                pointerEvent.clickTime = time;

                // Save the drag handler as well
                pointerEvent.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(currentOverGo);

                // initializePotentialDrag runs on press; whether dragging actually starts is
                // decided later in ProcessDrag.
                if (pointerEvent.pointerDrag != null)
                    ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.initializePotentialDrag);
            }

            // PointerUp notification
            if (data.ReleasedThisFrame())
            {
                // pointerUp goes to the pressed object even if the cursor has moved off it.
                ExecuteEvents.Execute(pointerEvent.pointerPress, pointerEvent, ExecuteEvents.pointerUpHandler);

                // see if we mouse up on the same element that we clicked on...
                var pointerUpHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(currentOverGo);

                // PointerClick and Drop events
                if (pointerEvent.pointerPress == pointerUpHandler && pointerEvent.eligibleForClick)
                {
                    // A click needs the release to land over the same click handler that was
                    // pressed while the press is still eligible. Otherwise, if a drag was in
                    // progress, a drop is sent up the hierarchy from the object under the cursor.
                    ExecuteEvents.Execute(pointerEvent.pointerPress, pointerEvent, ExecuteEvents.pointerClickHandler);
                }
                else if (pointerEvent.pointerDrag != null && pointerEvent.dragging)
                {
                    ExecuteEvents.ExecuteHierarchy(currentOverGo, pointerEvent, ExecuteEvents.dropHandler);
                }

                // Press state is cleared before endDrag, so endDrag handlers see pointerPress as
                // null.
                pointerEvent.eligibleForClick = false;
                pointerEvent.pointerPress = null;
                pointerEvent.rawPointerPress = null;

                if (pointerEvent.pointerDrag != null && pointerEvent.dragging)
                    ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.endDragHandler);

                pointerEvent.dragging = false;
                pointerEvent.pointerDrag = null;

                // If the cursor ended over a different object than the hovered one, the old hover
                // is exited and the new one entered.
                if (currentOverGo != pointerEvent.pointerEnter)
                {
                    HandlePointerExitAndEnter(pointerEvent, null);
                    HandlePointerExitAndEnter(pointerEvent, currentOverGo);
                }
            }
        }

        /// <summary>
        /// Returns the pointer data stored under key -1, or null when no entry exists under that
        /// key.
        /// </summary>
        public PointerEventData GetPointData()
        {
            if (m_PointerData.ContainsKey(-1))
            {
                return m_PointerData[-1];
            }
            return null;
        }
    }
}
