using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Game;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class DebugMenuTests : IDisposable
{
	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "debug-menu-tests-" + Guid.NewGuid().ToString("N"));

	public DebugMenuTests()
	{
		Directory.CreateDirectory(Path.Combine(tmp_, "master"));
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", tmp_);
		World.Reset();
		InputState.Clear();
	}

	public void Dispose()
	{
		ForgetMasterFiles();
		G.UnloadAll();
		GameSetting.UseEffectAbFile = true;
		Directory.Delete(tmp_, true);
	}

	static void ForgetMasterFiles()
	{
		typeof(G).GetField("filenameDict_", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>The menu rows as master data, read back by G.LoadAll.</summary>
	void LoadMenu(params (string name, string action, string shortcut)[] rows)
	{
		var ms = new MemoryStream();
		foreach (var r in rows)
		{
			var m = new Master.DebugMenuInfo { Name = r.name, Action = r.action ?? "", Shortcut = r.shortcut ?? "" };
			var b = new byte[m.SerializedSize];
			m.WriteTo(b, 0, b.Length);
			ms.WriteByte(10);
			for (uint v = (uint)b.Length; ; v >>= 7)
			{
				if (v < 0x80) { ms.WriteByte((byte)v); break; }
				ms.WriteByte((byte)(v | 0x80));
			}
			ms.Write(b, 0, b.Length);
		}
		File.WriteAllBytes(Path.Combine(tmp_, "master", "m_DebugMenuInfo.pb"), ms.ToArray());
		RogueFileSystem.Init(new IFileSystem[] { new DirectFileSystem(tmp_) });
		G.FileSystem = RogueFileSystem.Instance;
		ForgetMasterFiles();
		G.LoadAll();
	}

	static void Click(string item)
	{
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

	[Fact]
	public void MenuTreeOpensAndMedalCheatChangesCoins()
	{
		LoadMenu(("Cheat", null, null), ("*Medal", "ScVendingCoin", null), ("Effect", "ScEffect", null));
		SimpleSaveTextFile.DeleteStockText("CoinData.dat");
		var coins = new GameObject("Coins").AddComponent<DRACoinManager>();
		coins.DoInit();
		InitializeDebugMenu.Init();
		var menu = DebugMenu.Instance;
		menu.ShowButton.onClick.Invoke();
		Assert.True(menu.MenuPanel.activeSelf);
		Click("Cheat");
		Click("Medal");
		Assert.Equal("SCテスト", menu.MenuPanel.name);
		Click("モノミメダル+100");
		Click("モノミメダル+100");
		Assert.Equal(200, coins.GetDataByEnum(CoinType.Monomi));
		Click("全メダルMAX");
		Assert.Equal(99999, coins.GetDataByEnum(CoinType.Monomi));
		Assert.Equal(99999, coins.GetDataByEnum(CoinType.GoldMonokuma));
		Click("全メダル消す");
		Assert.Equal(0, coins.GetDataByEnum(CoinType.Monokuma));
		Assert.Contains("Monomi:0", SimpleSaveTextFile.ReadTextFromMemory("CoinData.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));

		menu.OnHideButtonClick();
		Assert.False(menu.MenuPanel.activeSelf);
		menu.ShowButton.onClick.Invoke();
		Assert.NotNull(menu.MenuPanel.transform.Find("Effect"));
	}

	[Fact]
	public void HudItemTogglesTheDebugHud()
	{
		// the HUD prefab keeps each text on a panel of its own
		var prefab = Placeholders.Prefab("DebugHud").GetComponent<DebugHud>();
		foreach (var text in new Component[] { prefab.FileNameText, prefab.RaycastInfoText })
		{
			if (text.transform.parent != prefab.transform) continue;
			var panel = new GameObject(text.name + "Panel", typeof(RectTransform));
			panel.transform.SetParent(prefab.transform, false);
			text.transform.SetParent(panel.transform, false);
		}
		LoadMenu(("Hud", "ShowDebugHud", null), ("Rays", "LogRayCast", null));
		InitializeDebugMenu.Init();
		DebugMenu.Instance.ShowButton.onClick.Invoke();
		Click("Hud");
		Loop.Run(2);
		var hud = DebugHud.Instance;
		Assert.True(hud.gameObject.activeInHierarchy);
		Assert.True(hud.FileNameText.transform.parent.gameObject.activeSelf);
		Assert.False(hud.RaycastInfoText.transform.parent.gameObject.activeSelf);
		Click("Rays");
		Assert.False(hud.gameObject.activeSelf);
		Click("Rays");
		Assert.True(hud.gameObject.activeSelf && hud.RaycastInfoText.transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void SaveToolAndRainbowListsReachTheirTargets()
	{
		LoadMenu(("Saves", "ScGameDataClear", null), ("Rainbow", "TmpTest", null));
		SimpleSaveTextFile.StockTextInMemory("FirstTimeIkusei.dat", "1");
		SimpleSaveTextFile.StockTextInMemory("FirstOptionSettings.dat", "1");
		var rainbow = new GameObject("Rainbow").AddComponent<MMYRainbow>();
		rainbow.RainbowObj = new GameObject("Arc");
		rainbow.RainbowObj.transform.position = new Vector3(1, 2, 3);
		Loop.Step();
		InitializeDebugMenu.Init();
		DebugMenu.Instance.ShowButton.onClick.Invoke();
		Click("Saves");
		Click("育成チュートリアルデータを全消去");
		Assert.False(SimpleSaveTextFile.CheckStockTextExists("FirstTimeIkusei.dat"));
		Assert.Equal("1", SimpleSaveTextFile.ReadTextFromMemory("FirstOptionSettings.dat"));

		DebugMenu.Instance.OnHideButtonClick();
		DebugMenu.Instance.ShowButton.onClick.Invoke();
		Click("Rainbow");
		Click("Move Rainbow right");
		Click("Move Rainbow up");
		Assert.Equal(new Vector3(6, 7, 3), rainbow.RainbowObj.transform.position);
		Click("Close RainBow");
		Assert.False(rainbow.RainbowObj.activeSelf);
		Click("Reset Rainbow position");
		Assert.Equal(new Vector3(1, 2, 3), rainbow.RainbowObj.transform.position);
		SimpleSaveTextFile.DeleteStockText("FirstOptionSettings.dat");
	}

	[Fact]
	public void ShortcutRunsItsAction()
	{
		LoadMenu(("Tools", null, null), ("*Log", "DebugLog", "F5"));
		InitializeDebugMenu.Init();
		var menu = DebugMenu.Instance;
		menu.Show(true);
		var logView = menu.Log.transform.parent.gameObject;
		bool shown = logView.activeSelf;
		Msg.DebugLog.LogEnabled = false;
		InputState.Press(KeyCode.F5);
		Assert.NotEqual(shown, logView.activeSelf);
		Assert.True(Msg.DebugLog.LogEnabled);
		menu.Show(false);
		InputState.Press(KeyCode.F5);
		Assert.NotEqual(shown, logView.activeSelf);
		Msg.DebugLog.LogEnabled = false;
	}

	[Fact]
	public void RowSkippingALevelIsRejected()
	{
		LoadMenu(("A", null, null), ("**Deep", "DebugLog", null));
		Assert.Throws<Exception>(() => GameDebugMenuListener.Init());
	}

	[Fact]
	public void EffectPickedInTheMenuSpawnsFromItsDataRow()
	{
		var data = new GameObject("EffectData").AddComponent<EffectDataManager>();
		data.DataProcess("Id,Name,Material,Texture,Life,FPS,GX,GY,Scale,PScale,Proto,Sub\n"
			+ "1,Fx_Star,FxMat,FxTex,0.5,,4,2,,,0,2\n"
			+ "2,Fx_Spark,FxMat,FxTex,1,,,,,,0,");
		Assert.Equal(new List<int> { 2 }, data.GetParticleDataByParticleName("Fx_Star").SubParticleIdList);
		Assert.Null(data.GetParticleDataByParticleName("None"));

		var proto = new GameObject("Particle", typeof(RectTransform));
		proto.AddComponent<ParticleSystem>();
		proto.AddComponent<UiParticles.UiParticles>();
		var child = new GameObject("Sub", typeof(RectTransform));
		child.AddComponent<ParticleSystem>();
		child.AddComponent<UiParticles.UiParticles>();
		child.transform.SetParent(proto.transform, false);
		var spawner = new GameObject("Effects").AddComponent<EffectSpawnManager>();
		spawner.AllEffectParticlePrototype = new[] { proto.AddComponent<PoolBehaviour>() };
		spawner.AllEffectMaterials = new[] { new Material(Shader.Find("Sprites/Default")) { name = "FxMat" } };
		var tex = new Texture2D(1, 1) { name = "FxTex" };
		spawner.AllEffectTextures = new Texture[] { tex };
		spawner.InGameNormalEffects = new PoolBehaviour[0];
		GameSetting.UseEffectAbFile = false;
		spawner.DoInit();

		LoadMenu(("Effect", "ScEffect", null));
		InitializeDebugMenu.Init();
		DebugMenu.Instance.ShowButton.onClick.Invoke();
		Click("Effect");
		Click("Fx_Star");
		Assert.False(DebugMenu.Instance.MenuPanel.activeSelf);
		var spawned = FindClone(proto);
		Assert.NotNull(spawned);
		Assert.True(spawned.activeSelf);
		Assert.Same(tex, spawned.GetComponent<UiParticles.UiParticles>().material.GetTexture("_MainTex"));
		Assert.Equal(1f, spawned.transform.GetChild(0).GetComponent<ParticleSystem>().main.startLifetime.constant);
		Loop.Run(50);
		Assert.True(spawned);
		Loop.Run(20);
		Assert.False(spawned);
	}

	static GameObject FindClone(GameObject proto)
	{
		foreach (var ps in UnityEngine.Object.FindObjectsOfType<ParticleSystem>())
			if (ps.gameObject != proto && ps.transform.parent == null) return ps.gameObject;
		return null;
	}

	[Fact]
	public void EngineFontListPicksTheLanguageFont()
	{
		var fonts = FontManager.Instance;
		var gothic = new FontManager.FontData { fontAsset = ScriptableObject.CreateInstance<TMPro.TMP_FontAsset>(), outlineWidth = 0.2f };
		fonts.ProFontJp = new Dictionary<string, FontManager.FontData> { ["Gothic"] = new FontManager.FontData { fontAsset = gothic.fontAsset } };
		fonts.ProFontEn = new Dictionary<string, FontManager.FontData> { ["Gothic"] = gothic };
		fonts.SetProFont(Master.LangType.Us);
		var list = new Msg.SpriteTextList();
		var info = new Msg.SpriteTextList.Types.FontInfo();
		foreach (char c in "Gothic") info.FontName.Add(c);
		list.Fonts.Add(info);
		list.Fonts.Add(new Msg.SpriteTextList.Types.FontInfo());
		list.Process();
		Loop.Step();
		Assert.Equal("Gothic", fonts.GetFontName(FontManager.FontGroup.SpriteText, 0));
		Assert.Equal(0.2f, fonts.GetFontData(FontManager.FontGroup.SpriteText, 0).outlineWidth);
		Assert.Same(fonts.DummyTextMeshPro.font, fonts.GetFontData(FontManager.FontGroup.SpriteText, 1).fontAsset);
		Assert.Same(fonts.DummyTextMeshPro.font, fonts.GetFontData(FontManager.FontGroup.SpriteText, 5).fontAsset);
	}

	[Fact]
	public void SpriteShaderFollowsOverrideThenFlashType()
	{
		var shaders = ShaderManager.Instance;
		var spr = new Msg.SpriteList.Types.SpriteInfo { SrdPath = "ui/br_window.srd", FilePath = "tex" };
		spr.Shader.PixelShaderName = "sp_glow.pcg";
		spr.Shader.FlashPixelShaderType = (Msg.FlashPixelShaderType)1;
		Assert.Equal("DRS/sp_glow", shaders.GetShader(spr).name);
		spr.Shader.ExShaderParam = 1;
		Assert.Equal("DRS/sp_glow_alpha", shaders.GetShader(spr).name);
		spr.Shader.PixelShaderName = "";
		spr.SrdPath = "ui/other.srd";
		Assert.Equal("DRS/game_flash_pixel_shader_n_c_ct_1", shaders.GetShader(spr).name);
		Assert.Same(shaders.GetShader(spr), shaders.GetShader(spr));
		ShaderManager.UseSpShader = false;
		try { Assert.Null(shaders.GetShader(spr)); }
		finally { ShaderManager.UseSpShader = true; }
	}
}
