using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the state machines of a state system and hands them out by the machine's own name.
/// </summary>
public class StateManager : MonoBehaviour
{
    private Func<Dictionary<string, StateMachine>> builder_;
    private Dictionary<string, StateMachine> stateMachines_ = new Dictionary<string, StateMachine>();

    public void Initial(Func<Dictionary<string, StateMachine>> builder)
    {
        builder_ = builder;
    }

    public void BuildStateMachine()
    {
        stateMachines_ = builder_();
    }

    /// <summary>
    /// Looks the machine up by the name it was made with, not by the key it is stored under.
    /// </summary>
    public StateMachine GetStateMachine(string name)
    {
        return stateMachines_.Values.FirstOrDefault(machine => machine.Name == name);
    }

    /// <summary>
    /// Makes the State subclass named like the state; null when there is none.
    /// </summary>
    public State CrateState(string name)
    {
        var type = Type.GetType(name);
        if (type == null || !typeof(State).IsAssignableFrom(type))
        {
            return null;
        }
        return (State)Activator.CreateInstance(type);
    }
}
