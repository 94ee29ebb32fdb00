/*
 * Base for a setter tied to one host. Initial must run before UpdateState: it stores the host,
 * fetches a state machine from the manager, binds the given setter and, if AutoStart is set,
 * enters InitialStateID. States are named by the string form of enum U.
 */
using UnityEngine;

public class BaseState<T, U> : StateSetter
{

    /// <summary>
    /// StateMachine的初始狀態
    /// </summary>
    public U InitialStateID;

    /// <summary>
    /// Host物件 derived class內需要存取host_
    /// </summary>
    [HideInInspector]
    public T host_;

    /// <summary>
    /// 綁定Host與StateMachine
    /// AutoStart時切換至初始狀態
    /// </summary>
    /// <param name="target"></param>
    public void Initial(T target, StateManager manager, StateSetter setter)
    {
        host_ = target;
        MyStateMachine = manager.GetStateMachine("");
        if (MyStateMachine != null)
        {
            MyStateMachine.BindCharacter(setter);
        }
        if (AutoStart)
            ChangeState(InitialStateID.ToString());
    }
    /// <summary>
    /// 更新StateMachine的狀態
    /// </summary>
    public void UpdateState()
    {
        if (MyStateMachine == null)
        {
            // With no state machine found, updating does nothing.
            return;
        }
        MyStateMachine.UpdateState();
    }

    public void ChangeState(U target)
    {
        Debug.Log(target.ToString());
        // The enum value's name is the state ID, the same string that BaseStateSystem registered
        // for that value.
        base.ChangeState(target.ToString());
    }
}
