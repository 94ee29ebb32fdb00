using UnityEngine;

/// <summary>
/// The save slot behind PlayerPrefs and PrefsFormatter.
/// </summary>
public static class PlayerSlot
{
	/// <summary>
	/// Writes every prefs value set so far, through PrefsFormatter or PlayerPrefs.
	/// </summary>
	public static void Flush()
	{
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Empties the slot and writes it out empty.
	/// </summary>
	public static void DeleteFile()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
}
