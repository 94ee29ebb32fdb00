/*
 * 狀態機設定狀態
 * 將此類更改為所需的State
 * 並加入State enum
 */
public class StateExampleState : BaseState<StateExample, StateExampleState.StateExampleStates>
{
    public enum StateExampleStates
    {
        /// <summary>
        /// Member names become state IDs and are passed to CrateState when the system builds the
        /// machine.
        /// </summary>
        StateExampleInitialize,
        StateExampleStateA,
        StateExampleStateB,
        StateExampleStateC,
        StateExampleEnd,
    }
}
