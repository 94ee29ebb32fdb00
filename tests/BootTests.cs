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
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
	}

	public void Dispose()
	{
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
			foreach (string line in new[] { "run 120", "click UseOfflineDataToggle", "click StartButton" }) Program.Command(line); // the boot selector: online sheets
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
			foreach (string line in new[] { "run 120", "click StartButton" }) Program.Command(line); // the boot selector keeps its toggles
			Run("wait DraTitle(Clone) 1000000", "run 200", "key Space", "wait DraMenu(Clone) 3000");
			Assert.Empty(exceptions);
		}
		finally { Application.logMessageReceived -= log; }
	}

	[Fact]
	public void TitleSelectorHoldsTheBootSavesItsTogglesAndAutostartsALaterRun()
	{
		Program.Start("InitializeScene");
		Run("run 120");
		var selector = UnityEngine.Object.FindObjectOfType<InitializeTitleSelector>();
		Assert.True(selector.Locked);
		Assert.Null(GameObject.Find("EmptyPage(Clone)"));
		Run("click UsePadToggle", "click AutostartToggle", "click StartButton");
		Assert.False(selector.Locked);
		Assert.Equal(1, PlayerPrefs.GetInt("InitializeTitleSelector.UsePad"));
		Assert.False(GameSetting.HidePadUi || GameSetting.DrNativeEnabled);

		// a later run starts by itself once its timeout has passed untouched
		World.Reset();
		Program.Start("InitializeScene");
		Run("run 90");
		Assert.False(UnityEngine.Object.FindObjectOfType<InitializeTitleSelector>(true).Locked);
	}

	[Fact]
	public void ServerSelectorListsTheShippedServersAndStoresTheChosenTagAsCfsTag()
	{
		Program.Start("InitializeScene");
		Run("run 120", "click ServerButton", "wait Item:1", "click Item:1", "click CloseButton");
		Assert.Equal("drs3-a", PrefsFormatter.GetString("CfsTag.2", null));
		Assert.False(UnityEngine.Object.FindObjectOfType<InitializeServerSelector>(true).gameObject.activeSelf);
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Command(line), line);
	}
}
