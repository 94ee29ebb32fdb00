/*
 * States for the example machine. The initialize state only logs, while A, B and C each log their
 * letter on entry and request the next state, chaining A to B to C to StateExampleEnd. Update and
 * PostUpdate only cast the setter.
 */
using UnityEngine;

/// <summary>
/// StateExample的初始化State
/// </summary>
public class StateExampleInitialize : State
{
    public override void PreUpdate(StateSetter setter)
    {
        // The cast throws InvalidCastException if the machine is bound to a setter of another
        // type.
        StateExampleState mySetter = (StateExampleState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
}

/// <summary>
/// StateA的State
/// </summary>
public class StateExampleStateA : State
{
    public override void PreUpdate(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
        Debug.Log("State A");
        // Calls the string overload with ToString(), which gives the same ID that the typed
        // BaseState.ChangeState(U) would produce.
        mySetter.ChangeState(StateExampleState.StateExampleStates.StateExampleStateB.ToString());
    }
    public override void Update(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
}

/// <summary>
/// StateB的State
/// </summary>
public class StateExampleStateB : State
{
    public override void PreUpdate(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
        Debug.Log("State B");
        // Next link of the chain: a host that starts at A logs "State A", "State B", "State C" in
        // order as each entry runs.
        mySetter.ChangeState(StateExampleState.StateExampleStates.StateExampleStateC.ToString());
    }
    public override void Update(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
}

/// <summary>
/// StateC的State
/// </summary>
public class StateExampleStateC : State
{
    public override void PreUpdate(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
        Debug.Log("State C");
        // Ends the chain with StateExampleEnd, the last StateExampleStates value.
        mySetter.ChangeState(StateExampleState.StateExampleStates.StateExampleEnd.ToString());
    }
    public override void Update(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState mySetter = (StateExampleState)setter;
    }
}
