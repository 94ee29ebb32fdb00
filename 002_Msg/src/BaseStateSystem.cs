/*
 * On Awake, stores component T as the static Instance. It then has the sibling StateManager build
 * its machines from BuildStateMachineAction, which makes one machine with a state for every value
 * of enum U and stores it under "Main".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(StateManager))]
public class BaseStateSystem<T, U> : MonoBehaviour
{
    public static T Instance;

    [HideInInspector]
    public StateManager stateManager_;

    private void Awake()
    {
        // Hosts read Instance in their Start, which runs after this Awake.
        Instance = GetComponent<T>();
        stateManager_ = GetComponent<StateManager>();
        stateManager_.Initial(BuildStateMachineAction);
        stateManager_.BuildStateMachine();
    }

    Dictionary<string, StateMachine> BuildStateMachineAction()
    {
        Dictionary<string, StateMachine> result = new Dictionary<string, StateMachine>();
        StateMachine stateMachine = new StateMachine("");
        var types = Enum.GetValues(typeof(U));

        foreach (U state in types)
        {
            // Each enum name is both the state key and the name passed to CrateState.
            stateMachine.AddState(state.ToString(), stateManager_.CrateState(state.ToString()));
        }
        result.Add("Main", stateMachine);
        return result;
    }
}
