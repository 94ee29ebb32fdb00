/*
 * Turns a downloaded treasure sheet into lookup tables and maps icon names to sprites. DataProcess
 * sends segment 0 to setUpTreasureChestListData, which stores each chest entry by id and by name,
 * and segment 1 to setUpTreasureChestMasuData, which files each square's treasure list by the
 * numeric suffix of its MasuType name, split into random and normal tables. Start builds
 * IconSpriteCache from the IconSprite list, so sprite lookups return null before then or for
 * unknown names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TreasureChestDataManager : DataConvertBase<TreasureChestDataManager>
{
	public bool useLog = false;

	public Dictionary<int, TreasureChestData.TreasureChestList> TreasureChestListDictionary = new Dictionary<int, TreasureChestData.TreasureChestList>();
	public Dictionary<string, TreasureChestData.TreasureChestList> TreasureChestListDictionaryCache = new Dictionary<string, TreasureChestData.TreasureChestList>();
	public Dictionary<int, TreasureChestData.TreasureChestMasuData> TreasureChestMasuDataDictionary = new Dictionary<int, TreasureChestData.TreasureChestMasuData>();
	public Dictionary<int, TreasureChestData.TreasureChestMasuData> RandomTreasureChestMasuDataDictionary = new Dictionary<int, TreasureChestData.TreasureChestMasuData>();
	public List<Sprite> IconSprite = new List<Sprite>();
	public Dictionary<string, Sprite> IconSpriteCache = new Dictionary<string, Sprite>();
	protected const string dataLink = "YOUR_TREASURE_SHEET_ID";
	/// <summary>
	/// Segment counter shared across DataProcess calls and never reset, so later calls only log
	/// warnings.
	/// </summary>
	public int downloadIndex = 0;

	private void Start()
	{
		for (int i = 0; i < IconSprite.Count; i++)
		{
			// Keyed by sprite name; two sprites with the same name make Add throw.
			IconSpriteCache.Add(IconSprite[i].name, IconSprite[i]);
		}
	}

	public Sprite GetIconSpriteBySpriteName(string spriteName)
	{
		if (IconSpriteCache.ContainsKey(spriteName))
		{
			return IconSpriteCache[spriteName];
		}
		return null;
	}

	public List<string> GetTeasuresListByMasuType(MasuType masuType)
	{
		// The key is the text after the last underscore of the enum member name, so a member
		// ending in _3 reads table entry 3; a missing entry throws KeyNotFoundException.
		int id = int.Parse(masuType.ToString().Split('_').Last());
		return TreasureChestMasuDataDictionary[id].m_Treasures;
	}

	public List<string> GetRandomTeasuresListByMasuType(MasuType masuType)
	{
		int id = int.Parse(masuType.ToString().Split('_').Last());
		return RandomTreasureChestMasuDataDictionary[id].m_Treasures;
	}

	public TreasureChestData.TreasureChestList GetTreasureChestListByName(string TreasureName)
	{
		if (TreasureChestListDictionaryCache.ContainsKey(TreasureName))
		{
			return TreasureChestListDictionaryCache[TreasureName];
		}
		return null;
	}

	public override IEnumerator LoadData()
	{
		yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
	}

	public override void DataProcess(string data)
	{
		string[] splitDidvison = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);

		for (int i = 0; i < splitDidvison.Length; i++, downloadIndex++)
		{
			string _data = splitDidvison[i];

			switch (downloadIndex)
			{
				case 0:
					setUpTreasureChestListData(_data);
					break;
				case 1:
					setUpTreasureChestMasuData(_data);
					break;
				default:
					Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex.ToString());
					continue;
			}
		}
	}

	private void setUpTreasureChestListData(string data)
	{
		string[] dataString = data.Split('\n');

		for (int i = 1; i < dataString.Length; i++)
		{
			string[] contents = dataString[i].Split(',');

			// Rows with an empty name column are skipped.
			if (contents[1].Length == 0)
			{
				continue;
			}

			int id = int.Parse(contents[0]);

			var skillData = new TreasureChestData.TreasureChestList
			{
				m_Id = id,
				m_Name = contents[1],
				m_Description = contents[2],
				m_RewardType = (DraIkuseiEnums.TreasureChestRewardType)int.Parse(contents[3]),
				m_value = contents[4].Trim(),
				m_SpriteId = contents[5].Trim(),
			};

			TreasureChestListDictionary.Add(id, skillData);
			// The name index requires chest names, as well as ids, to be unique; a repeat in
			// either makes Add throw.
			TreasureChestListDictionaryCache.Add(contents[1], skillData);
		}
	}

	public void setUpTreasureChestMasuData(string data)
	{

		string[] dataString = data.Split('\n');

		// Blank rows, including a blank trailing line, are skipped.
		for (int i = 1; i < dataString.Length; i++)
		{
			if (string.IsNullOrWhiteSpace(dataString[i]))
			{
				continue;
			}

			string[] contents = dataString[i].Split(',');

			int id = int.Parse(contents[0]);

			//アイテムリスト作成
			List<string> Treasures = new List<string>();
			// Every non-empty cell from column 4 onward is one treasure name, trimmed.
			for (int t = 4; t < contents.Length; t++)
			{
				if (contents[t].Length > 0)
				{
					Treasures.Add(contents[t].Trim());
				}
			}

			//ランダムお宝マス
			if (bool.Parse(contents[3]))
			{
				// Column 3 went through bool.Parse, so it must read True or False in any letter
				// case; the key is the number after the last underscore in column 2, so a cell
				// ending in _5 files under 5, and column 2 must also name a MasuType member.
				int RandomMasuDataId = int.Parse(contents[2].Trim().Split('_').Last());

				var TMD = new TreasureChestData.TreasureChestMasuData()
				{
					m_Id = id,
					m_Name = contents[1].Trim(),
					m_MasuType = (MasuType)System.Enum.Parse(typeof(MasuType), contents[2].Trim()),
					m_isRandom = bool.Parse(contents[3]),
					m_Treasures = Treasures,
				};

				RandomTreasureChestMasuDataDictionary.Add(RandomMasuDataId, TMD);
			}
			//通常お宝マス
			else
			{
				// Normal squares use the same suffix key; the random and normal tables are
				// separate, so one suffix may appear once in each.
				int MasuDataId = int.Parse(contents[2].Trim().Split('_').Last());

				var TMD = new TreasureChestData.TreasureChestMasuData()
				{
					m_Id = id,
					m_Name = contents[1].Trim(),
					m_MasuType = (MasuType)System.Enum.Parse(typeof(MasuType), contents[2].Trim()),
					m_isRandom = bool.Parse(contents[3]),
					m_Treasures = Treasures,
				};

				TreasureChestMasuDataDictionary.Add(MasuDataId, TMD);

			}
		}
	}


}
