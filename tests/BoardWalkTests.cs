using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static BoardRunTests;

public class BoardWalkTests : System.IDisposable
{
	const string Top = "Browser(Clone)/PageTop/";
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-walk-tests");

	public BoardWalkTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	public void Dispose()
	{
		MenuStart.Done();
		Random.InitState(System.Environment.TickCount);
	}

	static void CloseStatusChange()
	{
		Assert.True(Loop.RunUntil(() => Browser.ExistModal(CharacterStatusChangeModal.MODAL_KEY), 3000));
		Run("run 30", "key Return");
		Assert.True(Loop.RunUntil(() => !Browser.ExistModal(CharacterStatusChangeModal.MODAL_KEY), 300));
	}

	// The fragment pick of an ability square: the colour's button, the special throw (its die set to 5) and the result.
	static void PickFragment(DRAGameMaster gm, string button)
	{
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("AbilityMasuEventModal"), 600));
		gm.DebugDiceResult = 5;
		Run("run 30", "click " + Top + "AbilityMasuEventModal(Clone)/" + button, "wait " + Top + "ThrowDiceModal(Clone) 300", "run 30", "key Return");
		CloseStatusChange();
		Assert.True(Loop.RunUntil(() => !Browser.ExistModal("AbilityMasuEventModal"), 600));
	}

	// A throw of the given face and its steps toward higher x; a turn whose inclination skill doubles the throw is rested first.
	static void Go(DRAGameMaster gm, int face)
	{
		for (WaitForInput(gm); gm.DebugDicepower != 1; WaitForInput(gm))
		{
			Run("click SleepButton");
			Yes();
			Yes();
		}
		Roll(gm, face, face);
	}

	// Throws over 15 on the main map follow the shipped routes (Data/StreamingAssets/PathData): the doubled die (6 x5) from the
	// start stops on the entrance, to the cottage; there the bag's すすむ30 throws a 6 x5, round to its entrance and back; from
	// that entrance another 6 x5 goes round the main map's ring to it again. There the bag's もくできち, たかとび, 島電送0 and どこでも do nothing (the
	// cottage's squares are on no island), and a throw's entrance button, by click, passes back to the main map's entrance, where 島電送0
	// takes the player to island 0's middle square.
	[Fact]
	public void LongThrowsStopOnTheEntrances()
	{
		MenuStart.ToMenu(data_);
		var gm = NewRun();
		WaitForInput(gm);
		gm.DebugDicepower = 5;
		Roll(gm, 6, 0);
		Loop.Run(300);
		Assert.Equal((MapName.Cottage, "C1"), (gm.mapLoader.CurrentMapName, gm.Player.currentStopMasu.name));

		MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(7).GetSimpleCard());
		WaitForInput(gm);
		Run("key DownArrow", "run 10", "key Return", "run 60"); // the bag, below the dice
		Object.FindObjectOfType<CardItemBackpackModal>().buttons[0].onClick.Invoke();
		Run("run 10", "click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton");
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("ThrowDiceModal"), 300));
		Throw(gm, 0, 1);
		Loop.Run(300);
		Assert.Equal((30, MapName.MainMap, 13f), (gm.lastThrowDiceNumber, gm.mapLoader.CurrentMapName, gm.Player.currentStopMasu.GetPosition().x));
		gm.DebugDicepower = 5;
		Roll(gm, 6, 0);
		Loop.Run(300);
		Assert.Equal(MapName.Cottage, gm.mapLoader.CurrentMapName);

		var bag = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag;
		foreach (int id in new[] { 30, 15, 24, 29 }) // もくできち, たかとび, 島電送0, どこでも
		{
			bag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(id).GetSimpleCard());
			WaitForInput(gm);
			Run("click CardButton", "run 60", "click " + Top + "CardItemBackpackModal(Clone)/CardItemObj(Clone)", "run 10", "click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton");
			Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300));
			Assert.Equal("何も起こりませんでした。", Object.FindObjectOfType<YesNoDialogueModal>().Square.Message.text);
			Yes();
		}
		Assert.Empty(bag.GetCardBag());
		WaitForInput(gm);
		Run("click DiceButton", "wait " + Top + "ThrowDiceModal(Clone)/DiceButton 600", "run 20", "click " + Top + "ThrowDiceModal(Clone)/DiceButton", "run 120",
			"click " + Top + "ThrowDiceModal(Clone)/PassingEntranceButtonController");
		Yes();
		Loop.Run(300);
		Assert.Equal((MapName.MainMap, 13f), (gm.mapLoader.CurrentMapName, gm.Player.currentStopMasu.GetPosition().x));
		bag.AddCard(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(24).GetSimpleCard()); // 島電送0: island 0's middle square
		WaitForInput(gm);
		Run("click CardButton", "run 60", "click " + Top + "CardItemBackpackModal(Clone)/CardItemObj(Clone)", "run 10", "click " + Top + "CardItemBackpackModal(Clone)/DoUseCardButton");
		Assert.True(Loop.RunUntil(() => gm.Player.currentStopMasu.GetPosition().x == 4f, 900));
	}

	// From the start, C5's run with the engine link and the pad (a later start whose selector has them on), along the shipped main map's row: the
	// level square (levels of the growth table), the event square (an individual event played through the drama view, its
	// choice picked by the pad: its second choice's 5 vitality times the square's event magnification 2), the double ability square (its skill screen
	// opened and closed, then red fragments: the special throw's 5 times the square's power 2), the friend square (the
	// character's friend event played through the drama view: its sheet stats times 1.5, fragments times 2), the free card
	// square (its roulette stopped by the pad's Enter: two cards of its table to the bag) and the ability square (blue fragments); a rest on the
	// first season's last turn plays C5's season event, its choice by the pad. The quit goes to the menu; the gallery's card of the run's
	// character, chosen by the pad, lists the friend and season events as owned, and its view button replays the friend's through the drama view.
	[Fact]
	public void WalkStepsOnEachPlainSquareAndTheGalleryReplaysTheFriendEvent()
	{
		MenuStart.ToMenu(data_, "click UseDLLToggle", "click UsePadToggle");
		GameDebugMenuListener.SetParticularCharaCard(DraVending.RewardType.REWARD_CARD_N, 5); // the debug menu's 特定Nカード入手: C5's card
		var gm = NewRun(chara: 3); // C5, the pick page's fourth
		Random.InitState(2);
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		var events = MonoSingleton<EventManager>.Instance;
		var coins = DRACoinManager.Instance;
		var growth = CharacterDataManager.Instance.GetGrowthTableByGrowType(ikusei.CharacterInfo.growType);
		float X() => gm.Player.currentStopMasu.GetPosition().x;
		(int, int) StrVit() => (ikusei.GetFullPropertyWithoutEquipment().GetStr(), ikusei.GetFullPropertyWithoutEquipment().GetVit());
		int Fragments(FragmentType type) => coins.GetDataByEnum(type);
		var log = MonoSingleton<DebugMenu>.Instance.TMPLog;

		int lv = ikusei.Property.BaseProperty.GetLv();
		Go(gm, 1);
		Assert.IsType<LevelMasu>(gm.Player.currentStopMasu);
		CloseStatusChange();
		int gained = ikusei.Property.BaseProperty.GetLv() - lv;
		Assert.InRange(gained, 1, 5);
		Assert.Equal(growth[lv + gained].eHp, ikusei.Property.BaseProperty.GetHp());

		var (str, vit) = StrVit();
		Go(gm, 2);
		Assert.IsType<EventMasu>(gm.Player.currentStopMasu);
		Assert.True(Loop.RunUntil(() => DraEventDramaView.IsRunEvent, 600));
		Run("run 60", "key DownArrow", "run 5", "key Return"); // its choice waits: the pad's cursor on the second, ○
		CloseStatusChange();
		var ev = Assert.Single(new[] { IndividualEvent.Types.IslandFirst, IndividualEvent.Types.General }.SelectMany(t => events.GetIndividualEvents(t, false)));
		Assert.Contains($"イベント {ev.Id} ({ev.EngineId}) を再生しました", log.text); // the drama view's end of the engine's run
		Assert.Equal((str, vit + 10), StrVit());

		Go(gm, 2);
		Assert.Equal(5f, X());
		Run("wait " + Top + "AbilityMasuEventModal(Clone)/CheckSkillBtn 600", "run 30", "click " + Top + "AbilityMasuEventModal(Clone)/CheckSkillBtn",
			"wait " + Top + "CharacterSkillModal(Clone) 300", "run 30");
		Assert.Contains("習得", MenuStart.Guide()); // the skill screen's pad guide, as it opens
		Run("key Escape", "run 60");
		Assert.False(Browser.ExistModal("CharacterSkillModal"));
		PickFragment(gm, "RedButton");
		Assert.Equal(10, Fragments(FragmentType.Red));

		(str, vit) = StrVit();
		Go(gm, 1);
		Assert.IsType<FriendMasu>(gm.Player.currentStopMasu);
		CloseStatusChange();
		var friend = Assert.Single(events.GetFriendEvents(ikusei.CharacterInfo.SpriteId, false));
		Assert.Contains($"イベント {friend.Id} ({friend.EngineId}) を再生しました", log.text);
		Assert.Equal((str + 6, vit + 3), StrVit());
		Assert.Equal((16, 0, 2), (Fragments(FragmentType.Red), Fragments(FragmentType.Blue), Fragments(FragmentType.Green)));

		var bag = ikusei.CardBag.GetCardBag().Select(c => c.m_ID).ToList();
		Go(gm, 3);
		Assert.IsType<FreeCardMasu>(gm.Player.currentStopMasu);
		Run("wait " + Top + "RandomPickModal(Clone)/StopButton 600", "run 30", "key Return", "run 200");
		Yes();
		var table = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardMasuTableByMasuType(MasuType.FreeCard_1).pickList;
		var got = ikusei.CardBag.GetCardBag().Skip(bag.Count).Select(c => c.m_ItemName).ToList();
		Assert.Equal(2, got.Count);
		Assert.All(got, name => Assert.Contains(name, table));

		Go(gm, 2);
		Assert.IsType<AbilityMasu>(gm.Player.currentStopMasu);
		PickFragment(gm, "BlueButton");
		Assert.Equal(5, Fragments(FragmentType.Blue));

		WaitForInput(gm);
		gm.CostGameTurnSilent(gm.RemainTurn - 35); // the debug menu's 5ターンコスト: the rest's turn is 16, the first season's last
		Run("click SleepButton");
		Yes();
		Assert.True(Loop.RunUntil(() => DraEventDramaView.IsRunEvent, 600));
		Run("run 60", "key DownArrow", "run 5", "key Return");
		CloseStatusChange();
		Yes();
		var season = events.GetSeasonEvent(SeasonEvent.SubKinds.FirstSeason, ikusei.CharacterInfo.SpriteId);
		Assert.Contains($"イベント {season.Id} ({season.EngineId}) を再生しました", log.text);

		WaitForInput(gm);
		TalentPlanGame.Instance.SGPC.Option_Start_ButtonDownUpAction();
		Yes();
		const string view = "Browser(Clone)/PageRoot/DraEventGalleryView(Clone)";
		Run("wait DraMenu(Clone) 6000", "run 100", "click Browser(Clone)/PageRoot/DraMenu(Clone)/GalleryButton", "wait DraEventGalleryMenu(Clone) 600", "run 100");
		int card = CharacterDataManager.Instance.GetCharacterListByTitle(DraIkuseiEnums.ProductTag.V1).FindIndex(c => c.m_ID == ikusei.CharacterInfo.m_ID);
		Run(Enumerable.Repeat("key RightArrow", card).Append("key Return").ToArray()); // the pad's arrows from the first card
		Run("wait DraEventGalleryView(Clone) 600", "run 100", "click " + view + "/dataObjectPool(Clone)", "run 10");
		Assert.Equal(friend.GetEventName(), MenuStart.Find<TMPro.TextMeshProUGUI>(view + "/dataObjectPool(Clone)/dataMessage").text);
		Assert.Contains(season.GetEventName(), Object.FindObjectsOfType<TMPro.TextMeshProUGUI>().Where(t => t.name == "dataMessage").Select(t => t.text)); // its rows: the season's too
		Run("click " + view + "/ViewButton");
		var gallery = Object.FindObjectOfType<DraEventGalleryView>();
		Assert.True(gallery.isPlaying);
		Assert.True(Loop.RunUntil(() => DraEventDramaView.IsRunEvent, 600));
		Assert.True(Loop.RunUntil(() => !gallery.isPlaying, 3000));
		Assert.False(DraEventDramaView.IsEventGallery);
		Application.Quit();
	}
}
