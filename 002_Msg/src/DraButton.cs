/*
 * A UI button that ignores click and submit when the mouse moved past
 * GameMainParameter.Instance.MoveClickDistance while held. Each pointer-down starts a SwipeChecker
 * coroutine on this button. The next click or submit then reads and resets the swipe flag through
 * GetIsSwipe.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;

[AddComponentMenu("UI/DraButton", 30)]
public class DraButton : UnityEngine.UI.Button
{
    private SwipeChecker swipeChecker_;

    /// <summary>
    /// The checker is built here, so pointer events that arrive before Start runs have no checker
    /// to use.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        swipeChecker_ = new SwipeChecker(this);
    }
    
    public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        swipeChecker_.StartCheckSwiping(Input.mousePosition);
    }

    /// <summary>
    /// IsClick reads and clears the swipe flag, so only the first event after a press sees a swipe.
    /// </summary>
    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        Debug.Log("Dra Button Pointer Click");
        if(IsClick)
        {
            base.OnPointerClick(eventData);
        }
    }

    /// <summary>
    /// With no drag since the last read, the flag is false and keyboard or gamepad submit passes
    /// through.
    /// </summary>
    public override void OnSubmit(UnityEngine.EventSystems.BaseEventData eventData) 
    {
        Debug.Log("Dra Button Pointer Submit");
        if(IsClick)
        {
            base.OnSubmit(eventData);
        }
    }

    public new DraButton GetComponent<Button>()
    {
        return this;
    }

    private bool IsClick
    {
        get
        {
            return !swipeChecker_.GetIsSwipe();
        }
    }
    
    /// <summary>
    /// Per-owner drag tracker, also used by DraLongTap; its coroutine runs on the owner
    /// MonoBehaviour.
    /// </summary>
    public class SwipeChecker
    {
        private MonoBehaviour owner_;
        private bool needChecking_;
        private bool IsSwipe;
        private Vector3 startPosition_;

        public SwipeChecker(MonoBehaviour owner)
        {
            owner_ = owner;
        }

        public void StartCheckSwiping(Vector3 oriPosition)
        {
            IsSwipe = false;
            needChecking_ = true;
            startPosition_ = oriPosition;
            owner_.StartCoroutine(CheckingProcess());
        }

        public void EndCheckSwiping()
        {
            needChecking_ = false;
        }

        /// <summary>
        /// Read-and-clear: returns the current flag, resets it and stops the checking loop, so a
        /// second call returns false.
        /// </summary>
        public bool GetIsSwipe()
        {
            bool old = IsSwipe;
            IsSwipe = false;
            EndCheckSwiping();
            return old;
        }

        /// <summary>
        /// Checks once per frame. Releasing the mouse ends the loop with the flag unchanged.
        /// Exceeding the distance sets it true and ends the loop. For example, with a threshold of
        /// 20, a press at (100,100) that reaches (100,125) is 25 away and counts as a swipe.
        /// </summary>
        IEnumerator CheckingProcess()
        {
            while(needChecking_)
            {
                if(!Input.GetKey(KeyCode.Mouse0))
                {
                    EndCheckSwiping();
                    yield break;
                }
                var temp = Vector3.Distance(Input.mousePosition, startPosition_) > GameMainParameter.Instance.MoveClickDistance;
                if (temp)
                {
                    EndCheckSwiping();
                    IsSwipe = true;
                    yield break;
                }
                IsSwipe = temp;
                yield return null;
            }
        }
    }
}
