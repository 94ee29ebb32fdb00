/*
 * Defines an equipment record for battle, with its names, texts, effect and sound keys, open
 * level, type, properties and a map of int pairs. It converts itself into a SimpleEquipment.
 */
using System.Collections.Generic;

using Cysharp.Text;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static IkuseiEquipmentList;

public class BattleEquipmentList
{
    public int m_ID;
    public string m_EquipmentName;

    public string m_Description;
    public int openLevel;
    public string m_BattleEffect;
    public string m_BattleSe;
    public string languageKey;

    public DraIkuseiEnums.EquipmentType EquipmentType;

    public EquipmentProperty property;

    /// <summary>
    /// Starts empty so lookups never meet a null map.
    /// </summary>
    public Dictionary<int, int> createElementList = new Dictionary<int, int>();


    /// <summary>
    /// Always creates the SimpleEquipment with the weapon type, then fills it from this record.
    /// </summary>
    public SimpleEquipment GetSimpleEquipment()
    {
        return new SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON).Set(this);
    }
}
