/*
 * Holds a character's current property pack and a default pack. The current pack is filled from
 * saved data when that data has a level above zero, and from the base pack otherwise.
 */
using UnityEngine;

public class DraCharacterBaseProperty
{
    public CharacterPropertyBase.CharacterSimplePropertyPack defaultProperty = new();
    public CharacterPropertyBase.CharacterSimplePropertyPack characterProperty = new();

    private const int MaxLevelProperty = 99;
    private const int MaxBaseProperty = 999;

    public DraCharacterBaseProperty(CharacterPropertyBase.CharacterSimplePropertyPack dataProperty,
                                    CharacterPropertyBase.CharacterSimplePropertyPack baseProperty)
    {
        // A null data pack, or one at level 0 or below, falls back to the base pack, so a fresh
        // character starts from base values.
        if (dataProperty != null && dataProperty.BaseProperty.GetLv() > 0)
        {
            Set(dataProperty);
        }
        else
        {
            Set(baseProperty);
        }

        defaultProperty = baseProperty;
    }

    // プロパティを作成
    public void Set(CharacterPropertyBase.CharacterSimplePropertyPack target)
    {
        // Only the target's BaseProperty is handed to the existing characterProperty's Set, so
        // that object is kept rather than replaced.
        characterProperty.Set(target.BaseProperty);
    }

    //  レベルアップ
    public void DoLevelUpByInt(int levelUpAnmount)
    {
        GetNextLevelProperty(levelUpAnmount);
    }

    private void GetNextLevelProperty(int targetLv)
    {
    }

    // コピーを作成
    public CharacterPropertyBase.CharacterSimplePropertyPack Copy(bool getDefault = false)
    {
        if (getDefault)
        {
            return defaultProperty;
        }
        else
        {
            return characterProperty;
        }
    }

    private void overLoad()
    {
    }

    private int checkOverLoad(int Property, int minLimit, int maxLimit)
    {
        // Example: checkOverLoad(1200, 0, MaxBaseProperty) gives 999, and -5 with minLimit 0 gives
        // 0.
        return Mathf.Clamp(Property, minLimit, maxLimit);
    }
}
