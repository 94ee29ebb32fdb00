using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BoardTurnTests : System.IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-turn-tests");
	readonly List<string> exceptions_ = new List<string>();
	readonly bool debugPlatform_ = GameSetting.UseDebugPlatform;
	readonly RuntimePlatform platform_ = GameSetting.DebugPlatform;

	public BoardTurnTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		Application.targetFrameRate = 60;
		// pad mode: a card's click opens the gift page at once, and the board shows its pad guide
		GameSetting.UseDebugPlatform = true;
		GameSetting.DebugPlatform = RuntimePlatform.WindowsPlayer;
		// no music bundle load left pending by an earlier test (a missing bundle never clears the flag)
		typeof(AudioSystem).GetProperty(nameof(AudioSystem.IsLoadingBgmAssetBound)).SetValue(null, false);
		GameDebugMenuListener.DebugHappenBaseSkill = false; // the debug menu's forced inclination skill, as a fresh process has it
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		GameSetting.UseDebugPlatform = debugPlatform_;
		GameSetting.DebugPlatform = platform_;
	}

	void OnLog(string message, string stack, LogType type)
	{
		if (type == LogType.Exception) exceptions_.Add(type + ": " + message + "\n" + stack);
	}

	// A run started from the host's boot up to the board's first turn input.
	static (DRAGameMaster, TalentPlanGame) StartRun()
	{
		var gm = BoardRunTests.StartRun();
		Loop.Run(60);
		return (gm, TalentPlanGame.Instance);
	}

	// Presses a button of the open yes/no dialog and waits for it to close (the end of its closing animation).
	static void Answer(System.Func<YesNoDialogueModal, UnityEngine.UI.Button> button)
	{
		Loop.Run(2);
		var dialog = Object.FindObjectOfType<YesNoDialogueModal>();
		button(dialog).onClick.Invoke();
		Assert.True(Loop.RunUntil(() => dialog == null, 90));
	}

	// turn flow: a stop on a square ends the turn and the next turn's start hands the board back; the rest then asked
	// for and answered yes restores the HP, gives the rest card (card 0) and spends a turn, and after its result the board
	// takes input again on the dice button. (The boot here loads no pad-guide sheet, as the host's does not.)
	[Fact]
	public void StopAndRestEndTurnsAndNextTurnStarts()
	{
		var (gm, hud) = StartRun();
		gm.Player.SetToMasuPosition(MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 20));
		gm.Player.DoStop();
		Assert.True(Loop.RunUntil(() => hud.onStartChecking, 120));
		Assert.True(Loop.RunUntil(() => !hud.onStartChecking, 600));
		Assert.Equal(49, gm.RemainTurn);
		Assert.True(hud.operationsCanvasGroup.interactable);

		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		ikusei.CurrentHp = 1;
		hud.SleepAction();
		Answer(d => d.Rectangle.YesButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300)); // the rest's result
		Assert.Equal(48, gm.RemainTurn);
		Assert.Equal(ikusei.MaxHp, ikusei.CurrentHp);
		Assert.Equal(new[] { 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Answer(d => d.FullScreenButton);
		Assert.True(Loop.RunUntil(() => !hud.onSleepAction, 600));
		Loop.Run(30);
		Assert.True(hud.operationsCanvasGroup.interactable);
		Assert.False(hud.SGPC.IsOnLockInput);
		Assert.Same(hud.DiceButton, hud.SGPC.lastSelect);
		Assert.Empty(exceptions_);
	}

	// back to title: the pad's start button asks to quit; yes saves the run as it stands (square, HP), leaves the board
	// scene and opens the menu.
	[Fact]
	public void QuitSavesRunAndGoesBackToMenu()
	{
		var (gm, hud) = StartRun();
		var far = MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 20);
		gm.Player.SetToMasuPosition(far);
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		ikusei.CurrentHp = 7;
		hud.SGPC.Option_Start_ButtonDownUpAction();
		Answer(d => d.Square.YesButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistPage("DraMenu"), 600));
		Assert.False(Browser.ExistPage(PageID.TalentPlanGame));
		Assert.Equal("EmptyScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		ikusei.CurrentHp = 1;
		Assert.True(ikusei.DoLoadAll(true)); // the run in progress, as the menu's continue reads it
		Assert.Equal(7, ikusei.CurrentHp);
		Assert.Equal((50, far.uId), (ikusei.InGameData.LeftTurn, ikusei.InGameData.LastStopMasuUid));
		Assert.Empty(exceptions_);
	}

	// ending: a rest on the last turn spends it; the board plays the hope-fragment story event (recorded as played) and
	// then shows the run's end result.
	[Fact]
	public void LastTurnLeadsToEnding()
	{
		var (gm, hud) = StartRun();
		gm.SetRemainTurn(1);
		hud.SleepAction();
		Answer(d => d.Rectangle.YesButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300));
		Answer(d => d.FullScreenButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("CharacterStatusModal"), 900));
		Assert.True(CharacterStatusModal.Instance.GameEndContainer.activeSelf); // the end result, not the plain status
		Assert.Equal(0, gm.RemainTurn);
		Assert.True(MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.FragmentOfHope));
		Assert.Empty(exceptions_);
	}
}
