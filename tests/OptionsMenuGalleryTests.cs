using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The menu's jobs run from the host's boot with the shipped Data/: a first run (question, options, title, story,
// character pick) is made once, then each test boots a later run in a copy of it, whose title key opens the menu.
static class MenuStart
{
	static readonly string firstRun_ = Path.Combine(Path.GetTempPath(), "menu-first-run-" + Guid.NewGuid().ToString("N"));
	static bool made_;

	public static void ToMenu(string data, params string[] selector)
	{
		if (!made_)
		{
			Reset(firstRun_);
			Program.Start("InitializeScene");
			foreach (string line in new[] { "run 120", "click UseOfflineDataToggle", "click StartButton" }) Program.Command(line); // the boot selector: online sheets
			Run("wait EmptyPage(Clone) 1000000", "run 60", "click FullScreenButton", "wait DraFirstTimeOption(Clone) 2000", "click ApplyingBtn",
				"wait DraTitle(Clone) 3000", "run 200", "key Space", "wait BattleModal(Clone) 20000");
			// The tutorial battle, won by attacks, then the character pick.
			const string battle = "Browser(Clone)/PageTop/BattleModal(Clone)";
			for (int round = 0; round < 30 && GameObject.Find(battle) != null; round++)
				foreach (string line in new[] { "run 60", "click " + battle + "/ConsoleCommands/ConsoleNormalAttackBtn", "click " + battle + "/TouchNormalAttackBtn", "run 60",
					"click " + battle + "/Enemy0/SelectArea", "click " + battle + "/Enemy1/SelectArea", "click " + battle + "/Enemy2/SelectArea" })
					Program.Command(line);
			Run("wait SelectCharacter(Clone) 3000");
			made_ = true;
		}
		Directory.CreateDirectory(data);
		foreach (string f in Directory.GetFiles(firstRun_, "*", SearchOption.AllDirectories))
		{
			string to = Path.Combine(data, Path.GetRelativePath(firstRun_, f));
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(f, to, true);
		}
		Restart(data, selector);
	}

	// A later start in the same folder (the selector's toggles clicked first, such as UseDLLToggle): the title's key opens
	// the main menu.
	public static void Restart(string data, params string[] selector)
	{
		Reset(data);
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120" }.Concat(selector).Append("click StartButton")) Program.Command(line); // the boot selector keeps its toggles
		Run("wait DraTitle(Clone) 1000000", "run 200", "key Space", "wait DraMenu(Clone) 3000", "run 100");
	}

	static void Reset(string data)
	{
		World.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "../../../../Data"));
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
		// The game's plain singletons read their saves once, on first use.
		foreach (var t in new[] { typeof(VellalixManager), typeof(EventGalleryManager) })
			t.GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		typeof(Singleton<EventGallerySaveData>).GetField("instance_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		typeof(Singleton<DraVending.PurchaseManager>).GetField("instance_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Command(line), line);
	}

	public static void Done()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
		PlayerPrefs.Reload();
		GameSetting.DrNativeEnabled = false;
	}

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}

public class OptionsMenuGalleryTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "options-tests-" + Guid.NewGuid().ToString("N"));

	public void Dispose()
	{
		MenuStart.Done();
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	[Fact]
	public void MenuOpensEachEntryUnlessBugWorldLocksIt()
	{
		MenuStart.ToMenu(data_);
		MenuStart.Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/OptionButton", "wait DraOption(Clone) 600", "run 100", "click Browser(Clone)/PageTop/DraOption(Clone)/ApplyingBtn", "run 300");
		Assert.False(Browser.ExistModal("DraOption"));
		MenuStart.Run("run 100", "click Browser(Clone)/PageRoot/DraMenu(Clone)/HelpButton", "wait HelpCredit(Clone) 600", "run 100", "click Browser(Clone)/PageTop/HelpCredit(Clone)/BackButton", "run 300");
		Assert.False(Browser.ExistModal("HelpCredit"));

		MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode = true;
		MenuStart.Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/GalleryButton", "run 120");
		Assert.True(Browser.ExistPage("DraMenu"));
		MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode = false;
		MenuStart.Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/GalleryButton", "wait DraEventGalleryMenu(Clone) 600", "run 100", "key Escape", "wait DraMenu(Clone) 600",
			"run 100", "click Browser(Clone)/PageRoot/DraMenu(Clone)/VellalixButton", "wait DraVellalixFollower(Clone) 600", "run 100",
			"click Browser(Clone)/PageRoot/DraVellalixFollower(Clone)/BackButton", "wait DraMenu(Clone) 600", "run 100", "click Browser(Clone)/PageRoot/DraMenu(Clone)/ShopButton", "wait DraVendingPage(Clone) 3000");
	}

	[Fact]
	public void OptionsAreAppliedAndKeptAfterARestart()
	{
		MenuStart.ToMenu(data_);
		float volume = MonoSingleton<AudioSystem>.Instance.mainBGMVolume;
		MenuStart.Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/OptionButton", "wait DraOption(Clone) 600", "run 100");
		var autoText = MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/DraOption(Clone)/AutoBattleText");
		string before = autoText.text;
		MenuStart.Run("click Browser(Clone)/PageTop/DraOption(Clone)/BgmPlusBtn", "click Browser(Clone)/PageTop/DraOption(Clone)/AutoBattleNextBtn");
		string auto = autoText.text;
		Assert.NotEqual(before, auto);
		MenuStart.Run("click Browser(Clone)/PageTop/DraOption(Clone)/ApplyingBtn", "run 300");
		float raised = MonoSingleton<AudioSystem>.Instance.mainBGMVolume;
		Assert.True(raised > volume);

		MenuStart.Restart(data_);
		Assert.Equal(raised, MonoSingleton<AudioSystem>.Instance.mainBGMVolume);
		MenuStart.Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/OptionButton", "wait DraOption(Clone) 600", "run 100");
		Assert.Equal(auto, MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/DraOption(Clone)/AutoBattleText").text);

		// Reset asks first; Yes puts the defaults back.
		MenuStart.Run("click Browser(Clone)/PageTop/DraOption(Clone)/ReSetBtn", "wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/FullScreenButton", "run 120");
		Assert.Equal(volume, MonoSingleton<AudioSystem>.Instance.mainBGMVolume);
	}
}
