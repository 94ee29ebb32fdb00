using UnityEngine;

/// <summary>
/// The host side of a state machine: ChangeState leaves the current state and enters the named one
/// at once, so a state may change again from its PreUpdate. States run their coroutines here.
/// </summary>
public class StateSetter : MonoBehaviour
{
    public bool AutoStart;

    [HideInInspector]
    public StateMachine MyStateMachine;

    /// <summary>
    /// The name of the state most recently entered.
    /// </summary>
    public string LastState { get; private set; }

    public void ChangeState(string state)
    {
        LastState = state;
        MyStateMachine.ChangeState(state);
    }
}
