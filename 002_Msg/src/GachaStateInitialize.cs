/*
 * Holds one State class per GachaStates value, matched by name. Each one casts the setter to
 * GachaState and logs on entry, and its Update and PostUpdate are empty. None of them moves the
 * machine on, so other code has to request every transition.
 */
using UnityEngine;

/// <summary>
/// On entry this logs the shared "State Start" text, so the console cannot tell this state apart
/// from most other gacha states.
/// </summary>
public class GachaEndGacha : State
{
    public override void PreUpdate(StateSetter setter)
    {
        // The cast throws InvalidCastException if the setter is not a GachaState; every method in
        // this file starts with the same cast.
        GachaState mySetter = (GachaState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
}

public class GachaInitialize : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
        // Only this state logs "GachaState Start", so its entry stands out in the console.
        Debug.Log("GachaState Start");
    }
    public override void Update(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
}

/// <summary>
/// Entry only logs, so leaving the menu needs a ChangeState call from another class.
/// </summary>
public class GachaMenu : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
}

/// <summary>
/// Same shape as the menu state: a log on entry and empty Update and PostUpdate.
/// </summary>
public class GachaPutCoin : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
}

public class GachaShowResult : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
}

public class GachaStartGacha : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
}

/// <summary>
/// Entry only logs, so this step never advances by itself.
/// </summary>
public class GachaTurnHandle : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
        Debug.Log("State Start");
    }
    public override void Update(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        GachaState mySetter = (GachaState)setter;
    }
}
