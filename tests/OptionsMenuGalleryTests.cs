using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static BoardRunTests;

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
			BootTests.FirstRunToTitle();
			Run("key Space");
			BootTests.WinTutorialBattle();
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

	internal static void Reset(string data)
	{
		World.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "../../../../Data"));
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
		SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = false; // an event left playing by an earlier start locked every pad catcher
		ForgetSingletons();
	}

	// The game's plain singletons read their saves once, on first use: the next use reads them again.
	internal static void ForgetSingletons()
	{
		foreach (var t in new[] { typeof(VellalixManager), typeof(EventGalleryManager) })
			t.GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		foreach (var t in new[] { typeof(Singleton<EventGallerySaveData>), typeof(Singleton<DraVending.PurchaseManager>) })
			t.GetField("instance_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
	}

	public static void Done()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
		PlayerPrefs.Reload();
		GameSetting.DrNativeEnabled = false;
		CommonTextManager.CurrentUseLanguage = LanguageKey.JP;
	}

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	// The labels of the pad guide's shown items.
	public static string[] Guide() => SimpleGuideController.Instance.GetComponentsInChildren<TMPro.TMP_Text>().Select(t => t.text).ToArray();
}

public class OptionsMenuGalleryTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "options-tests-" + Guid.NewGuid().ToString("N"));

	public void Dispose()
	{
		MenuStart.Done();
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	// The options, help, missions and shop entries are opened by their own tests.
	[Fact]
	public void BugWorldLocksTheGalleryEntryWhoseCardsAreChosenByPadAndClick()
	{
		MenuStart.ToMenu(data_);
		MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode = true;
		Run("key DownArrow", "run 30", "key DownArrow", "run 30", "key DownArrow", "run 30", "key Return", "run 120"); // the menu's pad: training, battle, shop, gallery
		Assert.True(Browser.ExistPage("DraMenu"));
		MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode = false;
		Singleton<EventGallerySaveData>.Instance.AddAll(); // the debug row イベントギャラリー全解放: the season events' thumbnails too

		// The pad starts on the first card; the arrows move along the row and Enter opens that character's events. Back,
		// the same card has the focus, Down the card below (the tenth, of the row of seven's third); a click opens the first card's.
		const string menu = "Browser(Clone)/PageRoot/DraEventGalleryMenu(Clone)";
		var cards = CharacterDataManager.Instance.GetCharacterListByTitle(DraIkuseiEnums.ProductTag.V1);
		Run("key Return", "wait DraEventGalleryMenu(Clone) 600", "run 100",
			"key RightArrow", "run 30", "key RightArrow", "run 30", "key Return", "wait DraEventGalleryView(Clone) 600", "run 100");
		Assert.Equal(cards[2].SpriteId, EventGalleryManager.Instance.searchCharacterSpriteId);
		Run("key Escape", "wait " + menu + " 600", "run 100", "key DownArrow", "run 30", "key Return", "wait DraEventGalleryView(Clone) 600", "run 100");
		Assert.Equal(cards[9].SpriteId, EventGalleryManager.Instance.searchCharacterSpriteId);
		Assert.Equal(cards[9].Name + "とのひととき", MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageRoot/DraEventGalleryView(Clone)/dataObjectPool(Clone)/dataMessage").text); // its friend row named as the first four's
		Run("key Escape", "wait " + menu + " 600", "run 100", "click " + menu + "/cardPool(Clone)", "wait DraEventGalleryView(Clone) 600", "run 100");
		Assert.Equal(cards[0].SpriteId, EventGalleryManager.Instance.searchCharacterSpriteId);
		// Its rows: the friend event, then the three seasons'. The pad's Down and Return replay the second; a click on the third, then ViewButton, that one.
		const string view = "Browser(Clone)/PageRoot/DraEventGalleryView(Clone)";
		Run("key DownArrow", "run 30", "key Return", "run 100", "click " + view + "/dataObjectPool(Clone)[2]", "click " + view + "/ViewButton", "run 100");
		Assert.Equal(new[] { true, true, false }, new[] { SeasonEvent.SubKinds.FirstSeason, SeasonEvent.SubKinds.SecondSeason, SeasonEvent.SubKinds.ThirdSeason }
			.Select(s => EventManager.Instance.HasPlayedSeasonEvent(s, cards[0].SpriteId)));
		Run("key Escape", "wait " + menu + " 600", "run 100", "click " + menu + "/BackButton", "wait DraMenu(Clone) 600"); // its back button
	}

	// The menu's pad opens the options (their opening threw unseen, and the menu's pad stayed locked), whose first row, the
	// BGM, starts at its middle step and the arrows change; back from them, the menu's shortcut opens them again.
	[Fact]
	public void OptionsAreAppliedAndKeptAfterARestart()
	{
		MenuStart.ToMenu(data_);
		float volume = MonoSingleton<AudioSystem>.Instance.mainBGMVolume;
		Run("key V", "wait DraOption(Clone) 600", "run 100");
		var autoText = MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/DraOption(Clone)/AutoBattleText");
		string before = autoText.text;
		var option = UnityEngine.Object.FindObjectOfType<DraOption>();
		Func<string, int> lights = row => option.GetComponentsInChildren<UnityEngine.UI.Image>().Count(i => i.name == row + "LvLight" && i.color == option.LightUpColor);
		Func<int> lit = () => lights("BGM");
		Assert.Equal(4, lit());
		Run("key RightArrow", "run 30", "click Browser(Clone)/PageTop/DraOption(Clone)/AutoBattleNextBtn");
		Assert.Equal(5, lit()); // the BGM step's lights show its level
		// SE, voice and text speed (0 with no engine link, raised twice) go down by their minus buttons.
		Run("click Browser(Clone)/PageTop/DraOption(Clone)/TextSpeedPlusBtn", "click Browser(Clone)/PageTop/DraOption(Clone)/TextSpeedPlusBtn");
		var lower = new[] { "SE", "Voice", "TextSpeed" }.Select(lights).ToArray();
		Run("click Browser(Clone)/PageTop/DraOption(Clone)/SeMinusBtn", "click Browser(Clone)/PageTop/DraOption(Clone)/VoiceMinusBtn", "click Browser(Clone)/PageTop/DraOption(Clone)/TextSpeedMinusBtn");
		Assert.Equal(lower.Select(n => n - 1), new[] { "SE", "Voice", "TextSpeed" }.Select(lights));
		Assert.NotEqual(before, autoText.text);
		Run("key Escape", "run 300"); // the pad's cancel applies and closes them
		Assert.Null(GameObject.Find("Browser(Clone)/PageTop/DraOption(Clone)"));
		// The pad's start opens the help; back from it the focus is on training again, which Return opens: with ten characters
		// trained (the debug menu's row), its replay of the first episode of the fragments of hope, reached by the pad's Down
		// and clicked, plays its story, its battle and its message; its back button closes it. After the battle menu too,
		// the pad's upper button opens the options again.
		var texts = CommonTextManager.Instance.OutGameAllDic;
		GameDebugMenuListener.UnlockCharacterWithAmount(10);
		Run("key Escape", "wait DraTitle(Clone) 3000", "run 200", "key Space", "wait DraMenu(Clone) 3000", "run 100"); // the menu from the title opens the fragments' notice as it activates
		Assert.Equal(CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_kakera_event"), MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/SquareMessage/Message").text);
		Assert.Empty(MenuStart.Guide()); // no pad guide over it, and the menu's once it is closed
		Run("key Return", "run 120");
		Assert.Equal(new[] { "オプション", "戻る" }, MenuStart.Guide());
		const string training = "Browser(Clone)/PageTop/TalentPlanMenuModal(Clone)", battle = "Browser(Clone)/PageTop/BattleModal(Clone)";
		Run("key Space", "wait HelpCredit(Clone) 600", "run 100", "key Escape", "run 300", "key Return", "wait TalentPlanMenuModal(Clone) 600", "run 60", "key DownArrow", "run 30");
		Assert.Equal("replayStoryButton", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
		Assert.Equal(texts["episode000"][LanguageKey.JP], MenuStart.Find<TMPro.TextMeshProUGUI>(training + "/replayStoryButtonText").text);
		Run("click " + training + "/replayStoryButton", "wait " + battle + " 3000");
		for (int round = 0; round < 30 && GameObject.Find(battle) != null; round++)
			Run("run 120", "click " + battle + "/ConsoleNormalAttackBtn", "run 30", "click " + battle + "/Enemy0/SelectArea", "click " + battle + "/Enemy1/SelectArea", "click " + battle + "/Enemy2/SelectArea");
		Run("wait YesNoDialogueModal(Clone) 3000", "run 60");
		Assert.Equal(texts["msg_ikusei_up01"][LanguageKey.JP], MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/SquareMessage/Message").text);
		Run("click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/FullScreenButton", "run 300");
		Assert.Equal(StoryEvent.Titles.FragmentOfMonokid, EventManager.Instance.FragmentStoryEventLevel);
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/IkuseiButton", "wait TalentPlanMenuModal(Clone) 600", "run 60", "click " + training + "/BackButton", "run 300");
		Assert.False(Browser.ExistModal("TalentPlanMenuModal"));
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/BattleButton", "wait DraBattleMenu(Clone) 3000", "run 120", "key Escape", "run 30",
			"key Escape", "wait Browser(Clone)/PageRoot/DraMenu(Clone)/BattleButton 600", "run 300", "key V", "wait DraOption(Clone) 600", "run 100");
		// A new language (and the V1/2 voice) asks for the restart in that language.
		Run("click Browser(Clone)/PageTop/DraOption(Clone)/monokumaVoiceBtnV12", "click Browser(Clone)/PageTop/DraOption(Clone)/LanguageNextBtn", "click Browser(Clone)/PageTop/DraOption(Clone)/ApplyingBtn", "wait YesNoDialogueModal(Clone) 300", "run 60");
		Assert.Equal(texts["option_reboot"][LanguageKey.ZH], MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/SquareMessage/Message").text);
		Run("click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "run 300");
		float raised = MonoSingleton<AudioSystem>.Instance.mainBGMVolume;
		Assert.True(raised > volume);

		MenuStart.Restart(data_);
		Assert.Equal(raised, MonoSingleton<AudioSystem>.Instance.mainBGMVolume);
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/OptionButton", "wait DraOption(Clone) 600", "run 100");
		Assert.Equal(texts["auto_002"][LanguageKey.ZH], MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/DraOption(Clone)/AutoBattleText").text);

		// Reset asks first (a click outside its buttons answers nothing); Yes puts the defaults back.
		Run("click Browser(Clone)/PageTop/DraOption(Clone)/ReSetBtn", "wait YesNoDialogueModal(Clone) 300", "run 60");
		Assert.Null(GameObject.Find("Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/FullScreenButton"));
		Run("click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "run 120");
		Assert.Equal(volume, MonoSingleton<AudioSystem>.Instance.mainBGMVolume);
		Assert.Equal((int)AudioSystem.MonokumaVoiceTypes.Tarako, MonoSingleton<DRAOptionDataManager>.Instance.GetInt("MonokumaVoiceType")); // the V3 voice saved

		// In touch mode a tap on a row's light sets its level (the BGM's second, level 2), saved by the apply; Asia's hidden
		// voice-language row leaves no step to tap.
		MenuStart.Restart(data_, "click Platform:1");
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/OptionButton", "wait DraOption(Clone) 600", "run 100", "click Browser(Clone)/PageTop/DraOption(Clone)/BGMLvLight[1]",
			"click VoiceLanguageNextBtn", "click Browser(Clone)/PageTop/DraOption(Clone)/ApplyingBtn", "run 300");
		Assert.True(MonoSingleton<DRAOptionDataManager>.Instance.GetFloat("mainBGMVolume") < volume);
		Assert.Equal(AudioSystem.VoiceLangs.Jp, AudioSystem.VoiceLang);
	}

	// Off touch mode (the stand-in's Windows player) the restart prompt's Yes shows the restart notice, rather than leaving
	// the options locked and open with nothing shown.
	[Fact]
	public void TheRestartPromptsYesShowsTheRestartNoticeOffTouchMode()
	{
		MenuStart.ToMenu(data_);
		Run("key V", "wait DraOption(Clone) 600", "run 100", "click Browser(Clone)/PageTop/DraOption(Clone)/LanguageNextBtn",
			"click Browser(Clone)/PageTop/DraOption(Clone)/ApplyingBtn", "wait YesNoDialogueModal(Clone) 300", "run 60",
			"click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "run 300");
		Assert.True(Browser.ExistModal("DraRestartModal"));
	}
}
