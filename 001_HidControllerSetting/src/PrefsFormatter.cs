using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs; PlayerSlot.Flush writes them out. On this platform
/// the prefs are read at once, so they are always initialized.
/// </summary>
public static class PrefsFormatter
{
	public static bool Initialized
	{
		get { return true; }
	}

	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
