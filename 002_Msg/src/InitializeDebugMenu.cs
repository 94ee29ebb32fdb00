/// <summary>
/// Opens the debug menu's root tree from the DebugMenuInfo master data, once that is loaded.
/// </summary>
public static class InitializeDebugMenu
{
	public static void Init()
	{
		if (Game.G.DebugMenuInfos != null)
		{
			GameDebugMenuListener.Init();
		}
	}
}
