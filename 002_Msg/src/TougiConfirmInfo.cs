/*
 * Builds and maintains a ranked list of team record rows, taken from a pooled prefab, with up/down
 * button navigation between rows. SetTeamRecordData rebuilds the whole list with ranks counted
 * from 1. InsertTeamRecord saves one new record and splices its row in at the rank the saved list
 * gives it. It then renumbers the rows below and relinks only the neighbouring buttons. SetNewInfo
 * fills one row from a record, and CheckCount trims the list back to 20 rows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TougiConfirmInfo : MonoBehaviour
{
	public List<TougiTeamInfo> infoList = new List<TougiTeamInfo>();

	public PoolBehaviour infoObj;

	public Button lastInfo;

	public void SetTeamRecordData(List<TougiRecordData> data)
	{
		infoObj.DestroyAll();
		infoList.Clear();
		var order = 1;
		foreach (var item in data)
		{
			var nowInfo = SetNewInfo(item, order);
			infoList.Add(nowInfo);
			order++;
		}

		// Up/down navigation is wired after all rows exist, in rank order.
		ListButtonNavigationSetter.SettingVerticalNavigation(infoList.Select(i => i.GetComponent<Button>()).ToList());
	}

	public Button InsertTeamRecord(TougiRecordData data)
	{
		DRAUserData.Instance.BattleData.SetNewTougiData(data);
		// A row is added only if the saved record list for this hierarchy contains the data
		// afterwards; otherwise null is returned.
		if (DRAUserData.Instance.BattleData.GetTougiRecord(data.HierarchyId).Contains(data))
		{
			// The record's zero-based index in the saved list is its rank; e.g. index 2 is shown
			// as rank 3.
			var newRank = DRAUserData.Instance.BattleData.GetTougiRecord(data.HierarchyId).IndexOf(data);

			TougiTeamInfo info = SetNewInfo(data, newRank + 1);
			info.gameObject.SetActive(false);
			info.transform.SetSiblingIndex(newRank + 1);
			info.gameObject.SetActive(true);

			info.NewRecordRemind.SetActive(true);

			for (int i = 0; i < infoList.Count; i++)
			{
				// Rows from the insertion point down move one place, so index i shows rank i + 2;
				// e.g. with newRank 2, the old third row becomes rank 4.
				if (i >= newRank)
				{
					infoList[i].order.text = (i + 2) + CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "base_camp_rank");
				}

			}

			infoList.Insert(newRank, info);

			Button newInfoUpBtn = (newRank - 1 < 0) ? null : infoList.ElementAt(newRank - 1).GetComponent<Button>();
			Button newInfoDownBtn = (newRank + 1 >= infoList.Count) ? null : infoList.ElementAt(newRank + 1).GetComponent<Button>();
			Button newInfoBtn = info.GetComponent<Button>();

			// Navigation is a struct, so it is copied, edited and assigned back; only the new row
			// and its two neighbours are relinked.
			Navigation n = newInfoBtn.navigation;
			n.selectOnUp = newInfoUpBtn;
			n.selectOnDown = newInfoDownBtn;
			newInfoBtn.navigation = n;

			if (newInfoUpBtn != null)
			{
				Navigation nup = newInfoUpBtn.navigation;
				nup.selectOnDown = newInfoBtn;
				newInfoUpBtn.navigation = nup;
			}
			if (newInfoDownBtn != null)
			{
				Navigation ndown = newInfoDownBtn.navigation;
				ndown.selectOnUp = newInfoBtn;
				newInfoDownBtn.navigation = ndown;
			}

			return newInfoBtn;
		}
		return null;
	}

	private TougiTeamInfo SetNewInfo(TougiRecordData data, int order)
	{
		TougiTeamInfo info = infoObj.LoadOrCreate().GetComponent<TougiTeamInfo>();

		for (int i = 0; i < info.membersImg.Length; i++)
		{
			// Slots beyond the team's member count are disabled, so a two-member team hides every
			// slot after the second.
			if (i >= data.TeamMemberId.Count)
			{
				info.membersImg[i].enabled = false;
				continue;
			}

			info.membersImg[i].enabled = true;
			// SpriteId is left-padded to three digits, e.g. "7" becomes "007", to form the dot
			// texture id.
			string resource = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(data.TeamMemberId[i]).SpriteId.PadLeft(3, '0');
			info.membersImg[i].texture = (Texture)DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(resource);

		}

		info.order.text = order.ToString() + DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "base_camp_rank");
		info.highScore.text = data.Score.ToString();
		var battleValueText = $"{DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "base_camp_combat_power")} : {data.BattleValue}";
		info.battleValue.text = battleValueText;

		return info;
	}

	public void CheckCount()
	{

		// Rows past the first 20 are destroyed outright, then the list is cut to 20 entries.
		if (infoList.Count > 20)
		{
			for (int i = 20; i < infoList.Count; i++)
			{
				Destroy(infoList[i].gameObject);
			}
		}
		infoList = infoList.Take(20).ToList();
	}

}
