/*
 * Loads every row of the character table into a lookup keyed by ID when the component wakes, and
 * exposes it through the static Instance. Each entry gets the dot texture found by its sprite id
 * padded to three digits with zeros ("7" becomes "007"), the 4x4 sheet layout and no animator
 * controller. An unknown ID falls back to the entry with the first key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static DraIkuseiEnums;
using UnityEngine;

public class CharacterSelecter : MonoBehaviour
{
    /*
     * CharacterSelecterは、キャラクターのパラメータやゲーム内で用いられる画像の指定を行うマネージャークラスになります。
     */
    public static CharacterSelecter Instance;
    [Serializable]
    public class CharacterData
    {
        public int Id;
        public string Name;
        public Texture2D MainTexture;
        public RuntimeAnimatorController CharacterAnimator;
        public InclinationType PlayerType;
        public SpriteDictionaryTypes TextureType;
    }

    public List<CharacterData> characterDataList = new List<CharacterData>();
    /// <summary>
    /// Filled in Awake and by AddNewCharacterData; characterDataList is not read here.
    /// </summary>
    public Dictionary<int,CharacterData> characterDataListCache = new Dictionary<int, CharacterData>();

    public RuntimeAnimatorController CommonController;

    public void Awake()
    {
        Instance = this;
        var characterTable = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
        for (int i = 0; i < characterTable.Count; i++)
        {
            // Dictionary.Add throws ArgumentException if two table rows share an m_ID.
            characterDataListCache.Add(characterTable[i].m_ID, new CharacterData()
            {
                Id = characterTable[i].m_ID,
                Name = characterTable[i].Name,
                MainTexture =
                    DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(characterTable[i].SpriteId.PadLeft(
                        3, '0')),
                CharacterAnimator = null,
                PlayerType = characterTable[i].InclinationType,
                TextureType = SpriteDictionaryTypes.Sprite4_x_4,
            });

        }
    }


    public CharacterData GetCharacterDataByKey(int m_ID)
    {
        if (characterDataListCache.ContainsKey(m_ID))
        {
            return characterDataListCache[m_ID];
        }

        // An unknown ID returns the entry for the first key in enumeration order. If the cache is
        // empty, First throws InvalidOperationException.
        return characterDataListCache[characterDataListCache.Keys.First()];
    }

    /// <summary>
    /// A duplicate Id is ignored and the existing entry is kept.
    /// </summary>
    public void AddNewCharacterData(CharacterData data)
    {
        if (!characterDataListCache.ContainsKey(data.Id))
        {
            characterDataListCache.Add(data.Id, data);
        }
    }
}
