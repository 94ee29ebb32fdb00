/*
 * Holds option settings as named int and float values in two in-memory dictionaries and persists
 * them together in "optionData.dat" as one "key:value" line per entry. DoInit loads the file and
 * then raises IsInitFinished. Each setter rewrites the whole file on every change unless saveFile
 * is false. If loading leaves a key in both dictionaries, the loader resets everything to defaults
 * and reloads.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class DRAOptionDataManager : MonoSingleton<DRAOptionDataManager>
{
	public bool IsInitFinished;

	private Dictionary<string, int> intData = new Dictionary<string, int>();

	private Dictionary<string, float> floatData = new Dictionary<string, float>();

	private void Start()
	{
	}

	/// <summary>
	/// Writes every default with saveFile false, then saves once at the end. A screen at least 16:9
	/// wide (1920x1080 gives 1.777...) gets resolution 720. A narrower screen, such as 4:3, uses
	/// the camera's original height.
	/// </summary>
	public void ResetAllData()
	{
		AudioSystem.ResetVolumeToDefault();
		DraEventDramaView.ResetTextSpeed();
		SetInt("AutoSystemSetting", 1, saveFile: false);
		SetInt("TextSpeed", DraEventDramaView.DefaultTextSpeed, saveFile: false);
		SetInt("IkuseiMoveSpeed", 0, saveFile: false);
		SetInt("LastIkuseiBattleAutoSystemSetting", 1, saveFile: false);
		if ((float)Screen.width / (float)Screen.height >= 16f / 9f)
		{
			SetInt("Resolution", 720, saveFile: false);
			SetInt("FPS", 30, saveFile: false);
			SetInt("HighestResolution", 0, saveFile: false);
		}
		else
		{
			SetInt("Resolution", CamScaler.DefaultScreenInfo.OriginalHeight, saveFile: false);
			SetInt("FPS", 30, saveFile: false);
			SetInt("HighestResolution", 1, saveFile: false);
		}
		SaveDataFile();
	}

	public void DoInit()
	{
		LoadDataFile();
		IsInitFinished = true;
	}

	public int GetInt(string dataKey, int defaultValue = 0)
	{
		if (!intData.ContainsKey(dataKey))
		{
			return defaultValue;
		}
		return intData[dataKey];
	}

	public void SetInt(string dataKey, int value, bool saveFile = true)
	{
		if (!intData.ContainsKey(dataKey))
		{
			intData.Add(dataKey, value);
		}
		else
		{
			intData[dataKey] = value;
		}
		if (saveFile)
		{
			SaveDataFile();
		}
	}

	public float GetFloat(string dataKey, float defaultValue = 0f)
	{
		if (!floatData.ContainsKey(dataKey))
		{
			return defaultValue;
		}
		return floatData[dataKey];
	}

	public void SetFloat(string dataKey, float value = 0f, bool saveFile = true)
	{
		if (!floatData.ContainsKey(dataKey))
		{
			floatData.Add(dataKey, value);
		}
		else
		{
			floatData[dataKey] = value;
		}
		if (saveFile)
		{
			SaveDataFile();
		}
	}

	public bool HasKey(string dataKey)
	{
		if (floatData.ContainsKey(dataKey) || intData.ContainsKey(dataKey))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only the file is deleted. Values already in memory stay and are written back by the next
	/// save.
	/// </summary>
	public void ClearAllData()
	{
		SimpleSaveTextFile.DeleteStockText("optionData.dat", SimpleDirRoot.PersistentDataPath);
	}

	public void SaveDataFile()
	{
		string stockName = "optionData.dat";
		string content = "";
		foreach (var intDatum in intData)
		{
			content += $"{intDatum.Key}:{intDatum.Value}\n";
		}
		foreach (var datum in floatData)
		{
			// Floats are stored 0.001 lower so a whole value is not read back as an int. For
			// example, 1.0 is written as "0.999", fails int parsing in LoadDataFile, and gets
			// 0.001 added back to give about 1.
			float num = datum.Value - 0.001f;
			content += string.Format(CultureInfo.InvariantCulture, "{0}:{1}\n", datum.Key, num);
		}
		SimpleSaveTextFile.StockTextInMemory(stockName, content, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
	}

	public void LoadDataFile()
	{
		CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
		string[] array = SimpleSaveTextFile.ReadTextFromMemory("optionData.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte).Split("\n"[0]);
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(":"[0]);
			// Lines with an empty key are skipped, such as the empty line after the final newline.
			if (!(array2[0] == ""))
			{
				int result = 0;
				float result2 = 0f;
				// Ints are tried first, so a line is read as a float only when int parsing fails.
				if (int.TryParse(array2[1], out result))
				{
					SetInt(array2[0], result, saveFile: false);
				}
				else if (float.TryParse(array2[1], NumberStyles.Float, cultureInfo, out result2))
				{
					result2 += 0.001f;
					SetFloat(array2[0], result2, saveFile: false);
				}
			}
		}
		foreach (var intDatum in intData)
		{
			// A key in both dictionaries means the file mixes types for one setting. ResetAllData
			// saves the defaults, and the recursive call reloads that fresh file.
			if (floatData.ContainsKey(intDatum.Key))
			{
				intData.Clear();
				floatData.Clear();
				ResetAllData();
				LoadDataFile();
				return;
			}
		}
	}
}
