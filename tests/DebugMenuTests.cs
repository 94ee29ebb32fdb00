/*
 * Tests of the debug menu built from the DebugMenuInfo master rows. The large test boots to the
 * title, clicks through every row that has an action, then checks single rows' effects on saves,
 * scene tests, cheats, data recovery and the key shortcuts. LoadMenu writes its own rows into a
 * master file and reloads G, so GameDebugMenuListener.Init can be shown rejecting a badly nested
 * list. Click and Items read the menu panel's active children by name. The font and shader tests
 * check FontManager's fallback and ShaderManager's shader choice, and Dispose puts back the static
 * settings the tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Game;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class DebugMenuTests : IDisposable
{
	/// <summary>
	/// A unique folder per instance; the constructor creates its master subfolder, which is where
	/// LoadMenu writes.
	/// </summary>
	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "debug-menu-tests-" + Guid.NewGuid().ToString("N"));

	public DebugMenuTests()
	{
		Directory.CreateDirectory(Path.Combine(tmp_, "master"));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", tmp_);
		World.Reset();
		PlayerPrefs.Reload();
		InputState.Clear();
	}

	public void Dispose()
	{
		// The static switches that menu rows or tests flip are reset here, the environment
		// variable is cleared and PlayerPrefs reloaded, so later tests inherit none of them. The
		// chained assignment sets all three flags to false.
		ForgetMasterFiles();
		G.UnloadAll();
		GameSetting.UseEffectAbFile = true;
		GameSetting.EnableDownload = GameSetting.DrNativeEnabled = DraEventDramaView.AutoSkip = false;
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		PlayerPrefs.Reload();
		Directory.Delete(tmp_, true);
	}

	static void ForgetMasterFiles()
	{
		// Sets G's private static filenameDict_ to null by reflection. LoadMenu calls this between
		// swapping G's file system and G.LoadAll, and Dispose calls it so the next test does not
		// start with this test's value.
		typeof(G).GetField("filenameDict_", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>The menu rows as master data, read back by G.LoadAll.</summary>
	void LoadMenu(params (string name, string action, string shortcut)[] rows)
	{
		// Missing action or shortcut values become empty strings.
		var ms = new MemoryStream();
		foreach (var r in rows)
		{
			var m = new Master.DebugMenuInfo { Name = r.name, Action = r.action ?? "", Shortcut = r.shortcut ?? "" };
			var b = new byte[m.SerializedSize];
			m.WriteTo(b, 0, b.Length);
			// Each row is written as the byte 10, then its length as a base-128 varint (low seven
			// bits first, high bit set on every byte but the last; a 300-byte row gives 0xAC then
			// 0x02), then the row's bytes.
			ms.WriteByte(10);
			for (uint v = (uint)b.Length; ; v >>= 7)
			{
				if (v < 0x80) { ms.WriteByte((byte)v); break; }
				ms.WriteByte((byte)(v | 0x80));
			}
			ms.Write(b, 0, b.Length);
		}
		File.WriteAllBytes(Path.Combine(tmp_, "master", "m_DebugMenuInfo.pb"), ms.ToArray());
		// The file system is pointed at the temp folder before G's cached field is cleared and
		// G.LoadAll reads the new file.
		RogueFileSystem.Init(new IFileSystem[] { new DirectFileSystem(tmp_) });
		G.FileSystem = RogueFileSystem.Instance;
		ForgetMasterFiles();
		G.LoadAll();
	}

	static void Click(string item)
	{
		// Only an active child with exactly this name is clicked, the first one found; if none
		// matches, the exception names the item so a missing row fails the test plainly.
		var panel = DebugMenu.Instance.MenuPanel.transform;
		for (int i = 0; i < panel.childCount; i++)
		{
			var child = panel.GetChild(i);
			if (child.name == item && child.gameObject.activeSelf)
			{
				child.GetComponent<Button>().onClick.Invoke();
				return;
			}
		}
		throw new Exception("no menu item " + item);
	}

	internal static string[] Items()
	{
		var panel = DebugMenu.Instance.MenuPanel.transform;
		// HideButton is always present and is left out, so the list holds only the menu's rows.
		return Enumerable.Range(0, panel.childCount).Select(i => panel.GetChild(i).gameObject).Where(g => g.activeSelf && g.name != "HideButton").Select(g => g.name).ToArray();
	}

	[Fact]
	public void MenuFromItsShowButtonRunsEachMasterRow()
	{
		LinkTests.StartToTheTitleWithTheEngine(); // the engine stand-in answers the rows' requests
		var menu = DebugMenu.Instance;
		Assert.False(menu.MenuPanel.activeSelf);
		Assert.False(menu.Log.transform.parent.gameObject.activeSelf); // the Log row's one click shows it
		Program.Command("click ShowButton");
		Assert.Equal(new[] { "Cheat", "Saves", "View", "Carddess", "Tests", "SceneTest", "Scene", "Effect", "Back" }, Items());
		// every row with an action runs from the menu, reached through its parents' rows, and none throws
		var parents = new List<string>();
		var exceptions = new List<string>();
		// Any exception logged while the rows run is collected; the handler is removed in the
		// finally block so later tests keep no reference to it.
		Application.LogCallback log = (message, stack, type) => { if (type == LogType.Exception) exceptions.Add(message); };
		Application.logMessageReceived += log;
		try
		{
			foreach (var row in G.DebugMenuInfos)
			{
				// Leading '*' characters give the depth. After "A" and "*B", the row "**C" has
				// depth 2, so parents keeps A and B and becomes A, B, C. A row that skips a level
				// would make RemoveRange's count negative and throw.
				int depth = row.Name.TakeWhile(c => c == '*').Count();
				parents.RemoveRange(depth, parents.Count - depth);
				parents.Add(row.Name.Substring(depth));
				// Rows with an empty Action only lead to submenus. For each row with an action,
				// the menu is hidden, shown again from ShowButton, and walked from the top along
				// parents, which ends with the row itself.
				if (row.Action == "") continue;
				Click("HideButton");
				Assert.False(menu.MenuPanel.activeSelf);
				Program.Command("click ShowButton");
				foreach (var name in parents) Click(name);
				Loop.Run(2);
			}

			// The engine's answers: a line of its log in the Log row's panel (the rows above switched it on), the brain-drive
			// minigame for its scene test, the catch game for the Scene row's chapter 1, each drawn until it ends.
			Loop.Run(60);
		}
		finally { Application.logMessageReceived -= log; }
		Assert.Empty(exceptions);
		Assert.True(DraEventDramaView.AutoSkip); // the Cheat row's AutoSkip switched the drama view's talk skip on
		Assert.Contains("C++: carddess: coin max", menu.Log.text);
		Click("HideButton");
		Program.Command("click ShowButton");
		Assert.True(menu.Log.transform.parent.gameObject.activeSelf);
		Click("Saves");
		Click("Import");
		Click("blank"); // the shipped save template
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "SAVE-DATA00.dat")));
		Click("HideButton");
		Program.Command("click ShowButton");
		Click("SceneTest");
		Click("BrainDrive");
		Loop.Run(5);
		var drive = BrainDriveGame.Instance.transform;
		Assert.Equal(4, drive.childCount); // the car and three road pieces
		Assert.Equal("Player:brain_drive_car", drive.GetChild(0).name);
		Loop.Run(40);
		// Forty frames later the game has removed every child it made.
		Assert.Equal(0, drive.childCount);
		Program.Command("click ShowButton");
		Click("Scene");
		Click("1: Chapter 1");
		Loop.Run(30);
		var catchModel = CatchGame.Instance.objectPlaces.transform;
		// Exactly one object place is expected, and it must be active.
		Assert.True(Assert.Single(Enumerable.Range(0, catchModel.childCount).Select(catchModel.GetChild)).gameObject.activeSelf);
		Loop.Run(40);
		Assert.Equal(0, catchModel.childCount);

		Click("HideButton");
		Program.Command("click ShowButton");
		Click("Tests");
		Click("SC"); // the SC test tree, whose board entry leads to the dice
		Assert.Contains("育成", Items());
		Click("HideButton");
		Program.Command("click ShowButton");
		Click("Cheat");
		Click("Medal");
		int medals = DRACoinManager.Instance.GetDataByEnum(CoinType.Monomi);
		Click("モノミメダル+100");
		Assert.Equal(medals + 100, DRACoinManager.Instance.GetDataByEnum(CoinType.Monomi));
		Click("HideButton");
		Program.Command("click ShowButton");
		Click("Saves");
		Click("SaveData");
		Click("古い分散データをまとめて読み込む"); // the old files' recovery inits the coins again from the save
		Assert.Equal(medals + 100, DRACoinManager.Instance.GetDataByEnum(CoinType.Monomi));
		SimpleSaveTextFile.SaveFileBase("CoinData.dat", "Monomi:7\n"); // an old file in the save folder, its name typed
		Assert.True(Program.Command("type DebugMenu(Clone)/RecoverData CoinData.dat"));
		Program.Command("click ShowButton");
		Click("古い分散データをまとめて読み込む");
		// With CoinData.dat's name typed into RecoverData, the recovery row reads that file, so
		// the count becomes its 7 instead of the saved value.
		Assert.Equal(7, DRACoinManager.Instance.GetDataByEnum(CoinType.Monomi));

		SimpleSaveTextFile.StockTextInMemory("FirstTimeIkusei.dat", "1");
		Program.Command("key F2"); // the wipes' shortcut
		Click("育成チュートリアルデータを全消去");
		Assert.False(SimpleSaveTextFile.CheckStockTextExists("FirstTimeIkusei.dat"));

		Program.Command("key F3"); // the HUD with its file-name panel
		Loop.Run(2);
		Assert.True(DebugHud.Instance.gameObject.activeInHierarchy);
		Assert.True(DebugHud.Instance.FileNameText.transform.parent.gameObject.activeSelf);
		Assert.False(DebugHud.Instance.RaycastInfoText.transform.parent.gameObject.activeSelf);

		var logPanel = menu.Log.transform.parent.gameObject;
		bool shown = logPanel.activeSelf;
		Program.Command("key F9"); // the log shows or hides on its own panel
		Assert.NotEqual(shown, logPanel.activeSelf);
		Assert.True(menu.gameObject.activeSelf);

		Program.Command("key F8"); // the effect from its data row
		Click("Fx_Star");
		Assert.False(menu.MenuPanel.activeSelf);
		Loop.Run(5);
		var spawned = UnityEngine.Object.FindObjectsOfType<UiParticles.UiParticles>().Select(p => p.gameObject).Where(g => g.activeInHierarchy).ToList();
		Assert.Single(spawned);
		Loop.Run(60);
		// A destroyed Unity object compares as false, so this asserts that the effect destroyed
		// itself within 60 frames.
		Assert.False(spawned[0]);
		Msg.DebugLog.LogEnabled = false;
		Application.Quit();
	}

	[Fact]
	public void RowSkippingALevelIsRejected()
	{
		// "A" is at depth 0 and "**Deep" at depth 2, skipping level 1, which Init must reject.
		LoadMenu(("A", null, null), ("**Deep", "DebugLog", null));
		Assert.Throws<Exception>(() => GameDebugMenuListener.Init());
	}

	[Fact]
	public void EngineFontListPicksTheLanguageFont()
	{
		var fonts = FontManager.Instance;
		var gothic = new FontManager.FontData { fontAsset = ScriptableObject.CreateInstance<TMPro.TMP_FontAsset>(), outlineWidth = 0.2f };
		fonts.ProFontJp = new Dictionary<string, FontManager.FontData> { ["Gothic"] = new FontManager.FontData { fontAsset = gothic.fontAsset } };
		fonts.ProFontEn = new Dictionary<string, FontManager.FontData> { ["Gothic"] = gothic };
		// LangType.Us selects ProFontEn, whose Gothic entry carries the 0.2 outline that
		// ProFontJp's entry lacks.
		fonts.SetProFont(Master.LangType.Us);
		var list = new Msg.SpriteTextList();
		var info = new Msg.SpriteTextList.Types.FontInfo();
		// The font name is given one character at a time; the second FontInfo has no name at all.
		foreach (char c in "Gothic") info.FontName.Add(c);
		list.Fonts.Add(info);
		list.Fonts.Add(new Msg.SpriteTextList.Types.FontInfo());
		list.Process();
		Loop.Step();
		Assert.Equal("Gothic", fonts.GetFontName(FontManager.FontGroup.SpriteText, 0));
		Assert.Equal(0.2f, fonts.GetFontData(FontManager.FontGroup.SpriteText, 0).outlineWidth);
		// Index 1, the nameless entry, and index 5, past the two entries, both fall back to
		// DummyTextMeshPro's font.
		Assert.Same(fonts.DummyTextMeshPro.font, fonts.GetFontData(FontManager.FontGroup.SpriteText, 1).fontAsset);
		Assert.Same(fonts.DummyTextMeshPro.font, fonts.GetFontData(FontManager.FontGroup.SpriteText, 5).fontAsset);
	}

	[Fact]
	public void SpriteShaderFollowsOverrideThenFlashType()
	{
		var shaders = ShaderManager.Instance;
		var spr = new Msg.SpriteList.Types.SpriteInfo { SrdPath = "ui/br_window.srd", FilePath = "tex" };
		spr.Shader.PixelShaderName = "sp_glow.pcg";
		spr.Shader.FlashPixelShaderType = Msg.FlashPixelShaderType.PixelShaderTypeTexture;
		// With a PixelShaderName override, the ".pcg" name maps to "DRS/sp_glow", and
		// ExShaderParam 1 adds "_alpha". Once the override is empty and the srd path changed, the
		// name follows the flash pixel shader type instead, and repeated lookups return the same
		// Shader instance.
		Assert.Equal("DRS/sp_glow", shaders.GetShader(spr).name);
		spr.Shader.ExShaderParam = 1;
		Assert.Equal("DRS/sp_glow_alpha", shaders.GetShader(spr).name);
		spr.Shader.PixelShaderName = "";
		spr.SrdPath = "ui/other.srd";
		Assert.Equal("DRS/game_flash_pixel_shader_n_c_ct_1", shaders.GetShader(spr).name);
		Assert.Same(shaders.GetShader(spr), shaders.GetShader(spr));
		// UseSpShader is static, so it is restored in the finally block even if the assertion
		// fails.
		ShaderManager.UseSpShader = false;
		try { Assert.Null(shaders.GetShader(spr)); }
		finally { ShaderManager.UseSpShader = true; }
	}
}
