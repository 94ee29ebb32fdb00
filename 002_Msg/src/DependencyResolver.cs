using System.Collections;

/// <summary>
/// Applies at boot the settings kept from earlier plays: the content server tag that the server
/// selector stores.
/// </summary>
public static class DependencyResolver
{
	public static void ResolveConfig()
	{
		var tag = PrefsFormatter.GetString("CfsTag.2", "");
		if (!string.IsNullOrEmpty(tag))
		{
			GameSetting.CfsTag = tag;
		}
	}

	/// <summary>
	/// Once the prefs are readable, applies them again: the boot selectors may have changed them.
	/// </summary>
	public static IEnumerator ResolveConfigCoroutine()
	{
		while (!PrefsFormatter.Initialized)
		{
			yield return null;
		}
		ResolveConfig();
	}
}
