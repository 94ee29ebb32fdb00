using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Plays the named states of the object's Animator, each with an event for its end.
/// </summary>
[RequireComponent(typeof(Animator))]
public class UIPlayable : MonoBehaviour
{
    [Serializable]
    public class State
    {
        public string name;
        public UnityEvent onAnimationEnd = new UnityEvent();
    }

    public State[] states = new State[0];

    // At its entry, as Unity's animator is always in a state: one of no name, none of states.
    public State currentState { get; private set; } = new State();

    private Animator animator_;
    private UnityAction callback_;
    private bool playing_;

    public Animator animator
    {
        get
        {
            if (animator_ == null)
            {
                animator_ = gameObject.GetComponentSafe<Animator>();
            }
            return animator_;
        }
    }

    /// <summary>
    /// A name missing from states still plays, as a state of its own.
    /// </summary>
    public void Play(string stateName, UnityAction callback = null)
    {
        currentState = Array.Find(states, s => s.name == stateName) ?? new State { name = stateName };
        callback_ = callback;
        playing_ = true;
        animator.Play(stateName, 0, 0f);
    }

    // Shown again, the object's animator is back at its entry, as Unity's is.
    void OnEnable()
    {
        if (!playing_)
        {
            currentState = new State();
        }
    }

    void Update()
    {
        if (!playing_ || !animator.IsEnd())
        {
            return;
        }
        // Cleared first, since an end handler may play the next state.
        playing_ = false;
        var callback = callback_;
        callback_ = null;
        currentState.onAnimationEnd.Invoke();
        callback?.Invoke();
    }
}
