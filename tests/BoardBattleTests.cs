using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BoardBattleTests : System.IDisposable
{
	const string Top = "Browser(Clone)/PageTop/";
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-battle-tests");
	readonly List<string> exceptions_ = new List<string>();

	public BoardBattleTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		MenuStart.Reset(data_);
		GameDebugMenuListener.DebugHappenBaseSkill = false; // a fresh start's debug switch and platform, whatever an earlier test left
		GameSetting.UseDebugPlatform = false;
		Random.InitState(3); // the run's own draws before its first battle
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

	List<string> Settle(DRAGameMaster gm) => BoardRunTests.Settle(gm, exceptions_);

	// From the start, the main map's battles: the zako square (reached by the bag's どこでも and a tap on it) with its two slimes (exp 20, coins 10, a turn), which deals the
	// rival to the kyouteki square; met there (the challenge rate's first meeting is sure), it gives its card and growth and
	// its challenge letter (card 42; these screens closed by click), and stands on the challenge's event square; then the kyouteki battle. The boss square
	// (island 1's monokemono) won finishes its mission, lifts island 2's fog and leaves a level square under the player. The letter card takes the player to the
	// challenge square: its battle against the rival (who attacks) won, the reward choice (level up, fragments, coins) gives 500 coins,
	// the rival and the letter are gone, and the square's event follows.
	[Fact]
	public void BattleSquaresAndTheChallengeFromTheStart()
	{
		var gm = BoardRunTests.StartRun();
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		int Coins() => DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei);
		void StopOn<T>() where T : Masu
		{
			BoardRunTests.WaitForInput(gm);
			gm.Player.SetToMasuPosition(MasuSelecter.Instance.GetAllMasuList().First(m => m is T));
			gm.Player.StartCoroutine(gm.Player.DoStopMove());
		}
		BoardRunTests.WaitForInput(gm); // by click, the bag's どこでも and a tap on the zako square
		ikusei.CardBag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(29).GetSimpleCard());
		BoardRunTests.Run("click CardButton", "run 60", "click " + Top + "CardItemBackpackModal(Clone)/CardItemObj(Clone)", "run 10",
			"click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton", "run 120", "click DraMainGame/DraMainGame(Clone)/mapLoader/MainMap/Island0/Masus/M07");
		Assert.True(Loop.RunUntil(() => gm.Player.currentStopMasu is BattleZakoMasu, 600));
		Settle(gm);
		Assert.Equal((20, 10, 49), (ikusei.Property.BaseProperty.GetExp(), Coins(), gm.RemainTurn));
		ikusei.CardBag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(22).GetSimpleCard()); // おかねもち: the mission's 100 coins
		BoardRunTests.WaitForInput(gm);
		BoardRunTests.Run("click CardButton", "run 60", "click " + Top + "CardItemBackpackModal(Clone)/CardItemObj(Clone)", "run 10",
			"click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton", "run 60");
		Assert.Equal(110, Coins());
		var rival = gm.mapLoader.GetNowActiveNpcList().Single(n => !(n.currentMasu is NoneMasu));
		Assert.IsType<BattleKyoutekiMasu>(rival.currentMasu);

		var before = ikusei.GetFullPropertyWithoutEquipment();
		var npc = rival.currentMasu.GetNPCData();
		StopOn<BattleKyoutekiMasu>();
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("CharacterStatusChangeModal"), 900));
		const string letter = "ChallengeLetterModal(Clone)/Panel/FullScreenButton";
		BoardRunTests.Run("run 30", "click " + Top + "CharacterStatusChangeModal(Clone)/FullScreenButton", "wait " + Top + letter + " 900",
			"click " + Top + letter, "wait " + Top + letter + " 2000", "click " + Top + letter, "run 30"); // by click: the stat change, the letter's two pages
		Assert.False(Browser.ExistModal("ChallengeLetterModal"));
		var after = ikusei.GetFullPropertyWithoutEquipment();
		Assert.Equal((before.m_hp + 1, before.m_str + 3, before.m_lck + 8), (after.m_hp, after.m_str, after.m_lck));
		Settle(gm);
		Assert.Same(npc, ikusei.NpcLog.CurrentGotGift);
		Assert.Equal(new[] { npc.GiveCard, 42 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Assert.True(gm.Player.isGotChallengeCardState);
		var challenge = MasuSelecter.Instance.GetAllMasuList().Single(m => m.name.ToLower().Contains("npcchallenge"));
		Assert.Same(challenge, gm.mapLoader.ChallengeCardNPC.NPC.currentStopMasu);

		StopOn<BattleBossMasu>();
		Assert.True(gm.mapLoader.Fogs[0].activeSelf);
		Settle(gm);
		Assert.True(ikusei.IsFinishedMission("ikusei_mission_boss1"));
		Assert.False(gm.mapLoader.Fogs[0].activeSelf);
		Assert.IsType<LevelMasu>(gm.Player.currentStopMasu); // the player stands on the level square the boss left, and moves on from it

		int coins = Coins();
		BoardRunTests.WaitForInput(gm);
		BoardRunTests.Run("click CardButton", "run 60");
		Object.FindObjectOfType<CardItemBackpackModal>().buttons[1].onClick.Invoke();
		BoardRunTests.Run("run 10", "click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton");
		var rewards = Settle(gm);
		Assert.Same(challenge, gm.Player.currentStopMasu);
		var hp = BattleSystem.Instance.battleModal.BattleCharacterSlots[0].Property.GetBP();
		Assert.True(hp.GetCurrentHp() < hp.GetHp(), $"{hp.GetCurrentHp()} of {hp.GetHp()}"); // the rival attacked
		Assert.Equal(new[] { "レベルアップ", "かけら", "ジャバコイン" }, rewards);
		Assert.Equal(coins + 500, Coins());
		Assert.False(gm.Player.isGotChallengeCardState);
		Assert.Null(gm.mapLoader.ChallengeCardNPC);
		Assert.Equal(new[] { npc.GiveCard }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
	}
}
