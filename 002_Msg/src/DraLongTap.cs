/*
 * Fires LongTapedEventHandle when a press stays on the same UI object for longer than
 * LongTouchTime seconds. UpdateLongTapEvent keeps at most one listener on it. Start publishes
 * Instance and finds the EventSystem. Each frame while the mouse is held, UpdateLastSelect checks
 * the raycast target against lastSelect and times the press; release resets all state. isFirst
 * blocks further checks after a tap fires or is interrupted, and isDetecting lets callers freeze
 * lastSelect while a modal is open.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class DraLongTap : MonoBehaviour
{
    public static DraLongTap Instance = null;
    public EventSystem eventSystem;
    public GameObject lastSelect = null;
    public bool isFirst = false;
    public bool isDetecting = false;
    /// <summary>
    /// Seconds, compared against Time.time differences.
    /// </summary>
    public float LongTouchTime = 2;
    /// <summary>
    /// -1 marks that timing for the current press has not started.
    /// </summary>
    public float SelectStartTime = -1;
    private DraButton.SwipeChecker swipeChecker_;
    public UnityEvent LongTapedEventHandle;

    public void LongTapedEventHandleTrigger()
    {
        this.LongTapedEventHandle?.Invoke();
    }

    public void Start()
    {
        Instance = this;
        eventSystem = FindObjectOfType<EventSystem>();
        swipeChecker_ = new DraButton.SwipeChecker(this);
        if (eventSystem == null)
        {
            // First retry after one second, then every ten; FindEventSystem cancels the repeat
            // once a system exists.
            this.InvokeRepeating("FindEventSystem", 1, 10);
        }
    }

    public void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            swipeChecker_.StartCheckSwiping(Input.mousePosition);
        }

        // Once isFirst is set, holding longer does nothing until button-up clears it.
        if (Input.GetMouseButton(0) && !this.isFirst)
            UpdateLastSelect();
        if (Input.GetMouseButtonUp(0))
        {
            isFirst = false;
            this.SelectStartTime = -1;
            SetLastSelect(null);
            swipeChecker_.EndCheckSwiping();
        }
    }

    public void UpdateLastSelect()
    {
        // The current input module is cast to CustomStandaloneInputModule, so any other module
        // type throws here.
        if (eventSystem == null || eventSystem.currentInputModule == null || ((CustomStandaloneInputModule)eventSystem.currentInputModule).GetPointData() == null)
            return;


        var pointer = ((CustomStandaloneInputModule)eventSystem.currentInputModule).GetPointData();

        if (this.lastSelect != null)
        {

            // Moving off the recorded object interrupts the long tap for the rest of this press.
            if (pointer.pointerCurrentRaycast.gameObject != this.lastSelect)
            {
                this.isFirst = true;
                Debug.Log("Long Touch Interupt");
                this.SelectStartTime = -1;
                SetLastSelect(null);
                swipeChecker_.EndCheckSwiping();
                return;
            }

            // Timing starts on the first frame the pressed object equals lastSelect. With
            // LongTouchTime 2 and that frame at t=5.0, the event fires on the first frame after
            // t=7.0.
            if (pointer.pointerPress == this.lastSelect)
            {
                if (this.SelectStartTime == -1)
                {
                    this.SelectStartTime = Time.time;
                }

                if (Time.time - this.SelectStartTime>this.LongTouchTime)
                {
                        this.isFirst = true;
                        // A drag during the hold suppresses the event, but isFirst is still set,
                        // so the press cannot retry.
                        if(!swipeChecker_.GetIsSwipe())
                        {
                            Debug.Log("LongTouch");
                            this.LongTapedEventHandleTrigger();
                        }                   
                }
            }
        }

        // lastSelect is recorded after the checks above, so timing begins one frame after the
        // target is first captured.
        if(isDetecting)
        {
            this.lastSelect = pointer.pointerCurrentRaycast.gameObject;
        }
    }

    public void SetLastSelect(GameObject target)
    {
        this.lastSelect = target;
    }

    public void FindEventSystem()
    {
        if (eventSystem == null)
            eventSystem = FindObjectOfType<EventSystem>();
        else this.CancelInvoke("FindEventSystem");
    }

    public void OpenDetectSelecteObject()
    {
        Debug.Log("Open Long Tap Detect");
        isDetecting = true;
        SetLastSelect(null);
    }

    public void CloseDetectSelecteObject()
    {
        isDetecting = false;
    }

    /// <summary>
    /// Clearing before adding keeps exactly one long-tap listener.
    /// </summary>
    public void UpdateLongTapEvent(UnityEngine.Events.UnityAction longTapEvent)
    {
        LongTapedEventHandle.RemoveAllListeners();
        LongTapedEventHandle.AddListener(longTapEvent);
    }

    public void ClearEvent()
    {
        LongTapedEventHandle.RemoveAllListeners();
    }
}
