/// <summary>
/// Example state system that builds one state per StateExampleStates value on Awake.
/// </summary>
public class StateExampleSystem : BaseStateSystem<StateExampleSystem, StateExampleState.StateExampleStates>
{
}
