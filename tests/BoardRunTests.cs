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

	// The host's start past its boot selector, with the shipped sheet copies (or online sheets: a later run keeps the toggle off).
	internal static void BootPastSelector(bool online = false)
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

	// From the main menu: the training button's new run (the pick page's chara-th character), up to the board's first turn input (cardPage, where given, starts it from the card page).
	internal static DRAGameMaster NewRun(System.Action cardPage = null, int chara = 0)
	{
		Run("click IkuseiButton", "wait " + Top + "TalentPlanMenuModal(Clone)/defaultButton 600", "run 30",
			"click " + Top + "TalentPlanMenuModal(Clone)/defaultButton",
			"wait " + Top + "SelectBaseCharacter(Clone)/CharacterButton(Clone)/button 600", "run 30",
			"click " + Top + "SelectBaseCharacter(Clone)/CharacterButton(Clone)[" + chara + "]/button",
			"wait StartTrainingBtn 600");
		if (cardPage != null) cardPage();
		else Run("click StartTrainingBtn",
			"wait " + Top + "TalentDevelopConfirm(Clone)/SPSC/FirstSelect 600", "click " + Top + "TalentDevelopConfirm(Clone)/SPSC/FirstSelect");
		Run("wait GameStartModal(Clone) 6000");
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

	// Waits for the board's command input, then the dice button (the pad's Enter on its focus), a throw (the pad's decide button), steps along the row
	// (the pad's left: toward higher x) or, for no steps, the decide button again, and yes to the stop.
	internal static void Roll(DRAGameMaster gm, int face, int steps, int toward = 1)
	{
		WaitForInput(gm);
		gm.DebugDiceResult = face;
		Run("run 30", "key Return"); // the focus comes half a second after a continue
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("ThrowDiceModal"), 600));
		Throw(gm, steps, toward);
	}

	internal static void Throw(DRAGameMaster gm, int steps, int toward)
	{
		Loop.Run(20);
		ThrowDiceModal.Instance.SGPC.Enter_ButtonDownAction();
		Loop.Run(120);
		for (int i = 0; i < steps; i++) { ThrowDiceModal.Instance.SGPC.Axis_ButtonAction(new Vector2(-toward, 0)); Loop.Run(60); }
		if (steps == 0) ThrowDiceModal.Instance.SGPC.Enter_ButtonDownAction(); // no steps: the decide button takes the nearest reachable square
		Yes();
		Loop.Run(120);
	}

	internal static void WaitForInput(DRAGameMaster gm)
	{
		var hud = TalentPlanGame.Instance;
		Assert.True(Loop.RunUntil(() => hud.operationsCanvasGroup.interactable && !gm.Player.onMasuEvent && !hud.onStartChecking && !gm.AnyPopView(), 900));
		Loop.Run(30);
	}

	internal static int Discards;

	// Plays on until the board waits for its next turn or shows the run's end result: dialogs answered, status changes and
	// the challenge letter's pages taken by the pad's Enter, tutorial pages by their next button, battles fought, the card
	// shop's message closed, roulettes stopped, an ability square's red fragment thrown for, the equipment shop left and a
	// full bag's first card thrown away; the NPC reward's rows are kept and the coins picked.
	internal static List<string> Settle(DRAGameMaster gm, List<string> exceptions)
	{
		var rewards = new List<string>();
		var hud = TalentPlanGame.Instance;
		for (int i = 0; i < 200 && exceptions.Count == 0 && !Browser.ExistModal("CharacterStatusModal") && !(hud.operationsCanvasGroup.interactable
			&& !gm.Player.onMasuEvent && !gm.AnyPopView() && Browser.Instance.PageTop.transform.childCount == 0); i++)
		{
			Program.Command("run 30");
			if (Browser.ExistModal("BattleModal"))
			{
				Random.InitState(4); // each battle's draws and what follows it (where the rival is dealt), however many frames came before
				BattleTests.FightBoardBattle(exceptions);
			}
			else if (Browser.ExistModal("YesNoDialogueModal")) Yes();
			else if (Browser.ExistModal("CharacterStatusChangeModal") || Browser.ExistModal("ChallengeLetterModal")) Program.Command("key Return");
			else if (Browser.ExistModal("InGameImageMessageModal")) Program.Command("click " + Top + "InGameImageMessageModal(Clone)/Next");
			else if (Browser.ExistModal("InGameMessageModal")) Program.Command("click " + Top + "InGameMessageModal(Clone)/Next");
			else if (Browser.ExistModal("MasuModal")) Program.Command("click " + Top + "MasuModal(Clone)/CloseButton");
			else if (Browser.ExistModal("RandomPickModal")) Program.Command("click " + Top + "RandomPickModal(Clone)/StopButton");
			else if (Browser.ExistModal("RandomTreasureChestPickModal")) Program.Command("click " + Top + "RandomTreasureChestPickModal(Clone)/StopButton");
			else if (Browser.ExistModal("IkuseEquipmentShopModal")) Program.Command("click " + Top + "IkuseEquipmentShopModal(Clone)/BackBtn");
			else if (Browser.ExistModal("AbilityMasuEventModal"))
				foreach (string line in new[] { "click " + Top + "AbilityMasuEventModal(Clone)/RedButton", "run 60", "key Return" }) Program.Command(line);
			else if (Browser.ExistModal("CardItemBackpackModal"))
			{
				Program.Command("run 60");
				Object.FindObjectOfType<CardItemBackpackModal>().buttons[0].onClick.Invoke();
				Program.Command("run 10");
				Program.Command("click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton");
				Discards++;
			}
			else if (Browser.ExistModal("NPCBattleRewardSelectModal"))
			{
				Program.Command("run 60");
				var modal = Object.FindObjectOfType<NPCBattleRewardSelectModal>();
				rewards = modal.buttons.Select(b => b.GetComponentInChildren<TMPro.TextMeshProUGUI>().text).ToList();
				foreach (string line in new[] { "key DownArrow", "run 10", "key DownArrow", "run 10", "key Return" }) Program.Command(line); // the pad's focus from the first row down to the third
			}
		}
		Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
		return rewards;
	}

	// From the start, a run along the shipped main map's row (start at x 0, then level, card shop, event, treasure, double
	// ability, friend, zako, equipment shop, free card, random treasure, ability, kyouteki, entrance, boss): the die to the
	// card shop (its message), on to the treasure (its chests' cards 5 and 7, then a level square), to the random treasure
	// (its roulette, among coins and the two chests' cards, stopped by the pad on its 50 coins), back to the equipment shop (a card refused with a full bag, a card
	// bought for 50, the sale tab, a card sold for 10, the attack won on the shopkeeper's die and the card robbed); the
	// bag's card 5 (Susumu_5) used throws a 5 to the entrance,
	// which switches to the cottage map; each stop spends a turn; the status screen reaches its skill button by the pad. The quit saves the run, the continue after a restart
	// resumes it there; a 6 goes round the cottage's ring back to its entrance and the main map, and the die as it falls
	// (a face of 0: not set) steps on the boss, whose win lifts island 2's fog. Then the die
	// as it falls, but to reach a kind of square not stepped on yet (the die set, along the row and not past the entrance),
	// with each stop played as it comes (season events, battles, a full bag's card thrown away), up to the last turn: the
	// hope-fragment story, the end result, its end button and yes by the pad's keys, the menu, and the trained character
	// saved for the battle menu.
	[Fact]
	public void RunFromTheHostsBootPlaysTheBoardToItsEnd()
	{
		var gm = StartRun();
		Assert.IsType<StartMasu>(gm.Player.currentStopMasu);
		Assert.Equal((50, 43), (gm.RemainTurn, MasuSelecter.Instance.GetAllMasuList().Count));
		Assert.Equal("ikusei_card_rarity_n_1", SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));
		Random.InitState(2); // the run's character's inclination skill (a random extra move) stays quiet on these throws
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		var mainKinds = MasuSelecter.Instance.GetAllMasuList().Where(m => m.name.StartsWith("M") && !(m is NoneMasu)).Select(m => m.GetType()).ToHashSet();
		var stepped = new HashSet<System.Type>();
		float X() => gm.Player.currentStopMasu.GetPosition().x;
		void Go(int face, int steps, int toward = 1) { Roll(gm, face, steps, toward); stepped.Add(gm.Player.currentStopMasu.GetType()); }
		// by click, the first throw's move: a tap on a square out of its reach does nothing, one on the square it reaches asks to
		// stop there, and yes moves the piece to it
		WaitForInput(gm);
		gm.DebugDiceResult = 2;
		const string masus = "click DraMainGame/DraMainGame(Clone)/mapLoader/MainMap/Island0/Masus/";
		Run("click DiceButton", "wait " + Top + "ThrowDiceModal(Clone)/DiceButton 600", "run 20", "click " + Top + "ThrowDiceModal(Clone)/DiceButton",
			"run 120", masus + "M05", "run 120");
		Assert.False(Browser.ExistModal("YesNoDialogueModal"));
		Run(masus + "M02", "run 120");
		Assert.True(Browser.ExistModal("YesNoDialogueModal"));
		Yes();
		Loop.Run(120);
		Assert.Equal(2f, X());
		stepped.Add(gm.Player.currentStopMasu.GetType());
		Assert.Equal("CardShop_1 に止まりました", Object.FindObjectOfType<MasuModal>().Title.text);
		Run("key Return");
		Go(2, 2);
		Yes();
		WaitForInput(gm);
		Assert.Equal((4f, 48), (X(), gm.RemainTurn));
		Assert.IsType<LevelMasu>(gm.Player.currentStopMasu);
		Assert.Equal(new[] { 5, 7 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));

		Go(6, 6);
		Assert.Equal((10f, 0), (X(), gm.canMoveAmount));
		Loop.Run(60);
		var roulette = Object.FindObjectOfType<RandomTreasureChestPickModal>().RandomPickSystem.AllSlots;
		Assert.Equal(new[] { "J+50", "すすむ30", "すすむ5" }, roulette.Select(r => r.Texts[0].text).OrderBy(t => t));
		var coins = roulette.Single(r => r.Texts[0].text == "J+50");
		Assert.True(Loop.RunUntil(() => coins.amount == 0, 300));
		Assert.True(Loop.RunUntil(() => coins.amount > 0, 300)); // the pad's Enter stops it as it lights the coins
		Run("key Return", "run 200");
		Yes();
		WaitForInput(gm);
		Assert.Equal(50, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Go(2, 2, -1);
		Assert.Equal((8f, 47), (X(), gm.RemainTurn));
		// by the pad's keys: the greeting's focus on the first row, the sword (100: refused), down to a card bought for 50, the sale
		// tab (a shoulder) and the bag's card 0 sold for 10; the attack asked and taken back by click, asked (the upper button), confirmed and won on the
		// shopkeeper's die, a card robbed free; Escape (yes) leaves
		void Key(string key, bool yes = false)
		{
			Run("key " + key, "run 60");
			Assert.Equal(yes, Browser.ExistModal("YesNoDialogueModal"));
			if (yes) Run("key Return", "run 60");
		}
		Run("run 120");
		Key("Return");
		Run("key DownArrow", "run 10");
		var bag = ikusei.CardBag.CardBag;
		bag.AddRange(new[] { bag[0], bag[0], bag[0] }); // a full bag of five refuses the card, saying so
		Run("key Return", "run 60");
		Assert.Equal("カードがいっぱいです。", Object.FindObjectOfType<YesNoDialogueModal>().Shop.Message.text);
		Run("key Return", "run 60");
		bag.RemoveRange(2, 3);
		Key("Return", yes: true);
		Assert.Equal(0, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Assert.Equal(new[] { 5, 7, 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Run("key E", "run 60", "key DownArrow", "run 10", "key DownArrow", "run 10");
		Key("Return", yes: true);
		Assert.Equal(new[] { 5, 7 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Assert.Equal(10, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		const string shop = "click " + Top + "IkuseEquipmentShopModal(Clone)/";
		Run("key Q", "run 60", shop + "AttackBtn", "run 60", shop + "AttackBtns/CancelBtn", "run 60"); // by click, the attack asked and taken back
		Assert.Equal("やめておくんだね。", Object.FindObjectOfType<IkuseEquipmentShopModal>().MonokumaText.text);
		Random.InitState(1); // the shopkeeper's die
		Run("key V", "run 120", "key Return", "run 260", "key Return", "run 460", "key DownArrow", "run 60");
		Key("Return", yes: true);
		Assert.Equal(new[] { 5, 7, 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Assert.Equal(10, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Key("Escape", yes: true);

		WaitForInput(gm);
		Assert.Equal(46, gm.RemainTurn);
		Run("key DownArrow", "run 10", "key Return", "run 60"); // the bag, below the dice
		Object.FindObjectOfType<CardItemBackpackModal>().buttons[0].onClick.Invoke();
		Run("run 10", "click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton");
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("ThrowDiceModal"), 300));
		Assert.Equal(new[] { 7, 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Throw(gm, 5, 1);
		Loop.Run(300);
		stepped.Add(typeof(EntranceMasu));
		Assert.Equal((MapName.Cottage, "C1", 45), (gm.mapLoader.CurrentMapName, gm.Player.currentStopMasu.name, gm.RemainTurn));
		Assert.False(gm.mapLoader.Maps[0].activeSelf);

		// the pad's start asks to quit; yes saves the run and opens the menu; after a restart the training menu's continue
		// loads it back on the cottage's entrance with its turns and bag
		WaitForInput(gm);
		Assert.Equal("45", TalentPlanGame.Instance.RemainTurn.text); // each turn's day banner, at its end, wrote the counter
		Run("key V", "run 120", "key UpArrow", "run 10", "key DownArrow", "run 10", "key DownArrow", "run 10", "key Return", "run 60");
		Assert.True(Browser.ExistModal("CharacterSkillModal")); // the status's focus: the accessory slot, up to the armour, back, down to the skill button
		Run("click " + Top + "CharacterSkillModal(Clone)/BackButton", "run 60");
		Assert.False(Browser.ExistModal("CharacterSkillModal"));
		Run("click " + Top + "CharacterStatusModal(Clone)/SystemButton", "wait " + Top + "DraOption(Clone)/ApplyingBtn 300",
			"run 60", "click " + Top + "DraOption(Clone)/ApplyingBtn", "run 120", "click " + Top + "CharacterStatusModal(Clone)/HelpButton", "wait " + Top + "HelpIkusei(Clone)/BackButton 300",
			"run 60", "click " + Top + "HelpIkusei(Clone)/BackButton", "run 120", "key Escape", "run 120"); // by click the skill screen's back, the status's system (the options) and help
		WaitForInput(gm);
		Run("click consoleGiveUpButton");
		Yes();
		Run("wait DraMenu(Clone) 6000");
		gm = RestartAndContinue();
		ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		Assert.Equal((MapName.Cottage, "C1", 45), (gm.mapLoader.CurrentMapName, gm.Player.currentStopMasu.name, gm.RemainTurn));
		Assert.Equal(new[] { 7, 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Roll(gm, 6, 0); // round the cottage's ring to its entrance, which leads back to the main map's
		Loop.Run(300);
		Assert.Equal((MapName.MainMap, 13f, 44), (gm.mapLoader.CurrentMapName, X(), gm.RemainTurn));
		Assert.True(gm.mapLoader.Fogs[0].activeSelf);
		Go(0, 1);
		Settle(gm, exceptions_);
		Assert.False(gm.mapLoader.Fogs[0].activeSelf);
		Assert.Equal(14f, X());

		Discards = 0;
		while (gm.RemainTurn > 0)
		{
			WaitForInput(gm);
			bool main = gm.mapLoader.CurrentMapName == MapName.MainMap;
			var targets = MasuSelecter.Instance.GetAllMasuList().Where(m => m.name.StartsWith("M") && m.GetPosition().z == 0 && (!stepped.Contains(m.GetType()) || Discards == 0 && m is FreeCardMasu))
				.Select(m => m.GetPosition().x).Where(t => t != X()).ToList(); // then the free card square's cards till the bag's full
			float target = targets.Count == 0 || !main ? -1 : X() > 13 ? 13 : targets.OrderBy(t => System.Math.Abs(t - X())).First();
			if (target >= 0 && gm.DebugDicepower != 1)
			{
				Run("key DownArrow", "run 10", "key DownArrow", "run 10", "key Return"); // a doubled throw is rested away (the rest, below the bag)
				Yes();
			}
			else if (target >= 0) Go((int)System.Math.Min(6, System.Math.Abs(target - X())), (int)System.Math.Min(6, System.Math.Abs(target - X())), target > X() ? 1 : -1);
			else Go(0, 0);
			Settle(gm, exceptions_);
		}
		for (int i = 0; i < 20 && !Browser.ExistModal("CharacterStatusModal"); i++) { Run("run 60"); Settle(gm, exceptions_); }
		Assert.Equal(mainKinds.OrderBy(t => t.Name), mainKinds.Intersect(stepped).OrderBy(t => t.Name));
		Assert.True(Discards > 0);
		Assert.True(MonoSingleton<EventManager>.Instance.HasPlayedSeasonEvent(SeasonEvent.SubKinds.FirstSeason, "1"));
		Assert.True(MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.FragmentOfHope));
		Run("run 60", "key DownArrow", "run 10", "key Return"); // the pad's focus goes down from the skill button to the end button
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 600));
		Run("run 30", "key Return", "wait DraMenu(Clone) 3000");
		Assert.Contains("ikusei_card_rarity_n_1", SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));

		// a second run of the same character, ended at once, asks whether to keep the old or the new copy: the focused
		// new-data button (the pad's Enter), yes and the end message save the new one and open the menu
		NewRun().GameEnd();
		var second = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		Assert.NotEqual(second.DoLoadOldIkuseiData().Property.BaseProperty.GetExp(), second.Property.BaseProperty.GetExp());
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("CharacterStatusModal"), 3000));
		Run("run 60", "click " + Top + "CharacterStatusModal(Clone)/GameEndContainer/EndButton");
		Yes();
		Run("run 60", "key Return");
		Yes();
		Yes();
		Run("wait DraMenu(Clone) 3000");
		Assert.Equal(second.Property.BaseProperty.GetExp(), second.DoLoadOldIkuseiData().Property.BaseProperty.GetExp());
		Assert.Empty(exceptions_);
	}

	// The card page by the pad: from the focused start button up to the owned gift, its Enter puts it in a slot (the gift
	// slots' picture shows it), down to the start button and the confirmation's OK; the run starts with the gift, used up.
	[Fact]
	public void AGiftPickedOnTheCardPageGoesToTheRun()
	{
		BootToMenu();
		GachaCardAndPresentManager.Instance.SetOwnedPresentListById(0, 1); // a gift drawn from a coin machine
		NewRun(() =>
		{
			Run("run 60", "key UpArrow", "run 10", "key Return", "run 10");
			Assert.True(Object.FindObjectOfType<SelectCharacter>().Items[0].enabled);
			Assert.Equal("プレゼント", Object.FindObjectOfType<SelectBaseCard>().PresentName.text);
			Run("key DownArrow", "run 10", "key Return", "wait " + Top + "TalentDevelopConfirm(Clone)/SPSC/FirstSelect 600", "run 90", "key Return");
		});
		Assert.Equal("Str_Up", Assert.Single(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.PresentList).EffectMethod);
		Assert.Equal(0, GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(0));
	}

	// The start pages by the pad, with a saved run: the training menu's focus (on continue) goes up to the new run; the pick
	// page's Down and Right move the focus to the next character's R card (its waku effects by click; Down, Right and Return pick it, its bust-up shown); the pick page's cancel (and its back button's click) goes back to the menu, the card
	// page's (both slots empty, or its back button) to the pick page; a double click on the start opens one confirm, whose
	// cancel (or its cancel button) gives the focus back to the start; the run's turns count down, and its stop's rival move
	// deals Hero, by its NPC row.
	[Fact]
	public void TheStartPagesGoBackAndOnByThePad()
	{
		var gm = StartRun();
		WaitForInput(gm);
		Run("key Space");
		Yes();
		const string menu = "wait " + Top + "TalentPlanMenuModal(Clone)/ContinueTraining 600", pick = Top + "SelectBaseCharacter(Clone)/";
		string[] newRun = { "wait IkuseiButton 6000", "run 60", "key Return", menu, "run 60", "key UpArrow", "run 10", "key Return", "wait " + pick + "BackButton 600", "run 60" };
		var cards = GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(DraVending.RewardType.REWARD_CARD_R);
		GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity(DraVending.RewardType.REWARD_CARD_R, cards.Append(2).ToList()); // Ace's R card, below Hero's N (its bust-up by its rarity's face)
		Run(newRun);
		Run("key DownArrow", "run 10", "key RightArrow", "run 10", "click " + pick + "ShowWakuEffectBtn", "wait " + Top + "IkuseiWakuwakuEffectModal(Clone)/CloseButton 300", "run 30");
		Assert.Equal("Ace", Object.FindObjectOfType<IkuseiWakuwakuEffectModal>().CharacterName.text); // the pad's focus on the R card below
		Run("click " + Top + "IkuseiWakuwakuEffectModal(Clone)/CloseButton", "run 60");
		Assert.False(Browser.ExistModal("IkuseiWakuwakuEffectModal")); // the waku effects, opened and closed by click
		Run("key Escape");
		Run(newRun);
		Run("key Return", "wait StartTrainingBtn 600", "run 60", "key Escape", "wait " + pick + "BackButton 600", "run 60", "click " + pick + "BackButton");
		Run(newRun);
		Run("key Return", "wait StartTrainingBtn 600", "run 60", "click " + Top + "SelectBaseCard(Clone)/BackButton", "wait " + pick + "BackButton 600", "run 60",
			"key DownArrow", "run 10", "key RightArrow", "run 10", "key Return", "wait StartTrainingBtn 600", "run 60", "click StartTrainingBtn", "click StartTrainingBtn", "run 90");
		Assert.Single(Object.FindObjectsOfType<TalentDevelopConfirm>());
		Run("click " + Top + "TalentDevelopConfirm(Clone)/CancelButton", "run 120");
		Assert.False(Browser.ExistModal("TalentDevelopConfirm"));
		Run("click StartTrainingBtn", "wait " + Top + "TalentDevelopConfirm(Clone)/SPSC/FirstSelect 600", "run 90");
		Run("key Escape", "run 120", "key Return", "wait " + Top + "TalentDevelopConfirm(Clone)/SPSC/FirstSelect 600", "run 90", "key Return", "wait GameStartModal(Clone) 6000");
		Assert.Equal(2, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID); // Ace, picked by the pad's Down and Return
		Assert.True(Loop.RunUntil(() => DRAGameMaster.Instance != null && DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit && !TalentPlanGame.Instance.onStartChecking, 3000));
		gm = DRAGameMaster.Instance;
		// by click: the die put back unthrown, then thrown; the view moved (held J) onto the equipment shop square shows the shop's
		// guide (hidden at the board's start), whose pad's Left (C) shows that shop to view (no sale tab), and moved away (held L) hides
		// it; the map button's view; the location button's way back to the piece; a tapped square's move sped up
		WaitForInput(gm);
		var guide = TalentPlanGame.Instance.ShopShortCutGuide;
		Assert.False(guide.activeSelf);
		const string dice = "click " + Top + "ThrowDiceModal(Clone)/";
		Run("click DiceButton", "run 60", dice + "CancelDiceCanvasGroup/CancelButton", "run 60");
		Assert.False(Browser.ExistModal("ThrowDiceModal"));
		WaitForInput(gm);
		gm.DebugDiceResult = 3;
		Run("click DiceButton", "run 60", dice + "DiceButton", "run 200", "down J");
		Assert.True(Loop.RunUntil(() => guide.activeSelf, 300));
		Run("up J", "key C", "wait " + Top + "IkuseEquipmentShopModal(Clone)/BackBtn 600", "run 60");
		Assert.False(Object.FindObjectOfType<IkuseEquipmentShopModal>().Tabs[1].activeSelf);
		Run("click " + Top + "IkuseEquipmentShopModal(Clone)/BackBtn", "run 60", "down L", "run 100", "up L", "run 5");
		Assert.False(Browser.ExistModal("IkuseEquipmentShopModal") || guide.activeSelf);
		Run(dice + "ExploreMapButton");
		Assert.True(gm.mainGameCameraStateMachine.IsOnAnyNormalView());
		gm.CameraFollowAndAimTarget.position = new Vector3(30, 0, 0);
		Run("click CurrentLocationButton", "run 120");
		Assert.Equal(gm.Player.GetPosition(), gm.CameraFollowAndAimTarget.position);
		Random.InitState(22); // the stop's draws: Ace's inclination skill doubles the range to a square where a rival stands, and the pick is Hero
		Run("click DraMainGame/DraMainGame(Clone)/mapLoader/MainMap/Island0/Masus/M03_NPCChallenge");
		Yes();
		Run(dice + "SpeedUpButton");
		Assert.Equal(2f, Time.timeScale);
		Settle(gm, exceptions_);
		Assert.Equal(1, Assert.Single(gm.mapLoader.GetNowActiveNpcList()).npc.GetCharacterId());
		Assert.Equal(49, gm.RemainTurn);
	}

	// touch mode: a drag over the board (pressed on a square, held still before the release) moves the view onto the equipment
	// shop square, whose guide's button shows that shop to view; a tap on the location button just after a flick stops the
	// slide on the piece; a tap on a square the throw reaches still asks to stop there; a drag on its screen leaves the view
	[Fact]
	public void TouchModesDragMovesTheViewAndATapStillTakesASquare()
	{
		Program.Start("InitializeScene");
		Run("run 120", "click Platform:1", "click StartButton", "wait EmptyPage(Clone) 1000000", "run 60");
		Browser.CloseModal("YesNoDialogueModal");
		Browser.GoTo("DraMenu");
		Run("wait IkuseiButton 600");
		var gm = NewRun();
		WaitForInput(gm);
		gm.DebugDiceResult = 2;
		const string m02 = "DraMainGame/DraMainGame(Clone)/mapLoader/MainMap/Island0/Masus/M02";
		Run("click DiceButton", "run 60", "click " + Top + "ThrowDiceModal(Clone)/DiceButton", "run 200", "move 1000 360", "press " + m02);
		for (int x = 904; x > 400; x -= 96) Run("move " + x + " 360");
		Run("run 1", "release " + m02, "run 30");
		Assert.True(TalentPlanGame.Instance.ShopShortCutGuide.activeSelf);
		Run("click ShopGuideButton", "wait " + Top + "IkuseEquipmentShopModal(Clone)/BackBtn 600", "run 60", "click " + Top + "IkuseEquipmentShopModal(Clone)/BackBtn", "run 60", "move 1000 360", "press " + m02);
		for (int x = 904; x > 400; x -= 96) Run("move " + x + " 360");
		Run("release " + m02, "press CurrentLocationButton", "release CurrentLocationButton", "run 120");
		Assert.Equal(gm.Player.GetPosition(), gm.CameraFollowAndAimTarget.position);
		Run("click " + m02, "run 60");
		Assert.True(Browser.ExistModal("YesNoDialogueModal"));
		Yes();
		Run("wait " + Top + "MasuModal(Clone)/CloseButton 600", "move 1000 360", "press " + Top + "MasuModal(Clone)");
		var target = gm.CameraFollowAndAimTarget.position;
		for (int x = 904; x > 400; x -= 96) Run("move " + x + " 360");
		Run("release " + Top + "MasuModal(Clone)", "run 30");
		Assert.Equal(target, gm.CameraFollowAndAimTarget.position);
	}

	// the bag offers no use for きぼう (the trap guard takes it from the bag); the debug menu's trap chest 大型地雷 is turned
	// aside by the held きぼう, which it uses up, and the next one takes 30% of the HP; the board goes on.
	[Fact]
	public void KibouIsKeptForTheDebugTrapChest()
	{
		var gm = StartRun();
		WaitForInput(gm);
		var data = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		data.CardBag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(12).GetSimpleCard());
		Run("click CardButton", "wait " + Top + "CardItemBackpackModal(Clone) 600", "run 60", "key Return", "run 10");
		Assert.False(Object.FindObjectOfType<CardItemBackpackModal>().DoUseCardButton.gameObject.activeInHierarchy);
		Run("click " + Top + "CardItemBackpackModal(Clone)/FullScreenCloseButton", "run 120");
		int hp = data.CurrentHp;
		foreach (int left in new[] { hp, hp - data.MaxHp * 30 / 100 })
		{
			GameDebugMenuListener.ScIkuseiRandomTeasure();
			Run("click 大型地雷");
			Settle(gm, exceptions_);
			Assert.Equal((left, false), (data.CurrentHp, data.CardBag.CheckCardInCardBag(12)));
		}
		WaitForInput(gm);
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
