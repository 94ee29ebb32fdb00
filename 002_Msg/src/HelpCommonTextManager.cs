/*
 * Loads three groups of localized help text from one downloaded document and looks up entries by
 * group, key and the current language. LoadData downloads the text, and DataProcess cuts it into
 * sections on DataDownloader.DetachString. The first section fills IkuseiHelpDic, the second
 * BattleHelpDic and the third KoubaibuHelpDic. Each dictionary maps a trimmed row key to its texts
 * per LanguageKey. The getters read the language from CommonTextManager on every call. When a key
 * is missing they return the key itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HelpCommonTextManager : DataConvertBase<HelpCommonTextManager>
{
	public LanguageKey CurrentUseLanguage
	{
		get
		{
			return CommonTextManager.CurrentUseLanguage;
		}
	}

	/// <summary>
	/// An empty key returns "" before any lookup. An unknown group also returns "".
	/// </summary>
	public string GetLanguageDataByGroupAndKey(HelpLanguageDataGroup group, string key)
	{
		if (key.Length == 0)
		{
			return "";
		}
		Debug.Log("HelpCommonTextManager ==>　Group: " + group.ToString() + " | key:" + key);
		switch (group)
		{
		case HelpLanguageDataGroup.IkuseiHelp:
			return GetIkuseiHelp(key);
		case HelpLanguageDataGroup.BattleHelp:
			return GetBattleHelp(key);
		case HelpLanguageDataGroup.KoubaibuHelp:
			return GetKoubaibuHelp(key);
		default:
			return "";
		}
	}

	public List<string> GetAllIkuseiHelpKeys()
	{
		return IkuseiHelpDic.Keys.ToList<string>();
	}

	public List<string> GetAllBattleHelpDicKeys()
	{
		// The four "battle_helpX2" keys are hidden from the list. In touch mode, "battle_help12"
		// is put in the slot of "battle_help02", so the list keeps its order and length but shows
		// the touch variant.
		List<string> list = BattleHelpDic.Keys.Where((string i) => i != "battle_help12" && i != "battle_help22" && i != "battle_help32" && i != "battle_help42").ToList<string>();
		if (GameSetting.IsTouchMode)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] == "battle_help02")
				{
					list[i] = "battle_help12";
				}
			}
		}
		return list;
	}

	public List<string> GetAllKoubaibuHelpDicKeys()
	{
		return KoubaibuHelpDic.Keys.Where((string i) => i != "koubaibu_help27").ToList<string>();
	}

	public string GetIkuseiHelp(string engName)
	{
		if (IkuseiHelpDic.ContainsKey(engName))
		{
			// Turns the two-character sequence backslash-n stored in the sheet into a real line
			// break.
			return IkuseiHelpDic[engName][this.CurrentUseLanguage].Replace("\\n", "\n");
		}
		return engName;
	}

	public string GetBattleHelp(string engName)
	{
		if (BattleHelpDic.ContainsKey(engName))
		{
			return BattleHelpDic[engName][this.CurrentUseLanguage].Replace("\\n", "\n");
		}
		return engName;
	}

	public string GetKoubaibuHelp(string engName)
	{
		if (KoubaibuHelpDic.ContainsKey(engName))
		{
			return KoubaibuHelpDic[engName][this.CurrentUseLanguage].Replace("\\n", "\n");
		}
		return engName;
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
		List<Dictionary<string, Dictionary<LanguageKey, string>>> list = new List<Dictionary<string, Dictionary<LanguageKey, string>>>();
		list.Add(this.IkuseiHelpDic);
		list.Add(this.BattleHelpDic);
		list.Add(this.KoubaibuHelpDic);
		// list2 is the same list object as list. Each section takes the dictionary at the front
		// and then removes it, so sections are matched to dictionaries in order.
		List<Dictionary<string, Dictionary<LanguageKey, string>>> list2 = list;
		foreach (string data2 in array)
		{
			this.setUpCommonTextData(data2, list2[0]);
			list2.RemoveAt(0);
			this.downloadIndex++;
		}
	}

	private void setUpCommonTextData(string data, Dictionary<string, Dictionary<LanguageKey, string>> dic)
	{
		// Row 0 is treated as a header and skipped. Columns 1 to 3 of each row are stored under
		// LanguageKey values 0, 1 and 2. For example, "help01, A, B, C" gives help01 → {0:"A",
		// 1:"B", 2:"C"}.
		string[] array = data.Split(new char[]
		{
			'\n'
		});
		int num = 0;
		string text = "";
		for (int i = 1; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(new char[]
			{
				','
			});
			for (int j = 0; j < 3; j++)
			{
				array2[0] = array2[0].Trim();
				if (dic.ContainsKey(array2[0]))
				{
					num = i;
					text = array2[0];
					if (dic[array2[0]].ContainsKey((LanguageKey)j))
					{
						// The same key in a second row finds its languages already present. The
						// row index and key are logged, and isError makes OnGUI show the message.
						this.stringToEdit = string.Format("Error Index:{0} LineData:{1}", num, text);
						Debug.LogError(this.stringToEdit);
						this.isError = true;
					}
					else
					{
						array2[j + 1] = RestoreText((LanguageKey)j, array2[j + 1]);
						dic[array2[0]].Add((LanguageKey)j, array2[j + 1]);
					}
				}
				else
				{
					Dictionary<LanguageKey, string> dictionary = new Dictionary<LanguageKey, string>();
					LanguageKey key = (LanguageKey)j;
					array2[j + 1] = RestoreText((LanguageKey)j, array2[j + 1]);
					dictionary.Add(key, array2[j + 1]);
					dic.Add(array2[0], dictionary);
				}
			}
		}
		string RestoreText(LanguageKey languageKey, string str)
		{
			// Sheet cells cannot hold raw commas or quotes, so US text uses these placeholders,
			// which are turned back here. Every language is trimmed.
			if (languageKey == LanguageKey.US)
			{
				str = str.Trim();
				if (str.Contains("<comma>"))
				{
					str = str.Replace("<comma>", ", ");
				}
				if (str.Contains("<double-quotation>"))
				{
					str = str.Replace("<double-quotation>", "\"");
				}
			}
			else
			{
				str = str.Trim();
			}
			return str;
		}
	}

	private void OnGUI()
	{
		if (this.isError)
		{
			// Shows the last error in an editable text area capped at 500 characters.
			this.stringToEdit = GUILayout.TextArea(this.stringToEdit, 500, new GUILayoutOption[0]);
		}
	}

	protected const string dataLink = "YOUR_SPREADSHEET_ID";

	/// <summary>
	/// Counts the sections handled by DataProcess.
	/// </summary>
	public int downloadIndex;

	private bool isError;

	private string stringToEdit = "";

	public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiHelpDic = new Dictionary<string, Dictionary<LanguageKey, string>>();

	public Dictionary<string, Dictionary<LanguageKey, string>> BattleHelpDic = new Dictionary<string, Dictionary<LanguageKey, string>>();

	public Dictionary<string, Dictionary<LanguageKey, string>> KoubaibuHelpDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
}
