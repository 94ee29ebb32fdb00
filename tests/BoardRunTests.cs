using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BoardRunTests : System.IDisposable
{
	const string Top = "Browser(Clone)/PageTop/";
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-run-tests");
	readonly List<string> exceptions_ = new List<string>();

	public BoardRunTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		MenuStart.Reset(data_);
		GameDebugMenuListener.DebugHappenBaseSkill = false; // the debug menu's forced inclination skill, as a fresh process has it
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		System.Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
		Random.InitState(System.Environment.TickCount); // the run's seed is its own: later tests draw as before
	}

	void OnLog(string message, string stack, LogType type)
	{
		if (type == LogType.Exception) exceptions_.Add(message + "\n" + stack);
	}

	internal static void Run(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Command(line), line);
	}

	// The host's boot to its first page; its question, options, title, story and tutorial battle are the boot's own test,
	// so the run goes on from the main menu a later run's title key opens.
	internal static void BootToMenu()
	{
		BootPastSelector();
		Run("wait EmptyPage(Clone) 1000000", "run 60");
		Browser.CloseModal("YesNoDialogueModal");
		Browser.GoTo("DraMenu");
		Run("wait IkuseiButton 600");
	}

	// The host's start past its boot selector, with online sheets (a later run keeps the toggle off).
	internal static void BootPastSelector(bool online = true)
	{
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
		Program.Start("InitializeScene");
		Program.Command("run 120");
		if (online && Object.FindObjectOfType<InitializeTitleSelector>().UseOfflineDataToggle.isOn) Program.Command("click UseOfflineDataToggle");
		Program.Command("click StartButton");
	}

	// A restart of the program, the menu's training button and its continue: the saved run loaded back.
	internal static DRAGameMaster RestartAndContinue()
	{
		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		BootToMenu();
		Run("click IkuseiButton", "wait " + Top + "TalentPlanMenuModal(Clone)/ContinueTraining 600", "run 30",
			"click " + Top + "TalentPlanMenuModal(Clone)/ContinueTraining");
		Assert.True(Loop.RunUntil(() => DRAGameMaster.Instance != null && DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit, 6000));
		return DRAGameMaster.Instance;
	}

	// The menu's training button, a new run, the first character's N card, no gift, the confirmation; the start banner and
	// the first run's board tutorial (its pages clicked through), up to the board's first turn input.
	internal static DRAGameMaster StartRun()
	{
		BootToMenu();
		return NewRun();
	}

	// From the main menu: the training button's new run, up to the board's first turn input.
	internal static DRAGameMaster NewRun()
	{
		Run("click IkuseiButton", "wait " + Top + "TalentPlanMenuModal(Clone)/defaultButton 600", "run 30",
			"click " + Top + "TalentPlanMenuModal(Clone)/defaultButton",
			"wait " + Top + "SelectBaseCharacter(Clone)/CharacterButton(Clone)/button 600", "run 30",
			"click " + Top + "SelectBaseCharacter(Clone)/CharacterButton(Clone)/button",
			"wait StartTrainingBtn 600", "click StartTrainingBtn",
			"wait " + Top + "TalentDevelopConfirm(Clone)/SPSC/FirstSelect 600", "click " + Top + "TalentDevelopConfirm(Clone)/SPSC/FirstSelect",
			"wait GameStartModal(Clone) 6000");
		foreach (string modal in new[] { "InGameMessageModal", "InGameMessageModal", "InGameImageMessageModal" })
			for (int page = 0; Program.Command("wait " + Top + modal + "(Clone)/Next 1200") && page < 5; page++) Run("click " + Top + modal + "(Clone)/Next", "run 10");
		Assert.True(Loop.RunUntil(() => DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit && !TalentPlanGame.Instance.onStartChecking, 3000));
		return DRAGameMaster.Instance;
	}

	// The open yes/no dialog answered yes (its full-screen button where a dialog shows no buttons), up to its close.
	internal static void Yes()
	{
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 600));
		Loop.Run(2);
		var dialog = Object.FindObjectOfType<YesNoDialogueModal>();
		(dialog.FullScreenButton.gameObject.activeInHierarchy ? dialog.FullScreenButton : dialog.Square.YesButton).onClick.Invoke();
		Assert.True(Loop.RunUntil(() => dialog == null, 120));
	}

	// Waits for the board's command input, then the dice button, a throw (the pad's decide button), steps along the row
	// (the pad's left: toward higher x) and yes to the stop.
	internal static void Roll(DRAGameMaster gm, int face, int steps, int toward = 1)
	{
		WaitForInput(gm);
		gm.DebugDiceResult = face;
		Run("click DiceButton");
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("ThrowDiceModal"), 600));
		Throw(gm, steps, toward);
	}

	internal static void Throw(DRAGameMaster gm, int steps, int toward)
	{
		Loop.Run(20);
		ThrowDiceModal.Instance.SGPC.Enter_ButtonDownAction();
		Loop.Run(120);
		for (int i = 0; i < steps; i++) { ThrowDiceModal.Instance.SGPC.Axis_ButtonAction(new Vector2(-toward, 0)); Loop.Run(60); }
		Yes();
		Loop.Run(120);
	}

	internal static void WaitForInput(DRAGameMaster gm)
	{
		var hud = TalentPlanGame.Instance;
		Assert.True(Loop.RunUntil(() => hud.operationsCanvasGroup.interactable && !gm.Player.onMasuEvent && !hud.onStartChecking && !gm.AnyPopView(), 900));
		Loop.Run(30);
	}

	// From the start, a run along the shipped main map's row (start at x 0, then level, card shop, event, treasure, double
	// ability, friend, zako, equipment shop, free card, random treasure, ability, kyouteki, entrance, boss): the dice to
	// the card shop (its message), on to the treasure (its chests' cards 5 and 7, then a level square), to the random
	// treasure (its roulette's 50 coins), back to the equipment shop (a card bought for 50); the bag's card 5 (Susumu_5)
	// used throws a 5 to the entrance, which switches to the cottage map; each stop spends a turn. The quit saves the run,
	// the continue after a restart resumes it there. A rest on the last turn ends the run: the hope-fragment story, the end
	// result, its end button and the menu.
	[Fact]
	public void RunFromTheHostsBootPlaysTheBoardToItsEnd()
	{
		var gm = StartRun();
		Assert.IsType<StartMasu>(gm.Player.currentStopMasu);
		Assert.Equal((50, 41), (gm.RemainTurn, MasuSelecter.Instance.GetAllMasuList().Count));
		Assert.Equal("ikusei_card_rarity_n_1", SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));
		Random.InitState(2); // the run's character's inclination skill (a random extra move) stays quiet on these throws
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		float X() => gm.Player.currentStopMasu.GetPosition().x;
		Roll(gm, 2, 2);
		Assert.Equal("CardShop_1 に止まりました", Object.FindObjectOfType<MasuModal>().Title.text);
		Run("click " + Top + "MasuModal(Clone)/CloseButton");
		Roll(gm, 2, 2);
		Yes();
		WaitForInput(gm);
		Assert.Equal((4f, 48), (X(), gm.RemainTurn));
		Assert.IsType<LevelMasu>(gm.Player.currentStopMasu);
		Assert.Equal(new[] { 5, 7 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));

		Roll(gm, 6, 6);
		Assert.Equal((10f, 0), (X(), gm.canMoveAmount));
		Loop.Run(60);
		Run("click " + Top + "RandomTreasureChestPickModal(Clone)/StopButton", "run 200");
		Yes();
		WaitForInput(gm);
		Assert.Equal(50, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Roll(gm, 2, 2, -1);
		Assert.Equal((8f, 47), (X(), gm.RemainTurn));
		var row = Object.FindObjectsOfType<IkuseEquipmentInfo>().First(r => r.gameObject.activeInHierarchy && r.Price.text == "50");
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(row.gameObject); // the pad's selection
		Run("run 2");
		row.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Yes();
		Assert.Equal(0, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Assert.Equal(new[] { 5, 7, 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Run("click " + Top + "IkuseEquipmentShopModal(Clone)/BackBtn");
		Yes();

		WaitForInput(gm);
		Assert.Equal(46, gm.RemainTurn);
		Run("click CardButton", "run 60");
		Object.FindObjectOfType<CardItemBackpackModal>().buttons[0].onClick.Invoke();
		Run("run 10", "click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton");
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("ThrowDiceModal"), 300));
		Assert.Equal(new[] { 7, 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Throw(gm, 5, 1);
		Loop.Run(300);
		Assert.Equal((MapName.Cottage, "C1", 45), (gm.mapLoader.CurrentMapName, gm.Player.currentStopMasu.name, gm.RemainTurn));
		Assert.False(gm.mapLoader.Maps[0].activeSelf);

		// the pad's start asks to quit; yes saves the run and opens the menu; after a restart the training menu's continue
		// loads it back on the cottage's entrance with its turns and bag
		WaitForInput(gm);
		TalentPlanGame.Instance.SGPC.Option_Start_ButtonDownUpAction();
		Yes();
		Run("wait DraMenu(Clone) 6000");
		gm = RestartAndContinue();
		ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		Assert.Equal((MapName.Cottage, "C1", 45), (gm.mapLoader.CurrentMapName, gm.Player.currentStopMasu.name, gm.RemainTurn));
		Assert.Equal(new[] { 7, 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));

		WaitForInput(gm);
		gm.SetRemainTurn(1);
		ikusei.CurrentHp = 1;
		Run("click SleepButton");
		Yes();
		Yes(); // the rest's result
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("CharacterStatusModal"), 900));
		Assert.Equal((0, ikusei.MaxHp), (gm.RemainTurn, ikusei.CurrentHp));
		Assert.True(MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.FragmentOfHope));
		Run("run 60", "click " + Top + "CharacterStatusModal(Clone)/GameEndContainer/EndButton");
		Yes();
		Run("wait DraMenu(Clone) 3000");
		Assert.Empty(exceptions_);
	}

	// a run saved right after a roll (two moves left) continues on its square with the dice reopened for those moves
	// (the saved square was placed only when no moves were left, so the player stayed unplaced and the board never loaded).
	[Fact]
	public void RunSavedMidRollContinuesWithItsMoves()
	{
		var gm = StartRun();
		gm.Player.SetToMasuPosition(MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 20));
		gm.CostGameTurn();
		gm.canMoveAmount = 2;
		MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);

		gm = RestartAndContinue();
		Assert.Equal(20f, gm.Player.currentStopMasu.GetPosition().x);
		Assert.Equal((2, 2), (gm.canMoveAmount, gm.lastThrowDiceNumber));
		Assert.True(Browser.ExistModal("ThrowDiceModal"));
	}
}
