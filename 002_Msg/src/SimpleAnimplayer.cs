using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Drives the object's Animator by state name, trigger or bool, and fires AnimationEndEvent when
/// a state it started has played to its end.
/// </summary>
[RequireComponent(typeof(Animator))]
public class SimpleAnimplayer : MonoBehaviour
{
    public Animator animator;

    public string[] EndAnimNames = new string[0];

    public UnityEvent AnimationEndEvent = new UnityEvent();

    private bool waitEnd_;

    void Awake()
    {
        if (animator == null)
        {
            animator = gameObject.GetComponentSafe<Animator>();
        }
    }

    public void PlayAnim(string stateName)
    {
        animator.Play(stateName, 0, 0f);
        waitEnd_ = true;
    }

    /// <summary>
    /// Plays one of EndAnimNames, picked at random.
    /// </summary>
    public void PlayRandomAnimOnEnd()
    {
        if (EndAnimNames.Length > 0)
        {
            PlayAnim(EndAnimNames[Random.Range(0, EndAnimNames.Length)]);
        }
    }

    public void SetAnimationTriggerName(string triggerName)
    {
        animator.SetTrigger(triggerName);
        // The idle state loops and has no end; the event waits for the state triggered after it.
        waitEnd_ = triggerName != "Idle";
    }

    public void SetBool_True(string boolName)
    {
        animator.SetBool(boolName, true);
    }

    void Update()
    {
        if (waitEnd_ && animator.IsEnd())
        {
            waitEnd_ = false;
            AnimationEndEvent.Invoke();
        }
    }
}
