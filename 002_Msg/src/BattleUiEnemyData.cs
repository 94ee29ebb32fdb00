/*
 * Serializable record of one enemy for the battle UI: ids, sprite, name, language key, properties
 * and usable skills.
 */
using System;
using System.Collections.Generic;
using static CharacterPropertyBase;
using UnityEngine;

[Serializable]
public class BattleUiEnemyData
{
    public int id;

    public int spriteId;

    public Sprite Sprite;
    public string Name;
    public string LanguageKey;
    public CharacterBaseProperty newProperty;
    public List<DraCharacterSkill.SkillNamePack> newUsableSkillList;
}
