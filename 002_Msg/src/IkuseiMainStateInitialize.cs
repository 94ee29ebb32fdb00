/*
 * Holds the State classes for the IkuseiMainState machine. Each casts the setter to
 * IkuseiMainState and logs on entry, and only IkuseiMainInitialize also logs in Update. None of
 * them requests a transition, so the state that was entered stays current until other code calls
 * ChangeState.
 */
using UnityEngine;

/// <summary>
/// メイン画面の初期化State
/// </summary>
public class IkuseiMainInitialize : State
{
    public override void PreUpdate(StateSetter setter)
    {
        // The cast throws InvalidCastException when the setter is not an IkuseiMainState; every
        // method in this file opens with the same cast.
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        // Runs on each UpdateState call while this state is current; the IkuseiMain host calls
        // UpdateState from its Update, so this logs once per frame.
        Debug.Log("State Start update");
    }
    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
}
/// <summary>
/// ゲーム終了Public State
/// </summary>
public class IkuseiMainOnGameEnd : State
{
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        // Logs the same "State Start" text as the other states, so the console does not show which
        // state was entered.
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
}

/// <summary>
/// ターンのアクションState
/// </summary>
public class IkuseiMainOnTurnAction : State
{
    /// <summary>
    /// Entry only logs; no game data is read or changed here.
    /// </summary>
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
}

/// <summary>
/// ターンの終了State
/// </summary>
public class IkuseiMainOnTurnEnd : State
{
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }
    /// <summary>
    /// Empty apart from the cast, so staying in this state does no work per update.
    /// </summary>
    public override void Update(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
}
/// <summary>
/// Follows the pattern of the other turn states: a log on entry and nothing in Update or
/// PostUpdate.
/// </summary>
public class IkuseiMainOnTurnSpecialAction : State
{
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
}
/// <summary>
/// ターンが開始するState
/// </summary>
public class IkuseiMainOnTurnStart : State
{
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
}

/// <summary>
/// Update checks nothing, so leaving this state takes a ChangeState call from other code.
/// </summary>
public class IkuseiMainWaitForAnyAction : State
{
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState mySetter = (IkuseiMainState)setter;
    }
}
