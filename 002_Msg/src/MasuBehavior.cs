/*
 * Holds the behavior class for each kind of board square. The abstract base keeps the square's
 * MasuType and a description text, and each subclass adds only constructors. Masu.ReplaceMasuType
 * finds these classes by name and picks a constructor: MasuType names with an underscore suffix
 * call the (MasuType) constructor, and names without one call the parameterless constructor.
 * Adding a new square kind therefore needs a class named after the type prefix plus
 * "BehaviorMasu", with the matching constructor.
 */
using UnityEngine;
using DG.Tweening;
//基底クラスより続く、マス種ごとのBehavior
public abstract class MasuBehaviorBase : MasuBehavior
{
    public MasuType masuType;
    public MasuBehaviorBase(MasuType newType, string newDescript = "")
    {
        masuType = newType;
        // A description of zero or one character is replaced by a default, for example "#Masu Type
        // : Level_2 Masu".
        if (newDescript.Length <= 1)
        {
            descript = $"#Masu Type : {newType.ToString()} Masu";
        }
        else
        {
            descript = newDescript;
        }
    }

    private string descript;

    public void descriptSelf()
    {
        Debug.Log(descript);
    }

    public string GetDescript()
    {
        return descript;
    }

    public MasuType getType()
    {
        return masuType;
    }
}

public class NoneBehaviorMasu : MasuBehaviorBase
{
    //コンストラクタだけ実装すれば良い
    public NoneBehaviorMasu(MasuType type) : base(type) { }
    /// <summary>
    /// The parameterless form is used when the type name has no suffix, and it always records
    /// MasuType.None.
    /// </summary>
    public NoneBehaviorMasu() : base(MasuType.None) { }

}

public class StartBehaviorMasu : MasuBehaviorBase
{
    //コンストラクタだけ実装すれば良い
    public StartBehaviorMasu(MasuType type) : base(type) { }

}

public class EntranceBehaviorMasu : MasuBehaviorBase
{
    //コンストラクタだけ実装すれば良い
    public EntranceBehaviorMasu(MasuType type) : base(type) { }
}

public class RoadBehaviorMasu : MasuBehaviorBase
{
    //コンストラクタだけ実装すれば良い
    public RoadBehaviorMasu() : base(MasuType.Road) { }
}

public class LevelBehaviorMasu : MasuBehaviorBase
{
    //コンストラクタだけ実装すれば良い
    public LevelBehaviorMasu(MasuType type) : base(type) { }
}

public class AbilityBehaviorMasu : MasuBehaviorBase
{
    /// <summary>
    /// Only a parameterless constructor exists here, so the Ability type is expected to have no
    /// underscore suffix. The same holds for AbilityDouble and Road.
    /// </summary>
    public AbilityBehaviorMasu() : base(MasuType.Ability) { }
}
public class AbilityDoubleBehaviorMasu : MasuBehaviorBase
{
    public AbilityDoubleBehaviorMasu() : base(MasuType.AbilityDouble) { }
}

public class EventBehaviorMasu : MasuBehaviorBase
{
    public EventBehaviorMasu(MasuType type) : base(type) { }
}

public class FriendBehaviorMasu : MasuBehaviorBase
{
    public FriendBehaviorMasu(MasuType type) : base(type) { }
}

public class BattleZakoBehaviorMasu : MasuBehaviorBase
{
    public BattleZakoBehaviorMasu(MasuType type) : base(type) { }
}

public class BattleKyoutekiBehaviorMasu : MasuBehaviorBase
{
    public BattleKyoutekiBehaviorMasu(MasuType type) : base(type) { }
}

public class BattleBossBehaviorMasu : MasuBehaviorBase
{
    public BattleBossBehaviorMasu(MasuType type) : base(type) { }
}

public class TreasureBehaviorMasu : MasuBehaviorBase
{
    public TreasureBehaviorMasu(MasuType type) : base(type) { }
}

public class RandomTreasureBehaviorMasu : MasuBehaviorBase
{
    public RandomTreasureBehaviorMasu(MasuType type) : base(type) { }
}

public class FreeCardBehaviorMasu : MasuBehaviorBase
{
    public FreeCardBehaviorMasu(MasuType type) : base(type) { }
}

public class CardShopBehaviorMasu : MasuBehaviorBase
{
    public CardShopBehaviorMasu(MasuType type) : base(type) { }
}

public class EquipmentShopBehaviorMasu : MasuBehaviorBase
{
    public EquipmentShopBehaviorMasu(MasuType type) : base(type) { }
}
