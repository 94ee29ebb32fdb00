/*
 * Loads card, present and board-square ("masu") table data from one downloaded document and serves
 * lookups over it. LoadData downloads the text, and DataProcess splits it on
 * DataDownloader.DetachString. It sends each section to a parser chosen by downloadIndex: 0 for
 * cards, 1 for presents, 2 for masu tables. Each parser skips the header row and turns
 * comma-separated rows into IkuseiCardList objects in private dictionaries. The query methods only
 * read those dictionaries. Separately, Start indexes the PresentSpritesList sprites by a number
 * taken from their names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class IkuseiCardDataManager : DataConvertBase<IkuseiCardDataManager>
{
	private void Start()
	{
		// The id is the last '_'-separated part of the sprite name; for example, "present_12"
		// gives key 12. Two sprites with the same number make Add throw.
		for (int i = 0; i < this.PresentSpritesList.Length; i++)
		{
			this.PresentCache.Add(int.Parse(this.PresentSpritesList[i].name.Split(new char[]
			{
				'_'
			}).Last<string>()), this.PresentSpritesList[i]);
		}
	}

	public List<IkuseiCardList.CardList> GetAllCards()
	{
		return this.CardListDictionary.Values.ToList<IkuseiCardList.CardList>();
	}

	public IkuseiCardList.CardList GetCardListByCardId(int id)
	{
		// An unknown id throws KeyNotFoundException from the dictionary indexer.
		return this.CardListDictionary[id];
	}

	public List<IkuseiCardList.CardList> GetCardListsByIsland(DraIkuseiEnums.SellCardLocation island)
	{
		return (from item in this.CardListDictionary.Values
		where item.SellCardLocations.Contains(island)
		select item).ToList<IkuseiCardList.CardList>();
	}

	public List<IkuseiCardList.CardList> GetCardListsByGetCardMethod(DraIkuseiEnums.GetCardMethod getCardMethod)
	{
		return (from item in this.CardListDictionary.Values
		where item.GetCardMethod.Contains(getCardMethod)
		select item).ToList<IkuseiCardList.CardList>();
	}

	public List<IkuseiCardList.PresentList> GetPresentList()
	{
		return this.PresentListDictionary.Values.ToList<IkuseiCardList.PresentList>();
	}

	public IkuseiCardList.PresentList GetPresentByLanguageKey(string languageKey)
	{
		// Linear scan that returns the first present whose Languagekey matches, or null when none
		// does.
		foreach (IkuseiCardList.PresentList presentList in this.PresentListDictionary.Values)
		{
			if (presentList.Languagekey == languageKey)
			{
				return presentList;
			}
		}
		return null;
	}

	public IkuseiCardList.CardMasuTable GetCardMasuTableByMasuType(MasuType masuType)
	{
		if (this.CardMasuTableDictionary.ContainsKey(masuType))
		{
			return this.CardMasuTableDictionary[masuType];
		}
		Debug.LogError("Not found Type of =>" + masuType.ToString());
		// Logs an error and falls back to the first table added. With no tables loaded, First
		// throws.
		return this.CardMasuTableDictionary.First<KeyValuePair<MasuType, IkuseiCardList.CardMasuTable>>().Value;
	}

	public override IEnumerator LoadData()
	{
		yield return DataDownloader.Downloader(new Action<string>(AfterDownload), DataLink, true);
		yield break;
	}

	public override void DataProcess(string data)
	{
		string[] array = data.Split(new string[]
		{
			DataDownloader.DetachString
		}, StringSplitOptions.None);
		int i = 0;
		while (i < array.Length)
		{
			string text = array[i];
			// downloadIndex is never reset here, so it keeps counting across calls. Sections
			// beyond the third only log a warning.
			switch (downloadIndex)
			{
			case 0:
				setUpCardListData(text);
				break;
			case 1:
				setUpPresentData(text);
				break;
			case 2:
				setUpCardMasuTableData(text);
				break;
			default:
				Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex.ToString());
				break;
			}
			downloadIndex++;
			i++;
		}
	}

	private void setUpCardListData(string data)
	{
		string[] array = data.Split(new char[]
		{
			'\n'
		});
		for (int i = 1; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(new char[]
			{
				','
			});
			// Rows whose columns 1 and 7 are both empty are skipped. Columns 5–10 are location
			// flags and 12–15 are method flags. A price cell containing "-" is stored as -1.
			if (array2[1].Length != 0 || array2[7].Length != 0)
			{
				IkuseiCardList.CardList cardList = new IkuseiCardList.CardList
				{
					m_ID = int.Parse(array2[0]),
					m_ItemName = array2[1].TrimEnd(new char[0]),
					m_ItemDescription = array2[2],
					m_EffectDescription = array2[3],
					CardType = (DraIkuseiEnums.CardType)int.Parse(array2[4]),
					SellCardLocations = IkuseiCardDataManager.GetSellCardLocations(new string[]
					{
						array2[5],
						array2[6],
						array2[7],
						array2[8],
						array2[9],
						array2[10]
					}),
					GetCardMethod = IkuseiCardDataManager.GetCardMethods(new string[]
					{
						array2[12],
						array2[13],
						array2[14],
						array2[15]
					}),
					Price = (array2[11].Contains("-") ? -1 : int.Parse(array2[11]))
				};
				this.CardListDictionary.Add(cardList.m_ID, cardList);
				if (this.useLog)
				{
					cardList.ShowData();
				}
			}
		}
	}

	private void setUpPresentData(string data)
	{
		// Uses en-US parsing so "0.5" keeps its decimal point whatever the device locale is.
		CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
		string[] array = data.Split(new char[]
		{
			'\n'
		});
		for (int i = 1; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(new char[]
			{
				','
			});
			IkuseiCardList.PresentList presentList = new IkuseiCardList.PresentList
			{
				m_ID = int.Parse(array2[0]),
				m_ItemName = array2[1],
				titleTag = (DraIkuseiEnums.ProductTag)Enum.Parse(typeof(DraIkuseiEnums.ProductTag), array2[2].Trim()),
				m_No = int.Parse(array2[3].Trim()),
				Languagekey = array2[4],
				m_Value_1 = float.Parse(array2[5], cultureInfo),
				ItemRarity = (DraIkuseiEnums.ItemRarity)int.Parse(array2[6]),
				Price = int.Parse(array2[7]),
				EffectMethod = array2[8].Trim()
			};
			this.PresentListDictionary.Add(presentList.m_ID, presentList);
			if (this.useLog)
			{
				presentList.ShowData();
			}
		}
	}

	private void setUpCardMasuTableData(string data)
	{
		string[] array = data.Split(new char[]
		{
			'\n'
		});
		for (int i = 1; i < array.Length; i++)
		{
			List<string> list = new List<string>();
			List<string> list2 = new List<string>();
			string[] array2 = array[i].Split(new char[]
			{
				','
			});
			// Takes columns 5, 7, …, 27, which gives 12 values for pickList.
			for (int j = 5; j < 28; j += 2)
			{
				list.Add(array2[j]);
			}
			array2[28] = array2[28].Trim();
			// Column 28 becomes finalPickList. "a|b" gives ["a","b"], "a" gives ["a"], and a blank
			// cell leaves the list empty.
			if (array2[28].Length > 0)
			{
				if (array2[28].Contains('|'))
				{
					list2 = array2[28].Split(new char[]
					{
						'|'
					}).ToList<string>();
				}
				else
				{
					list2 = new List<string>
					{
						array2[28]
					};
				}
			}
			IkuseiCardList.CardMasuTable cardMasuTable = new IkuseiCardList.CardMasuTable
			{
				m_ID = int.Parse(array2[0]),
				masuType = array2[2],
				isRandom = Convert.ToBoolean(int.Parse(array2[3])),
				pickList = list,
				finalPickList = list2
			};
			// The key is the MasuType whose name is in column 2, so a repeated type makes Add
			// throw.
			this.CardMasuTableDictionary.Add((MasuType)Enum.Parse(typeof(MasuType), cardMasuTable.masuType), cardMasuTable);
		}
	}

	public static List<DraIkuseiEnums.SellCardLocation> GetSellCardLocations(string[] shima_data)
	{
		List<DraIkuseiEnums.SellCardLocation> list = new List<DraIkuseiEnums.SellCardLocation>();
		for (int i = 0; i < shima_data.Length; i++)
		{
			// Each non-blank cell's position becomes the enum value. For example, {"", "o", "",
			// "", "o", ""} gives locations 1 and 4.
			if (shima_data[i].Trim().Length > 0)
			{
				list.Add((DraIkuseiEnums.SellCardLocation)i);
			}
		}
		return list;
	}

	public static List<DraIkuseiEnums.GetCardMethod> GetCardMethods(string[] getCardMethod_data)
	{
		List<DraIkuseiEnums.GetCardMethod> list = new List<DraIkuseiEnums.GetCardMethod>();
		for (int i = 0; i < getCardMethod_data.Length; i++)
		{
			if (getCardMethod_data[i].Trim().Length > 0)
			{
				list.Add((DraIkuseiEnums.GetCardMethod)i);
			}
		}
		return list;
	}

	protected const string dataLink = "YOUR_SPREADSHEET_ID";

	/// <summary>
	/// When set, each parsed card and present is printed through ShowData.
	/// </summary>
	public bool useLog;

	public int downloadIndex;

	public Sprite[] PresentSpritesList;

	/// <summary>
	/// Filled in Start from PresentSpritesList and keyed by the number in each sprite name.
	/// </summary>
	public Dictionary<int, Sprite> PresentCache = new Dictionary<int, Sprite>();

	private Dictionary<int, IkuseiCardList.CardList> CardListDictionary = new Dictionary<int, IkuseiCardList.CardList>();

	private Dictionary<int, IkuseiCardList.PresentList> PresentListDictionary = new Dictionary<int, IkuseiCardList.PresentList>();

	private Dictionary<MasuType, IkuseiCardList.CardMasuTable> CardMasuTableDictionary = new Dictionary<MasuType, IkuseiCardList.CardMasuTable>();
}
