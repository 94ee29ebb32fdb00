using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static BoardRunTests;

// The tests share the stand-in's one world: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The boot scene, its title and server selectors.
public class BootTests : IDisposable
{
	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));

	public BootTests()
	{
		MenuStart.Reset(tmp_);
	}

	public void Dispose()
	{
		MenuStart.Done();
		Hid.Enabled = true;
		if (Directory.Exists(tmp_)) Directory.Delete(tmp_, true);
	}

	// A first run from the host's boot in a fresh folder: past the selector left as it comes (the shipped sheet copies, or
	// online sheets), the first-start question and options, up to the title.
	internal static void FirstRunToTitle(bool online = false)
	{
		BootPastSelector(online);
		Run("wait EmptyPage(Clone) 1000000", "run 60", "click FullScreenButton", "wait DraFirstTimeOption(Clone) 2000", "click ApplyingBtn",
			"wait DraTitle(Clone) 3000", "run 200");
	}

	// The first run's tutorial battle won as README plays it (the pad's Enter on the focused attack, then a target), up to
	// the character pick.
	internal static void WinTutorialBattle()
	{
		const string battle = "Browser(Clone)/PageTop/BattleModal(Clone)";
		Run("wait " + battle + " 20000");
		for (int round = 0; round < 30 && GameObject.Find(battle) != null; round++)
			foreach (string line in new[] { "run 120", "key Return", "run 30", "click " + battle + "/Enemy0/SelectArea", "click " + battle + "/Enemy1/SelectArea",
				"click " + battle + "/Enemy2/SelectArea" })
				Program.Command(line);
		Run("wait Browser(Clone)/PageRoot/SelectCharacter(Clone) 3000");
	}

	[Fact]
	public void FirstRunStoryToCharacterPickThenLaterRunToMenu()
	{
		var exceptions = new System.Collections.Generic.List<string>();
		Application.LogCallback log = (message, stack, type) => { if (type == LogType.Exception) exceptions.Add(message); };
		Application.logMessageReceived += log;
		try
		{
			// The selector's sheets online (the loopback sheet host), the first-run question and options; a click on the title's
			// start plays the first-run story up to the tutorial battle.
			FirstRunToTitle(online: true);
			Assert.True(DataDownloader.UseOnlineUrl);
			Run("click Browser(Clone)/PageRoot/DraTitle(Clone)/StartButton", "wait BattleModal(Clone) 20000");
			Assert.True(EventManager.Instance.HasPlayedTutorialEvent(TutorialEvent.Titles.EventBattle));
			Assert.False(EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.MonokumasSteak));
			// The battle won; the rest of the story, then the character pick.
			WinTutorialBattle();
			Assert.True(EventManager.Instance.HasPlayedTutorialEvent(TutorialEvent.Titles.TrainMode));

			// A later run, from the shipped copies again, with the engine link and the pad (the drama view hidden): the title's key
			// opens the main menu.
			MenuStart.Restart(tmp_, "click UseOfflineDataToggle", "click UseDLLToggle", "click UsePadToggle");
			Assert.False(DataDownloader.UseOnlineUrl);
			Assert.Empty(exceptions);
			Application.Quit();
		}
		finally { Application.logMessageReceived -= log; }
	}

	[Fact]
	public void TitleSelectorHoldsTheBootSavesItsTogglesAndAutostartsALaterRun()
	{
		// the pad's Enter on the focused start button passes it
		Program.Start("InitializeScene");
		Run("run 120", "key Return");
		Assert.False(UnityEngine.Object.FindObjectOfType<InitializeTitleSelector>(true).Locked);
		World.Reset();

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
	public void TitleSelectorsWindowsPanelChoosesRegionResolutionAndTouchModeKeptForALaterStart()
	{
		// Asia (as it comes) offers no English: the first options page hides the voice-language row with its step.
		Program.Start("InitializeScene");
		Run("run 120", "click Platform:1", "click StartButton", "wait EmptyPage(Clone) 1000000", "run 60", "click FullScreenButton",
			"wait DraFirstTimeOption(Clone) 2000", "run 60", "click VoiceLanguageNextBtn");
		Assert.Equal("日本語", UnityEngine.Object.FindObjectOfType<DraFirstTimeOption>().MonokumaLanguageText.text);

		// Global, 1680x720 and the Android platform: touch mode, and the first options page offers three languages by tap.
		MenuStart.Reset(tmp_);
		Program.Start("InitializeScene");
		Run("run 120", "click Region:3", "click Resolution:1", "click Platform:1", "click StartButton");
		Assert.True(GameSetting.IsTouchMode);
		Assert.Equal((1680, 720), (Screen.width, Screen.height));
		Run("wait EmptyPage(Clone) 1000000", "run 60", "click FullScreenButton", "wait DraFirstTimeOption(Clone) 2000");
		Assert.Equal(new[] { LanguageKey.US, LanguageKey.JP, LanguageKey.ZH }, CommonTextManager.Instance.UseAbleLanguageList);
		Run("run 60", "click Browser(Clone)/PageRoot/DraFirstTimeOption(Clone)/LanguageNextBtn");
		Assert.Equal("繁體中文", GameObject.Find("Browser(Clone)/PageRoot/DraFirstTimeOption(Clone)/LanguageText").GetComponent<TMPro.TextMeshProUGUI>().text);
		Run("click VoiceLanguageNextBtn"); // and English voice
		Assert.Equal("English", UnityEngine.Object.FindObjectOfType<DraFirstTimeOption>().MonokumaLanguageText.text);

		// touch mode's board: the HUD's status button shows the run's character
		Browser.GoTo("DraMenu");
		Run("wait IkuseiButton 600");
		WaitForInput(NewRun());
		Run("click Browser(Clone)/PageRoot/TalentPlanGame(Clone)/StatusButton", "wait Browser(Clone)/PageTop/CharacterStatusModal(Clone) 300", "run 60");
		var status = UnityEngine.Object.FindObjectOfType<CharacterStatusModal>();
		Assert.Equal(("Hero", "レベル:1", "100"), (status.CharacterName.text, status.CharacterLv.text, status.CharacterHp.text));

		// a later start keeps the region; the Windows platform is no touch mode
		MenuStart.Reset(tmp_);
		Program.Start("InitializeScene");
		Run("run 120", "click Platform:0", "click StartButton");
		Assert.Equal(Master.Region.Global, GameSetting.Region);
		Assert.False(GameSetting.IsTouchMode);
	}

	[Fact]
	public void ServerSelectorListsTheShippedServersAndStoresTheChosenTagAsCfsTag()
	{
		Program.Start("InitializeScene");
		Run("run 120", "click ServerButton", "wait Item:2");
		foreach (var (item, tag) in new[] { ("Item:0", ""), ("Item:1", "drs3-a") })
		{
			Run("click " + item);
			Assert.Equal(tag, PrefsFormatter.GetString("CfsTag.2", null));
		}
		Run("click CloseButton");
		Assert.False(UnityEngine.Object.FindObjectOfType<InitializeServerSelector>(true).gameObject.activeSelf);
		Run("click ServerButton"); // opened again: the same three rows once the list is read
		Assert.True(Loop.RunUntil(() => !MonoSingleton<ScreenLocker>.Instance.Blocker.activeSelf, 60000));
		Assert.Equal(3, UnityEngine.Object.FindObjectOfType<InitializeServerSelector>().ScrollList.Items.Count);
	}
}
