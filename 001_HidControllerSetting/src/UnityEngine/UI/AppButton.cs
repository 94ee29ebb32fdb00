/*
 * A Button variant that sends both clicks and submits through one Press step. Press notifies the
 * UiManager of the active CustomStandaloneInputModule and then invokes onClick. State transitions
 * are also reported to that UiManager, so it follows which button looks pressed. During play with
 * touch enabled, Awake and Start switch the visual transition off. A submit shows the Pressed
 * state for the color fade duration, and a coroutine then restores the current state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Profiling;

namespace UnityEngine.UI
{
    /// <summary>
    /// 修改了原来的button，按下时不会监听touch的抬起事件(适用于App)
    /// 多了一些事件可以传出
    /// </summary>
    [AddComponentMenu("UI/AppButton", 30)]
    public class AppButton : Button ,IPointerClickHandler, ISubmitHandler
    {
        protected AppButton()
        {

        }

        protected override void Awake()
        {
            removeTransition();
        }


        // Disable the hover and click states
        private void removeTransition()
        {
            // In edit mode the configured transition is left unchanged.
            if (Application.isPlaying && AppUiManager.TouchEnabled)
            {
                transition = Transition.None;
            }
        }

        protected override void Start()
        {
            base.Start();
            removeTransition();
        }

        private void Press()
        {
            // An inactive or non-interactable button neither notifies the UiManager nor fires
            // onClick.
            if (!IsActive() || !IsInteractable())
                return;
            var eventSystem = EventSystem.current;
            if (eventSystem != null)
            {
                var uiInputModule = eventSystem.currentInputModule as CustomStandaloneInputModule;
                if (uiInputModule != null)
                {
                    // The UiManager hears about the submit before any onClick listener runs.
                    uiInputModule.UiManager.OnSubmit(this.gameObject);
                }
            }

            UISystemProfilerApi.AddMarker("Button.onClick", this);
            onClick.Invoke();

             
        }

        /// <summary>
        /// Call all registered IPointerClickHandlers.
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnPointerClick(PointerEventData eventData)
        {
            // Right and middle clicks are ignored, and only the left button presses.
            if (eventData.button != PointerEventData.InputButton.Left)
                return;

            Press();

          
        }

        /// <summary>
        /// Call all registered ISubmitHandlers.
        /// </summary>
        /// <param name="eventData"></param>
        public override void OnSubmit(BaseEventData eventData)
        {
            Press();

            // if we get set disabled during the press
            // don't run the coroutine.
            if (!IsActive() || !IsInteractable())
                return;

            // Shows Pressed immediately; the coroutine below undoes it later.
            DoStateTransition(SelectionState.Pressed, false);
            StartCoroutine(OnFinishSubmit());
        }

        private IEnumerator OnFinishSubmit()
        {
            // Waits in unscaled time, so a timeScale of 0 does not stall it. With a fadeDuration
            // of 0.1 at 60 fps, it waits about six frames.
            var fadeTime = colors.fadeDuration;
            var elapsedTime = 0f;

            while (elapsedTime < fadeTime)
            {
                elapsedTime += Time.unscaledDeltaTime;
                yield return null;
            }

            // Restores whatever state the button is in now, which may have changed during the
            // wait.
            DoStateTransition(currentSelectionState, false);
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            {
                var eventSystem = EventSystem.current;
                if (eventSystem != null)
                {
                    var uiInputModule = eventSystem.currentInputModule as CustomStandaloneInputModule;
                    if (uiInputModule != null)
                    {
                        // Pressed and Selected both count as pressed and Normal as unpressed.
                        // Other states, such as Highlighted or Disabled, send no notification.
                        if (state == SelectionState.Pressed || state == SelectionState.Selected)
                        {
                            uiInputModule.UiManager.OnPressed(this.gameObject);
                        }
                        else if (state == SelectionState.Normal)
                        {
                            uiInputModule.UiManager.OnUnpressed(this.gameObject);
                        }
                    }

                }
            }
            // The base transition still runs, so colors or sprites change unless transition was
            // set to None.
            base.DoStateTransition(state, instant);
        }
    }
}
