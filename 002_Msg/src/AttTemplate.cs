/*
 * Holds a typed value with a fixed maximum and minimum; the constructor starts Current at the
 * maximum, and the Current setter does no clamping.
 */
using UnityEngine;

public class AttTemplate<T> : Attribute {
  protected T MaxValue;
  protected T MinValue;
  protected T CurrentValue; 

  public T Max {
    get{
      return MaxValue;
    }
  }

  public T Min {
    get{
      return MinValue;
    }
  }

  public T Current {
    get{
      return CurrentValue;
    }
    set{
      CurrentValue = value;
    }
  }

  public AttTemplate(string iID, T iMax, T iMin) : base(iID) {
    CurrentValue = MaxValue = iMax;
    MinValue = iMin;
    Type = GetType();
  }
  ~AttTemplate(){
  }

}
