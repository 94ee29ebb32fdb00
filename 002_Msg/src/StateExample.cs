using UnityEngine;

/// <summary>
/// StateExampleState的Host類
/// </summary>
public class StateExample : MonoBehaviour
{
    public StateExampleState state_;
    // Start is called before the first frame update
    private void Start()
    {
        state_.Initial(this, BaseStateSystem<StateExampleSystem,StateExampleState.StateExampleStates>.Instance.stateManager_,state_);
        // If AutoStart is set, Initial has already entered InitialStateID before this; StateA then
        // follows.
        state_.ChangeState(StateExampleState.StateExampleStates.StateExampleStateA.ToString());
    }

    // Update is called once per frame
    private void Update()
    {
        if (state_ != null)
        {
            state_.UpdateState();
        }
    }
}
