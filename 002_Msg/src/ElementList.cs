/*
 * Holds one element record and resolves its display name and Japanese name through the shared
 * CommonTextManager language tables.
 */
using UnityEngine;

public class ElementList
{
	public int element_ID;

	public string element_Name;

	public int appear_Level;

	public string name_Key;

	/// <summary>
	/// Tries the Material, BattleItemName and OutGameAll groups in that order and takes the first
	/// lookup that differs from name_Key. A lookup that returns the key itself counts as a miss,
	/// and if all three miss, the raw key is returned. The group that matches is queried a second
	/// time to fetch its text.
	/// </summary>
	public string ElementName => (DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Material, name_Key) == name_Key) ? ((DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleItemName, name_Key) == name_Key) ? ((DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, name_Key) == name_Key) ? name_Key : DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, name_Key)) : DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleItemName, name_Key)) : DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Material, name_Key);

	/// <summary>
	/// Uses the same group order but checks dictionary membership directly and reads the JP entry,
	/// so a key found in a group wins even if its text equals the key. It falls back to name_Key.
	/// </summary>
	public string JpName => (!DataConvertBase<CommonTextManager>.Instance.MaterialDic.ContainsKey(name_Key)) ? ((!DataConvertBase<CommonTextManager>.Instance.BattleItemNameDic.ContainsKey(name_Key)) ? ((!DataConvertBase<CommonTextManager>.Instance.OutGameAllDic.ContainsKey(name_Key)) ? name_Key : DataConvertBase<CommonTextManager>.Instance.OutGameAllDic[name_Key][LanguageKey.JP]) : DataConvertBase<CommonTextManager>.Instance.BattleItemNameDic[name_Key][LanguageKey.JP]) : DataConvertBase<CommonTextManager>.Instance.MaterialDic[name_Key][LanguageKey.JP];
}
