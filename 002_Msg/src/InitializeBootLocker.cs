using UnityEngine;

/// <summary>
/// The lock screen in front of the boot. Once unlocked it stays unlocked on later starts.
/// </summary>
public class InitializeBootLocker : MonoBehaviour
{
	private const string unlockedKey_ = "InitializeBootLocker.Unlocked";

	public bool Locked { get; private set; } = true;

	public bool IsUnlockedByLastPlay()
	{
		return PlayerPrefs.GetInt(unlockedKey_, 0) == 1;
	}

	public void Unlock()
	{
		Locked = false;
		PlayerPrefs.SetInt(unlockedKey_, 1);
		PlayerSlot.Flush();
		gameObject.SetActive(false);
	}
}
