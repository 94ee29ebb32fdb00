using static DraIkuseiEnums;
using UnityEngine;

public partial class CharacterPropertyBase
{
    /// <summary>
    /// A light stat package used for saving and loading character stats.
    /// </summary>
    public class CharacterSimplePropertyPack
    {
        public DraIkuseiEnums.InclinationType InclinationType;
        public DraIkuseiEnums.GrowType GrowType;
        
        public CharacterPropertyBase.CharacterBaseProperty BaseProperty;

        public CharacterSimplePropertyPack()
        {
            InclinationType = DraIkuseiEnums.InclinationType.Sports;
            GrowType = DraIkuseiEnums.GrowType.GROW_TYPE_AGILITY;
            BaseProperty = new CharacterPropertyBase.CharacterBaseProperty();
        }

        public CharacterSimplePropertyPack(DraIkuseiEnums.InclinationType inclinationType, DraIkuseiEnums.GrowType growType,
            CharacterPropertyBase.CharacterBaseProperty newBaseProperty = null)
        {
            InclinationType = inclinationType;
            GrowType = growType;
            BaseProperty = new CharacterPropertyBase.CharacterBaseProperty();
            if (newBaseProperty == null)
            {
                // With no stats given, the default comes from row index 1 of the growth table for
                // the grow type.
                BaseProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(growType)[1]);
            }
            else
            {
                // This keeps the caller's object by reference instead of copying it.
                BaseProperty = newBaseProperty;
            }
        }
        
        public void LoadSimplePropertyPackByXlsData()
        {
            BaseProperty = new CharacterPropertyBase.CharacterBaseProperty();
        }

        public void Set(CharacterPropertyBase.CharacterBaseProperty targetProperty)
        {
            BaseProperty.Set(targetProperty);
        }

        public string CreateSaveData()
        {
            return BaseProperty.ToJSON();
        }

        /// <summary>
        /// Set always resets experience to 0, so the saved experience is restored afterwards.
        /// Current HP is refilled to max by Set.
        /// </summary>
        public void LoadData(string data)
        {
            CharacterPropertyBase.CharacterBaseProperty loadData = JsonUtility.FromJson<CharacterPropertyBase.CharacterBaseProperty>(data);
            BaseProperty.Set(loadData);
            BaseProperty.m_exp = loadData.m_exp;
        }
    }
}
