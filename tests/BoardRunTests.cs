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
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		System.Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(System.AppContext.BaseDirectory, "../../../../Data"));
		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		GameDebugMenuListener.DebugHappenBaseSkill = false; // the debug menu's forced inclination skill, as a fresh process has it
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		System.Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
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
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
		Program.Start("InitializeScene");
		Program.Command("run 120");
		// the boot selector: online sheets (a later run keeps the toggle off)
		if (Object.FindObjectOfType<InitializeTitleSelector>().UseOfflineDataToggle.isOn) Program.Command("click UseOfflineDataToggle");
		Program.Command("click StartButton");
		Run("wait EmptyPage(Clone) 1000000", "run 60");
		Browser.CloseModal("YesNoDialogueModal");
		Browser.GoTo("DraMenu");
		Run("wait IkuseiButton 600");
	}

	// The menu's training button, a new run, the first character's N card, no gift, the confirmation; the start banner and
	// the first run's board tutorial (its pages clicked through), up to the board's first turn input.
	internal static DRAGameMaster StartRun()
	{
		BootToMenu();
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

	// From the start: the run starts on the start square of the shipped board with all its turns, saved as the one in
	// progress; the board's quit (pad start, yes) saves it and opens the menu, and the training menu's continue loads it
	// back on that square with the turns left, after a restart of the program.
	[Fact]
	public void RunFromTheHostsBootQuitsAndContinues()
	{
		var gm = StartRun();
		Assert.IsType<StartMasu>(gm.Player.currentStopMasu);
		Assert.Equal((50, 41), (gm.RemainTurn, MasuSelecter.Instance.GetAllMasuList().Count));
		Assert.Equal("ikusei_card_rarity_n_1", SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));
		var far = MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 20);
		gm.Player.SetToMasuPosition(far);
		TalentPlanGame.Instance.SGPC.Option_Start_ButtonDownUpAction();
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 600));
		Loop.Run(30);
		Object.FindObjectOfType<YesNoDialogueModal>().Square.YesButton.onClick.Invoke();
		Run("wait DraMenu(Clone) 6000");

		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		BootToMenu();
		Run("click IkuseiButton", "wait " + Top + "TalentPlanMenuModal(Clone)/ContinueTraining 600", "run 30",
			"click " + Top + "TalentPlanMenuModal(Clone)/ContinueTraining");
		Assert.True(Loop.RunUntil(() => DRAGameMaster.Instance != null && DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit, 6000));
		gm = DRAGameMaster.Instance;
		Assert.Equal((50, 20f), (gm.RemainTurn, gm.Player.currentStopMasu.GetPosition().x));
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

		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		BootToMenu();
		Run("click IkuseiButton", "wait " + Top + "TalentPlanMenuModal(Clone)/ContinueTraining 600", "run 30",
			"click " + Top + "TalentPlanMenuModal(Clone)/ContinueTraining");
		Assert.True(Loop.RunUntil(() => DRAGameMaster.Instance != null && DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit, 6000));
		gm = DRAGameMaster.Instance;
		Assert.Equal(20f, gm.Player.currentStopMasu.GetPosition().x);
		Assert.Equal((2, 2), (gm.canMoveAmount, gm.lastThrowDiceNumber));
		Assert.True(Browser.ExistModal("ThrowDiceModal"));
	}
}
