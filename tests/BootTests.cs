using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The boot scene, its title and server selectors.
public class BootTests : IDisposable
{
	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));

	public BootTests()
	{
		World.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", tmp_);
		// The shipped Data/ at the repo root: sheets, views, the server list.
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "../../../../Data"));
		PlayerPrefs.Reload();
		InitializeScene.TitleSelectorEnabled = true;
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
	}

	public void Dispose()
	{
		InitializeScene.TitleSelectorEnabled = true;
		GameSetting.DrNativeEnabled = false;
		Hid.Enabled = true;
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
		PlayerPrefs.Reload();
		if (Directory.Exists(tmp_)) Directory.Delete(tmp_, true);
	}

	[Fact]
	public void FirstRunStoryToCharacterPickThenLaterRunToMenu()
	{
		var exceptions = new System.Collections.Generic.List<string>();
		Application.LogCallback log = (message, stack, type) => { if (type == LogType.Exception) exceptions.Add(message); };
		Application.logMessageReceived += log;
		try
		{
			// The first-run question and options; the title's key plays the first-run story up to the tutorial battle.
			Program.Start("InitializeScene");
			Run("wait EmptyPage(Clone) 1000000", "run 60", "click FullScreenButton", "wait DraFirstTimeOption(Clone) 2000", "click ApplyingBtn",
				"wait DraTitle(Clone) 3000", "run 200", "key Space", "wait BattleModal(Clone) 20000");
			Assert.True(EventManager.Instance.HasPlayedTutorialEvent(TutorialEvent.Titles.EventBattle));
			Assert.False(EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.MonokumasSteak));
			// The battle won by attacks; the rest of the story, then the character pick.
			const string battle = "Browser(Clone)/PageTop/BattleModal(Clone)";
			for (int round = 0; round < 30 && GameObject.Find(battle) != null; round++)
				foreach (string line in new[] { "run 60", "click " + battle + "/ConsoleCommands/ConsoleNormalAttackBtn", "click " + battle + "/TouchNormalAttackBtn", "run 60",
					"click " + battle + "/Enemy0/SelectArea", "click " + battle + "/Enemy1/SelectArea", "click " + battle + "/Enemy2/SelectArea" })
					Program.Command(line);
			Run("wait SelectCharacter(Clone) 3000");
			Assert.True(EventManager.Instance.HasPlayedTutorialEvent(TutorialEvent.Titles.TrainMode));

			// A later run: the title's key opens the main menu.
			World.Reset();
			Program.Start("InitializeScene");
			Run("wait DraTitle(Clone) 1000000", "run 200", "key Space", "wait DraMenu(Clone) 3000");
			Assert.Empty(exceptions);
		}
		finally { Application.logMessageReceived -= log; }
	}

	[Fact]
	public void TitleSelectorAutostartsFromPrefsAndSavesItsToggles()
	{
		PlayerPrefs.SetInt("InitializeTitleSelector.Autostart", 1);
		PlayerPrefs.SetInt("InitializeTitleSelector.UseDLL", 1);
		var selector = TitleSelector();
		Loop.Run(90); // past InitializeTitleSelector.Timeout
		Assert.True(selector.AutostartToggle.isOn);
		Assert.False(selector.Locked);
		Assert.False(selector.gameObject.activeSelf);
		Assert.True(GameSetting.DrNativeEnabled);

		World.Reset();
		PlayerPrefs.SetInt("InitializeTitleSelector.Autostart", 0);
		selector = TitleSelector();
		Loop.Run(120);
		Assert.True(selector.Locked);
		selector.UsePadToggle.isOn = true;
		selector.UseDLLToggle.isOn = false;
		selector.OnStartButtonClick();
		Assert.False(selector.Locked);
		Assert.Equal(1, PlayerPrefs.GetInt("InitializeTitleSelector.UsePad"));
		Assert.False(GameSetting.DrNativeEnabled);
		Assert.False(GameSetting.HidePadUi);
	}

	[Fact]
	public void ServerSelectorStoresTheChosenTagAsCfsTag()
	{
		string list = Path.Combine(tmp_, "host_list_drs3.txt");
		Directory.CreateDirectory(tmp_);
		File.WriteAllText(list, "first,a\n\nsecond,b\n");
		string url = GameSetting.HostListUrl;
		GameSetting.HostListUrl = new Uri(list).AbsoluteUri;
		try
		{
			var go = new GameObject("ServerSelector");
			go.SetActive(false);
			var selector = go.AddComponent<InitializeServerSelector>();
			Placeholders.Fill(selector, 0);
			selector.ScrollList.Owner = go;
			selector.ScrollList.ScrollRect.content = new GameObject("Content", typeof(RectTransform)).GetComponent<RectTransform>();
			// The scene's list item: an image with a text.
			selector.ItemPool.gameObject.AddComponent<Image>();
			new GameObject("Text").AddComponent<TMPro.TextMeshProUGUI>().transform.SetParent(selector.ItemPool.transform, false);
			go.SetActive(true);
			Assert.False(go.activeSelf);
			selector.Init();
			for (var clock = System.Diagnostics.Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 10 && selector.ScrollList.Items.Count == 0;) { Loop.Step(); System.Threading.Thread.Sleep(1); }
			Assert.Equal(3, selector.ScrollList.Items.Count);
			selector.OnItemClick(new GameObject("Item:2"));
			Assert.Equal("drs3-b", PrefsFormatter.GetString("CfsTag.2", null));
			selector.OnItemClick(new GameObject("Item:0"));
			Assert.Equal("", PrefsFormatter.GetString("CfsTag.2", null));
		}
		finally { GameSetting.HostListUrl = url; }
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Command(line), line);
	}

	static InitializeTitleSelector TitleSelector()
	{
		var go = new GameObject("TitleSelector");
		go.SetActive(false);
		var selector = go.AddComponent<InitializeTitleSelector>();
		Placeholders.Fill(selector, 0);
		// The scene's region, resolution and platform choices.
		selector.RegionToggles = new[] { new GameObject("Region:0").AddComponent<Toggle>() };
		selector.ResolutionToggles = new[] { new GameObject("Resolution:0").AddComponent<Toggle>() };
		selector.PlatformToggles = new[] { new GameObject("Platform:0").AddComponent<Toggle>() };
		go.SetActive(true);
		return selector;
	}
}
