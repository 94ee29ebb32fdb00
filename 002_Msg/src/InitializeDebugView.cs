using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build and data settings, shown on the boot screen while the debug menu is enabled.
/// </summary>
public class InitializeDebugView : MonoBehaviour
{
	public Text Text;

	public void Redraw()
	{
		gameObject.SetActive(GameSetting.DebugMenuEnabled);
		Text.text = string.Format("{0} {1} #{2} {3}\nplatform: {4}\ncfs: {5} {6}\ndata: {7} {8}",
			GameSetting.BuildVersion, GameSetting.BuildType, GameSetting.BuildNumber, GameSetting.CommitId,
			ResourceCache.PlatformDir(), GameSetting.CfsUrl, GameSetting.CfsTag,
			InitializeScene.DataVersion, InitializeScene.DataCommitId);
	}
}
