using UnityEngine;

/***
 * State 於 StateMachine內的一個狀態
 * 
 * 不可於此Class內添加任何方法
 * 故此Class只是做一個介面傳遞
 * 實際功能請於Derived Class實作
 */

public class State
{
    /// <summary>
    /// StateID is neither assigned nor read here; derived states get their context only through the
    /// setter argument.
    /// </summary>
    protected string StateID;

    /// <summary>
    /// 狀態開始前
    /// </summary>
    /// <param name="setter"></param>
    public virtual void PreUpdate(StateSetter setter) { }
    /// <summary>
    /// 狀態執行中
    /// </summary>
    /// <param name="setter"></param>
    public virtual void Update(StateSetter setter) { }
    /// <summary>
    /// 狀態結束前
    /// </summary>
    /// <param name="setter"></param>
    public virtual void PostUpdate(StateSetter setter) { }
}
