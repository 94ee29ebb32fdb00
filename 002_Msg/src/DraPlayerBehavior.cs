/*
 * Gives each player a fixed inclination type and a name, builds a one-line description from them
 * once in the constructor, and logs that description on request; the four subclasses only pick the
 * type and pass the name through.
 */
using UnityEngine;


public abstract class DraPlayerBehavior : DRAPlayerBehavior
{ //===========================================================
  // publicな参照
  //===========================================================
  //sportsPlayer
  //スポーツタイプ
  public DraIkuseiEnums.InclinationType playerType;
  //=========================================
  private string characterName;
  private string descript;

  //==============================================
  public DraPlayerBehavior(DraIkuseiEnums.InclinationType newType,string newName = "")
  { playerType = newType;
    // Names of zero or one character are replaced with "ERROR", so "A" becomes "ERROR" while "Al"
    // is kept.
    if( newName.Length > 1 )
    { characterName = newName;
    }
    else
    { characterName = "ERROR";
    }
    // The description is built once here, so later changes to playerType do not show up in what
    // descriptSelf logs.
    descript = string.Format("#Name : {0} | Character Type : {1}", characterName,newType.ToString());
  }
  //=========================================
  public void descriptSelf()
  {
  Debug.Log(descript);
  }
  //=========================================
  //=========================================
  public virtual int levelupAbility() {
  return 0;
  }
  /// <summary>
  /// Returns the same value as the public playerType field.
  /// </summary>
  public DraIkuseiEnums.InclinationType getType()
  { return playerType;
  }
}
//================================================
//NonePlayer
public class NonePlayerBehavior : DraPlayerBehavior
{ public NonePlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.None,characterName)
  {
  }
  //=========================================
}
//================================================
//SportsPlayer
public class SportsPlayerBehavior : DraPlayerBehavior
{ public SportsPlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.Sports,characterName)
  {
  }
}
//================================================
//IntelligencePlayer
public class IntelligencePlayerBehavior : DraPlayerBehavior
{ public IntelligencePlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.Intelligence,characterName)
  {
  }
  //=========================================
}
public class VarietyPlayerBehavior : DraPlayerBehavior
{ public VarietyPlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.Variety,characterName)
  {
  }
  //=========================================
  //=========================================
}
