using UnityEngine;

public class IkuseiMain : MonoBehaviour
{
    public IkuseiMainState state_;
    // Start is called before the first frame update
    private void Start()
    {
        // Start runs after all Awake calls, so the IkuseiMainSystem Instance and its state manager
        // exist here.
        state_.Initial(this, BaseStateSystem<IkuseiMainSystem, IkuseiMainState.IkuseiMainStates>.Instance.stateManager_, state_);
        state_.ChangeState(IkuseiMainState.IkuseiMainStates.IkuseiMainInitialize.ToString());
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
