using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BattleMenuTests : IDisposable
{
	readonly List<string> exceptions_ = new List<string>();
	readonly List<string> selects_ = new List<string>(); // the battle's target lines
	readonly string data_ = Path.Combine(Path.GetTempPath(), "battle-menu-tests-" + Guid.NewGuid());

	public BattleMenuTests()
	{
		Directory.CreateDirectory(data_);
		MenuStart.Reset(data_);
		GameSetting.UseDebugPlatform = false; // a fresh start's platform, whatever an earlier test left
		UnityEngine.Random.InitState(5);
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
	}

	void OnLog(string message, string stack, LogType type) { if (type == LogType.Exception) exceptions_.Add(message + "\n" + stack); else if (message.StartsWith("Select:")) selects_.Add(message); }

	static void Commands(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Command(line), line);
	}

	// The host's start through the first-run options to the title (the first-start question clicked in its first frame, after its Start).
	static void BootToTitle(string platform = "run 1")
	{
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120", platform, "click StartButton" }) Program.Command(line); // the boot selector as it comes (or its platform): the shipped sheet copies
		Commands("wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 300000", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/FullScreenButton",
			"wait Browser(Clone)/PageRoot/DraFirstTimeOption(Clone) 3000", "run 60", "click Browser(Clone)/PageRoot/DraFirstTimeOption(Clone)/ApplyingBtn",
			"wait Browser(Clone)/PageRoot/DraTitle(Clone) 60000", "run 300");
	}

	// What a finished board run leaves: its tutorial played and the trained character saved at level 3 of its growth table.
	static void FinishedBoardRun(int id)
	{
		var events = MonoSingleton<EventManager>.Instance;
		events.AddPlayedTutorialEvent(events.GetTutorialEvent(TutorialEvent.Titles.TrainMode).SaveId);
		var c = new DRAUserData.CharacterIkuseiData();
		c.SetIkuseiCharacter(id);
		c.Property.BaseProperty.Set(CharacterDataManager.Instance.GetGrowthTableByGrowType(c.CharacterInfo.growType)[3]);
		foreach (int skill in new[] { 1, 211 }) c.LearnedSkills.LeranedSkills.Add(SkillDataManager.Instance.GetSkillBySkillId((DraIkuseiEnums.SkillId)skill).GetNamePack());
		c.DoSave(false);
	}

	const string Menu = "Browser(Clone)/PageTop/DraBattleMenu(Clone)";
	const string Battle = "Browser(Clone)/PageTop/BattleModal(Clone)";

	// The menu's battle entry from the title, with a trained character in the party.
	static void MenuWithParty()
	{
		BattleMenu();
		PartyPage();
		Commands("click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/BackButton", "run 120");
	}

	// The menu's party page, with the trained character picked into the party by keys: the pad's upper button opens the member select for the
	// focused first member, its Enter takes the focused first card.
	static void PartyPage()
	{
		Commands("key V", "wait Browser(Clone)/PageTop/DraBattlePartyPage(Clone) 600", "run 120",
			"key V", "wait Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone) 600", "run 120", "key Return", "run 120");
		Assert.Equal(new[] { 2 }, MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
	}

	// The menu's battle entry from the title, after a board run.
	static void BattleMenu()
	{
		FinishedBoardRun(2);
		Commands("key Return", "wait Browser(Clone)/PageRoot/DraMenu(Clone) 3000", "run 120", "click Browser(Clone)/PageRoot/DraMenu(Clone)/BattleButton",
			$"wait {Menu} 3000", "run 120");
	}

	[Fact] // the battle menu's create page lists the equipment the highest floor opens; the pad's selection picks the first, and the stone a tower floor
	// dropped makes it, and its armour tab's armour by click; on the party page best equipment puts it on the picked character (its strength rises) and release-all takes it off, by keys
	// (Enter on the member, the Down of its last skill row to the best button, Right to release-all) and by click; the weapon line's equipment modal
	// puts it on, and a second member's asks to move it, naming both; the item list's tab, sort and close, the equipment modal's sort and close,
	// the member select's back and removal, by click
	public void CreatedEquipmentIsWornFromThePartyPage()
	{
		BootToTitle();
		MonoSingleton<DRAUserData>.Instance.BattleData.AddElement(1, 2);
		BattleMenu();
		Commands($"click {Menu}/CreateButton", "wait Browser(Clone)/PageTop/DraBattleCreatePage(Clone) 600", "run 120");
		foreach (string tab in new[] { "run 1", "click Browser(Clone)/PageTop/DraBattleCreatePage(Clone)/TabButton[2]" })
		{
			Commands(tab, "run 30", "click Browser(Clone)/PageTop/DraBattleCreatePage(Clone)/CreateBtn", "wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 600");
			for (int i = 0; i < 2; i++) // the question's yes, then the made message's
			{
				Commands("run 60");
				UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().Square.YesButton.onClick.Invoke();
			}
			Commands("run 60");
		}
		Assert.Empty(exceptions_);
		var data = MonoSingleton<DRAUserData>.Instance.BattleData;
		Assert.Equal(new[] { 1, 3 }, data.EquipmentBag.Select(e => e.m_ID)); // the sword, the armour
		Assert.Equal(0, data.GetElementCount(1));
		Commands("click Browser(Clone)/PageTop/DraBattleCreatePage(Clone)/BackButton", "run 120");
		PartyPage();
		const string Page = "Browser(Clone)/PageTop/DraBattlePartyPage(Clone)";
		var str = UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>().characterInfo.parameter[4];
		string bare = str.text;
		var member = data.GetLastSelectParty()[0];
		Commands("key Return", "run 30", "key DownArrow", "run 10", "key DownArrow", "run 10", "key Return", "run 60");
		Assert.Empty(exceptions_);
		Assert.Equal(1, member.EquipmentInfo.Weapon.m_ID);
		Assert.True(int.Parse(str.text) > int.Parse(bare), str.text);
		Commands("key RightArrow", "run 10", "key Return", "run 60");
		Assert.Equal((bare, -1), (str.text, member.EquipmentInfo.Weapon.m_ID));
		Commands("click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/WeaponButton", "wait Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone)/EquipmentInfo(Clone)", "run 60");
		Assert.Empty(exceptions_);
		Assert.False(Browser.ExistModal("DraBattleEquipmentModal"));
		Assert.Equal(1, data.GetLastSelectParty()[0].EquipmentInfo.Weapon.m_ID);
		Commands("click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/ItemButton", "wait Browser(Clone)/PageTop/DraBattleItemModal(Clone) 600", "run 60"); // the item list: the pad's selection on the first row describes it
		var items = UnityEngine.Object.FindObjectOfType<DraBattleItemModal>();
		Assert.Equal(("石の剣", "石を削った剣"), (items.GetComponentInChildren<DraBattleItemInfo>().EquipmentName.text, items.Description.text));
		Commands("click Browser(Clone)/PageTop/DraBattleItemModal(Clone)/Tabs[2]", "run 30", "click Browser(Clone)/PageTop/DraBattleItemModal(Clone)/ResortButton", "run 30");
		Assert.Equal("石の鎧", items.GetComponentInChildren<DraBattleItemInfo>().EquipmentName.text);
		Assert.Equal(new[] { 3, 1 }, data.EquipmentBag.Select(e => e.m_ID));
		Commands("click Browser(Clone)/PageTop/DraBattleItemModal(Clone)/CloseButton", "run 60");
		Assert.False(Browser.ExistModal("DraBattleItemModal"));
		Assert.Empty(exceptions_);
		FinishedBoardRun(4); // a second member, whose weapon line's modal asks to move the sword from the first
		Commands($"click {Page}/TeamMember[1]/Self", "wait Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone) 600", "run 120",
			"click Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone)/CharacterButton(Clone)[1]/Rare0Button", "run 120");
		Commands($"click {Page}/WeaponButton", "wait Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone)/EquipmentInfo(Clone)", "wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 600", "run 60");
		Assert.Equal("Ace Nの装備をBolt Nに付け替えますか？", UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().Square.Message.text);
		Commands("click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/SquareButtons/NoButton", "run 60",
			"click Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone)/ResortButton", "run 30", "click Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone)/CloseButton", "run 60");
		Assert.Equal(new[] { 1, 3 }, data.EquipmentBag.Select(e => e.m_ID));
		Assert.False(Browser.ExistModal("DraBattleEquipmentModal"));
		Assert.Empty(exceptions_);
		var page = UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>(); // the second member's second skill row by click describes it, the pad's Down to the best button hides it
		Commands($"click {Page}/SkillBtns[1]", "run 10");
		Assert.Equal((true, "戦闘で使えるスキル。"), (page.skillDialog.obj.activeSelf, page.skillDialog.tmp.text));
		Commands("key DownArrow", "run 10");
		Assert.False(page.skillDialog.obj.activeSelf);
		Commands($"click {Page}/SortButton", "run 10"); // by click: the order puts the second member first, the arrows show the next party and back, and the first is removed
		Assert.Equal(new[] { 4, 2 }, data.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		Commands($"click {Page}/PartyRightArrow", "run 10");
		Assert.Equal(("PARTY2", 0), (page.TeamPage.text, data.GetLastSelectParty().Count));
		Commands($"click {Page}/PartyLeftArrow", "run 10", $"click {Page}/RemoveButton", "run 10");
		Assert.Equal(new[] { 2 }, data.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		Commands("key Return", "run 30"); // the pad's Down from its skill rows past the best button and the weapon line to the accessory line, whose Enter opens its (empty) list
		for (int i = 0; i < 7; i++) Commands("key DownArrow", "run 10");
		Assert.Equal("AccessoryButton", Selected());
		foreach (string open in new[] { "key Return", $"click {Page}/HeadGearButton" }) // and the headgear line's click
		{
			Commands(open, "wait Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone) 600");
			BoardRunTests.Yes(); // the bag has none of its type
			Commands("run 60");
			Assert.False(Browser.ExistModal("DraBattleEquipmentModal"));
		}
		var sword = new IkuseiEquipmentList.SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON); // a second sword: the weapon line's modal by pad, its Down describes the focused row
		sword.Set(IkuseiEquipmenetDataManager.Instance.GetBattleEquipmentByLangungeKey("stonesword"));
		data.AddEquipment(sword);
		Commands($"click {Page}/WeaponButton", "wait Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone) 600", "run 60", "key DownArrow", "run 10");
		var equipment = UnityEngine.Object.FindObjectOfType<DraBattleEquipmentModal>();
		Assert.Equal((true, "石を削った剣"), (equipment.PickedInfo?.EquipmentList == sword, equipment.Description.text));
		Commands("key Escape", "run 60");
		Assert.False(Browser.ExistModal("DraBattleEquipmentModal"));
		foreach (string button in new[] { "BackButton", "RemoveBtnUiPlayable" }) // the member select for the member left: back leaves it, removal takes it out
		{
			Commands($"click {Page}/ChangeMemberButton", "wait Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone) 600", "run 120",
				$"click Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone)/{button}", "run 120");
			Assert.False(Browser.ExistModal("DraBattlePartyMemberSelectModal"));
			Assert.Equal(button == "BackButton" ? new[] { 2 } : new int[0], data.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		}
		Assert.Empty(exceptions_);
	}

	// The battle menu's row the pad's focus is on.
	static DraBattleMenuInfoObj Focused() => UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject?.GetComponent<DraBattleMenuInfoObj>();
	static string Selected() => UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject?.name;

	[Fact] // from the start with a trained character: the pad's Enter on the first group and on its first open floor (floors listed highest first), then
	// in the battle, after the give-up question answered no and the missions shown by the pad, the pad's cancel and the back button each step back from the
	// target to the command; the tower's first floor by the pad's Enter on the
	// attack, Venom and Seiken from the skill list, awakening once its gauge is filled and the pad's Enter on the attack again, then auto; the poison ticks, two waves to the result
	// screen, which counts the floor's three missions, pays their first clear's coins and the drops, and the win opens floor 2 under the pad's focus; the arrow and the tenth row's click reach floor 1
	public void TowerFloorFromTheMenuWithPickedParty()
	{
		BootToTitle();
		MenuWithParty();
		Assert.Equal("hierarchy_group_id 1", Focused().BtnID);
		Commands("key Return", "run 60");
		Assert.Equal(Enumerable.Repeat(true, 9).Append(false), UnityEngine.Object.FindObjectsOfType<DraBattleMenuLevelInfoObj>().Where(r => r.gameObject.activeInHierarchy).Select(f => f.IsLock));
		Assert.Equal("hierarchy_id 1", Focused().BtnID);
		Commands("key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleStartBtn", $"wait {Battle} 600");
		UnityEngine.Random.InitState(4); // the battle's own draws, however many frames the boot's downloads took
		var battle = BattleSystem.Instance;
		var states = new List<string>();
		bool skill = false, awakening = false, poison = false;
		int gauge = 0;
		for (int round = 0; round < 20 && !(awakening && skill) && exceptions_.Count == 0; round++)
		{
			Assert.True(Loop.RunUntil(() => battle.IsAllowSelectCommandAction(), 1200), states.LastOrDefault());
			if (!states.Contains(battle.state_.LastState)) states.Add(battle.state_.LastState);
			Commands("run 30"); // the pad's cursor comes back to the attack
			if (round == 0)
			{
				Commands("key Space", "wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 300", "run 60"); // the pad's start asks to give up: no
				Commands("click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/SquareButtons/NoButton");
				Commands("run 90", "key C", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 300", "run 120", "key Escape", "run 120"); // the pad's left button shows the missions
				foreach (string back in new[] { "key Escape", $"click {Battle}/ConsoleBackToLastBtn" }) // the pad's cancel, then the back button
				{
					Commands("key Return", "run 30");
					Assert.Equal("BattleSystemSelectTarget", battle.state_.LastState);
					Commands(back, "run 90");
					Assert.Equal("BattleSystemGetCommand", battle.state_.LastState);
				}
				Commands("key Return");
			}
			else if (round == 1)
			{
				Commands($"click {Battle}/ConsoleSkillBtn", "run 30");
				UnityEngine.Object.FindObjectsOfType<BattleCharacterSkillInfo>().Single(r => r.gameObject.activeInHierarchy && r.Name.text == "ベノム").Self.onClick.Invoke();
			}
			else if (!awakening && battle.battleModal.KakuseiBtn.interactable)
			{
				gauge = battle.battleModal.BattleCharacterSlots[0].Property.GetBP().GetKakusei();
				Commands($"click {Battle}/ConsoleKakuseiBtn", "run 60");
				awakening = battle.CurrentActionData.ActionMessage.currentCharacterProperty.isKakusei;
				Commands("key Return"); // the pad's Enter on the attack again
			}
			else if (!skill)
			{
				Commands($"click {Battle}/ConsoleSkillBtn", "run 30", $"click {Battle}/SkillGroup/SkillSlotObj(Clone)");
				skill = battle.CurrentActionData.ActionMessage.actionType == ActionType.SKILL;
			}
			else Commands($"click {Battle}/ConsoleNormalAttackBtn");
			Assert.True(battle.state_.LastState == "BattleSystemSelectTarget", $"round {round}: {battle.state_.LastState}, focus {UnityEngine.EventSystems.EventSystem.current?.currentSelectedGameObject?.name}");
			Commands("run 30");
			for (int i = 0; i < 3; i++) Program.Command($"click {Battle}/Enemy{i}/SelectArea");
		}
		Assert.True(skill && awakening && gauge >= 50);
		Assert.True(Loop.RunUntil(() => battle.battleModal.BattleCharacterSlots[0].Property.GetBP().GetKakusei() < gauge, 600)); // the awakened action spent the gauge
		Assert.True(Loop.RunUntil(() => battle.IsAllowSelectCommandAction(), 1200));
		Commands($"click {Battle}/ManualButton");
		Assert.True(Loop.RunUntil(() => { if (!states.Contains(battle.state_.LastState)) states.Add(battle.state_.LastState); poison |= battle.battleModal.BattleLogMessage.Any(m => m.Contains("毒で")); return GameObject.Find("Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn") != null; }, 6000));
		int monokuma = DRACoinManager.Instance.GetDataByEnum(CoinType.Monokuma);
		for (int i = 0; i < 20 && GameObject.Find(Battle) != null; i++) // the result screen's OK, and the first clear's coins
		{
			Program.Command("click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn");
			Program.Command("click Browser(Clone)/PageTop/TrophyAndCoinRewardModal(Clone)/OkButton");
			Program.Command("run 30");
		}
		Assert.Null(GameObject.Find(Battle));
		Assert.Empty(exceptions_);
		Assert.Equal(monokuma + 1, DRACoinManager.Instance.GetDataByEnum(CoinType.Monokuma));
		Assert.Contains("BattleSystemWaveChange", states);
		Assert.Equal("BattleSystemShowResult", states.Last());
		Assert.True(poison); // Venom's poison ticked at a turn's end
		var data = MonoSingleton<DRAUserData>.Instance.BattleData;
		Assert.Equal(new[] { true, true, true }, data.GetBattleMissionRecord(1)); // won in at most ten turns, no member down, the awakened hit of 50 or more
		Assert.True(data.GetElementCount(1) > 0); // the slimes' stone
		Assert.True(Loop.RunUntil(() => data.HighestBattleLevel == 2 && Focused()?.BtnID == "hierarchy_id 2" && !Focused().IsLock, 600));
		Commands("run 60", "key DownArrow", "run 10"); // the rows lie one under another: the arrow reaches the floor below
		Assert.Equal("hierarchy_id 1", Focused().BtnID);
		Commands($"click {Menu}/ListContent/LevelInfoObjPool(Clone)[9]", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600"); // a touch on floor 1's row opens its confirm
		Assert.Empty(exceptions_);
	}

	[Fact] // a tower floor by the pad: the skill list opens on its first row, closes by the pad's cancel and by the back button, and the pad's Enter uses
	// its skill; the cancel steps back from the target, and the pad's Right and Enter attack the second enemy, then the third
	public void SkillListByThePad()
	{
		BootToTitle();
		MenuWithParty();
		Commands("key Return", "run 60", "key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60", "key Return", $"wait {Battle} 600");
		var battle = BattleSystem.Instance;
		var modal = battle.battleModal;
		Assert.True(Loop.RunUntil(() => battle.IsAllowSelectCommandAction(), 1200));
		foreach (string back in new[] { "key Escape", $"click {Battle}/ConsoleBackToLastBtn", "" })
		{
			Commands("run 90", "key DownArrow", "run 10");
			Assert.Equal("ConsoleSkillBtn", Selected());
			Commands("key Return", "run 60");
			Assert.True(modal.SkillGroup.activeInHierarchy);
			Assert.Equal(modal.CharacterSkills[0].gameObject, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
			if (back == "") break;
			Commands(back, "run 60");
			Assert.False(modal.SkillGroup.activeInHierarchy, back);
			Assert.Equal("ConsoleSkillBtn", Selected());
		}
		Commands("key DownArrow", "run 10");
		Assert.Equal(modal.CharacterSkills[1].gameObject, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
		Commands("key Return", "run 30");
		Assert.Equal(modal.CharacterSkills[1].Data.m_SkillID, battle.CurrentActionData.ActionMessage.skill.m_SkillID);
		Assert.Equal("BattleSystemSelectTarget", battle.state_.LastState);
		Commands("run 60", "key Escape", "run 90");
		Assert.Equal("BattleSystemGetCommand", battle.state_.LastState);
		Commands("key Escape", "run 60", "key UpArrow", "run 10"); // the skill list closed, up to the attack
		Assert.Equal("ConsoleNormalAttackBtn", Selected());
		foreach (int enemy in new[] { 1, 2 }) // the pad's Enter on the attack, its Right along the enemies' select areas, its Enter on the second, then the third
		{
			Commands("key Return", "run 60");
			for (int i = 0; i < enemy; i++) Commands("key RightArrow", "run 10");
			Assert.Equal($"Enemy{enemy}", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.parent.name);
			selects_.Clear();
			Commands("key Return");
			Assert.Equal($"Select:{enemy}", selects_.First());
			Assert.True(Loop.RunUntil(() => battle.IsAllowSelectCommandAction(), 1200));
			Commands("run 90");
		}
		Assert.Empty(exceptions_);
	}

	[Fact] // the debug menu's random party of four on the tower's first floor on auto: its fourth member's awakened attack plays, and the floor is won; against
	// enemies that fell its fourth member the floor is lost
	public void RandomPartyWinsOnAuto()
	{
		BootToTitle();
		UnityEngine.Random.InitState(1);
		MonoSingleton<DRAUserData>.Instance.BattleData.CreateRandomParty();
		BattleMenu();
		var menu = UnityEngine.Object.FindObjectOfType<DraBattleMenu>(); // its help by click, opened and closed; its arrows switch the party, also on the floor's confirm
		Commands($"click {Menu}/HelpButton", "wait Browser(Clone)/PageTop/HelpBattle(Clone) 600", "run 60", "click Browser(Clone)/PageTop/HelpBattle(Clone)/BackButton", "run 60", $"click {Menu}/PartyRightArrow", "run 10");
		Assert.Equal((false, "PARTY2"), (Browser.ExistModal("HelpBattle"), menu.TeamPage.text));
		Commands($"click {Menu}/PartyLeftArrow", "key Return", "run 60", "key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60", $"click {Menu}/PartyRightArrow", "run 10");
		Assert.False(UnityEngine.Object.FindObjectOfType<DraBattleConfirmModal>().BattleStartBtn.interactable); // the empty second party (the pad's focus on the cancel)
		Commands($"click {Menu}/PartyLeftArrow", "run 60", "key RightArrow", "key Return", $"wait {Battle} 600"); // the pad's Right back to the start
		Assert.Equal(new[] { false, false }, menu.PartyArrowCanvasGroup.Select(g => g.blocksRaycasts)); // quieted once the battle starts
		UnityEngine.Random.InitState(1);
		Assert.True(Loop.RunUntil(() => BattleSystem.Instance.IsAllowSelectCommandAction(), 1200));
		Commands("key V");
		Assert.True(Loop.RunUntil(() => exceptions_.Count > 0 || GameObject.Find("Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn") != null, 12000));
		Assert.Empty(exceptions_);
		Assert.True(BattleSystem.Instance.battleModal.BattleResultData.IsBattleWin);
		for (int i = 0; i < 20 && GameObject.Find(Battle) != null; i++) // the result's OK, and the first clear's coins
		{
			Program.Command("click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn");
			Program.Command("click Browser(Clone)/PageTop/TrophyAndCoinRewardModal(Clone)/OkButton");
			Program.Command("run 30");
		}
		// floor 1 again, its slimes and bats of a thousand HP and tenfold strength: they fell the party, the fourth member among the turn's first (its
		// "down" on its own slot, not an enemy's), and the lost floor logs its sentence and closes the battle
		foreach (int id in new[] { 1, 2 }) { var p = EnemyDataManager.Instance.GetEnemyByID(id).property; p.m_hp = 1000; p.m_str *= 10; }
		Commands("run 60", "key DownArrow", "run 10", "key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60", "key Return", $"wait {Battle} 600");
		UnityEngine.Random.InitState(3);
		Assert.True(Loop.RunUntil(() => BattleSystem.Instance.IsAllowSelectCommandAction(), 1200));
		Commands("key V");
		Assert.True(Loop.RunUntil(() => exceptions_.Count > 0 || GameObject.Find(Battle) == null, 12000));
		Assert.Empty(exceptions_);
		Assert.False(BattleSystem.Instance.battleModal.BattleResultData.IsBattleWin);
		Assert.Contains("バトルに負けた。", BattleSystem.Instance.battleModal.BattleLogMessage);
		Assert.False(BattleSystem.Instance.battleModal.BattleCharacterSlots[3].IsAlive());
	}

	[Fact] // with floor 100, the second tab's last, reached and a party of two made by keys: the pad's cancel up to the tab row, its Right and Left along
	// it and its Enter on the second tab; that floor's win on auto opens the third tab and the tougi tab, which the pad's Right reaches past the locked
	// fourth and its Enter lists its match; the start opens its battle with its own enemy, fought on auto to the result, whose ranking keeps the damage dealt as the
	// party's score and is closed by the pad's Down and Enter; the match again, of the same score, lists its row second, under the first; the
	// tower's last floor, 200, won by the pad on auto (its result's OK once the missions' stars have shown) ends the tower with no floor above it
	public void TougiRunsToItsScore()
	{
		BootToTitle();
		MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleHighestLevel(100);
		FinishedBoardRun(4);
		BattleMenu();
		PartyPage();
		Commands("key RightArrow", "run 30", "key V", "wait Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone) 600", "run 120", "key DownArrow", "run 30", "key Return", "run 120", "key Escape", "run 120"); // the second slot by the arrow, its member select's second row by the arrow
		Assert.Equal(new[] { 2, 4 }, MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		Commands("key Escape", "run 60", "key RightArrow", "run 10", "key LeftArrow", "run 10"); // from the list up to the tab row, the pad's Right and Left along it
		Assert.Equal("Tab1", Selected());
		Commands("key RightArrow", "run 10");
		Assert.Equal("Tab2", Selected());
		Commands("key Return", "run 60", "key Return", "run 60");
		Assert.Equal("hierarchy_id 100", Focused().BtnID);
		Commands("key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleStartBtn", $"wait {Battle} 600");
		Assert.True(Loop.RunUntil(() => BattleSystem.Instance.IsAllowSelectCommandAction(), 1200));
		Commands($"click {Battle}/ManualButton");
		Assert.True(Loop.RunUntil(() => GameObject.Find("Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn") != null, 6000));
		for (int i = 0; i < 20 && GameObject.Find(Battle) != null; i++) { Program.Command("click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn"); Program.Command("run 30"); }
		Assert.True(Loop.RunUntil(() => UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject?.name == "Tab3", 600)); // the third tab under the pad's focus
		Assert.True(UnityEngine.Object.FindObjectOfType<DraBattleMenu>().Tabs[4].enabled);
		Commands("key RightArrow", "run 10"); // past the locked fourth tab
		Assert.Equal("TougiTab", Selected());
		Commands("key Return", "run 60", $"click {Menu}/ListContent/TougiInfoObjPool(Clone)", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleStartBtn", $"wait {Battle} 600", "run 120");
		Assert.Empty(exceptions_);
		Assert.Equal(201, BattleSystem.Instance.battleModal.BattleData.hierarchyID);
		Assert.Equal(new[] { 2 }, BattleSystem.Instance.battleModal.BattleData.EnemyDatas.Select(e => e.m_ID));
		UnityEngine.Random.InitState(5); // the battle's own draws, however many frames the boot's downloads took
		var battle = BattleSystem.Instance;
		Assert.True(Loop.RunUntil(() => battle.IsAllowSelectCommandAction(), 1200));
		Commands($"click {Battle}/ManualButton");
		Assert.True(Loop.RunUntil(() => GameObject.Find("Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn") != null, 12000));
		Commands("run 200");
		Assert.Empty(exceptions_);
		int score = battle.MissionRecord.TotalDamageValue; // the damage dealt is the match's score, ranked with its party
		var record = MonoSingleton<DRAUserData>.Instance.BattleData.GetTougiRecord(201).Single();
		var enemy = battle.battleModal.BattleEnemySlots.Single(e => e.Property != null);
		Assert.True(score >= enemy.Property.GetBP().GetHp()); // the killing hit counts
		Assert.Equal("0", enemy.Hp.text);
		Assert.Equal(score, record.Score);
		Assert.Equal(new[] { 2, 4 }, record.TeamMemberId);
		Assert.Equal(score.ToString(), UnityEngine.Object.FindObjectOfType<TougiTeamInfo>().highScore.text);
		Commands("key DownArrow", "run 10", "key Return", "run 120"); // the pad's focus from the new record down to the OK, which closes the result
		Assert.Null(GameObject.Find(Battle));
		Assert.False(Browser.ExistModal("DraBattleConfirmModal"));
		Assert.True(Loop.RunUntil(() => Focused()?.BtnID == "hierarchy_id 201" && !UnityEngine.Object.FindObjectOfType<DraBattleMenu>().SGPC.IsOnLockInput, 600)); // the new high score's flash over the match, back under the pad's focus
		Commands("key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60"); // the match's ranking again: its row, no longer new, unmarked
		Assert.False(UnityEngine.Object.FindObjectOfType<TougiTeamInfo>().NewRecordRemind.activeSelf);
		Commands("key Escape", "run 60");
		Assert.False(Browser.ExistModal("DraBattleConfirmModal"));
		Assert.Empty(exceptions_);
		Commands("key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60", "click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleStartBtn", $"wait {Battle} 600", "run 120");
		UnityEngine.Random.InitState(5); // the match again, the same score: its row, ranked second, under the first
		Assert.True(Loop.RunUntil(() => BattleSystem.Instance.IsAllowSelectCommandAction(), 1200));
		Commands($"click {Battle}/ManualButton", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn 12000", "run 200");
		Assert.Equal(new[] { score, score }, MonoSingleton<DRAUserData>.Instance.BattleData.GetTougiRecord(201).Select(r => r.Score));
		Assert.Equal(new[] { "1位", "2位" }, UnityEngine.Object.FindObjectOfType<DraBattleConfirmModal>().tougiConfirmInfo.GetComponentsInChildren<TougiTeamInfo>().Select(r => r.order.text));
		Commands("key DownArrow", "run 10", "key Return", "run 120");
		Assert.True(Loop.RunUntil(() => Focused()?.BtnID == "hierarchy_id 201" && !UnityEngine.Object.FindObjectOfType<DraBattleMenu>().SGPC.IsOnLockInput, 600));
		MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleHighestLevel(200); // the tower's last floor, its win's next row the match
		Commands("key Escape", "run 30", "key Escape", "wait Browser(Clone)/PageRoot/DraMenu(Clone)/BattleButton 600", "run 120", "click Browser(Clone)/PageRoot/DraMenu(Clone)/BattleButton", $"wait {Menu} 3000", "run 120",
			$"click {Menu}/Tab4", "run 60", "key Return", "run 60"); // the menu again: its tabs as far as the highest floor
		Assert.Equal("hierarchy_id 200", Focused().BtnID);
		Commands("key Return", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60", "key Return", $"wait {Battle} 600");
		Assert.True(Loop.RunUntil(() => BattleSystem.Instance.IsAllowSelectCommandAction(), 1200));
		Commands("key V", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn 6000", "run 180", "key Return", "run 300");
		Assert.Null(GameObject.Find(Battle));
		Assert.Equal(201, MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel);
		Assert.Empty(exceptions_);
	}

	[Fact] // from the start, on the board: the HUD's status button shows the run's character (the pad's upper button its simple options), its skill button the skill screen, where the shipped
	// sports skill is raised two levels (by the pad and by a tap) and the fragments of both levels are paid; the pad's cancel closes the skill screen, the status shows the skill
	// at level 2, and its back button goes back to the board
	public void CharacterScreensOpenFromTheBoardHud()
	{
		BoardRunTests.WaitForInput(BoardRunTests.StartRun());
		foreach (var (type, amount) in new[] { (FragmentType.Red, 10), (FragmentType.Blue, 4), (FragmentType.Green, 0) }) DRACoinManager.Instance.SetDataByEnum(type, amount);
		const string Hud = "Browser(Clone)/PageRoot/TalentPlanGame(Clone)", Status = "Browser(Clone)/PageTop/CharacterStatusModal(Clone)";
		Commands($"click {Hud}/StatusButton", $"wait {Status} 300", "run 60");
		var status = UnityEngine.Object.FindObjectOfType<CharacterStatusModal>();
		Assert.Equal(("Hero", "レベル:1", "100", "20"), (status.CharacterName.text, status.CharacterLv.text, status.CharacterHp.text, status.CharacterStr.text));
		Assert.Equal("10", status.SkillSprotsCount.text);
		Commands("key V", "wait Browser(Clone)/PageTop/DraOption(Clone) 300", "run 100", "key Escape", "run 300"); // the simple options by the pad
		Assert.False(Browser.ExistModal("DraOption"));
		Commands($"click {Status}/goSkillButton", "wait Browser(Clone)/PageTop/CharacterSkillModal(Clone) 300", "run 30");
		var modal = UnityEngine.Object.FindObjectOfType<CharacterSkillModal>();
		Commands("key RightArrow", "run 10", "click Browser(Clone)/PageTop/CharacterSkillModal(Clone)/SkillPoolObject(Clone)/ArrowRight", "run 10"); // a level by the pad's focus on the row and its Right, one by a tap on its arrow
		Assert.Equal(("5", "2"), (modal.RedFragmentText.text, modal.BlueFragmentText.text)); // 10 - (2 + 3), 4 - (1 + 1)
		Commands("click Browser(Clone)/PageTop/CharacterSkillModal(Clone)/LearnSkillBtn");
		for (int i = 0; i < 2; i++)
		{
			Commands("wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 300", "run 2");
			UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().Square.YesButton.onClick.Invoke();
			Commands("run 60");
		}
		Commands("key Escape", "run 120");
		Assert.Empty(exceptions_);
		Assert.False(Browser.ExistModal("CharacterSkillModal"));
		Assert.Equal((5, 2), (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red), DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue)));
		var learned = MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills;
		Assert.Equal(new[] { DraIkuseiEnums.SkillId.SKILL_ID_SEIKENDUKI_LV2 }, learned.Select(l => l.m_SkillID));
		Assert.Equal(2, learned[0].GetSkillLevel());
		Assert.Equal(("せいけん", "5"), (status.LearnedSkills[0].Name.text, status.SkillSprotsCount.text));
		// a third skill group over the N card's two asks for a slot: its yes lists the groups, a row's pick and its yes replace that group (ねついため, the second row), and
		// the learn asks for the other two (せいけん's third level and ベノム, whose one level once locked the screen's redraw)
		foreach (var (type, amount) in new[] { (FragmentType.Red, 7), (FragmentType.Blue, 4) }) DRACoinManager.Instance.SetDataByEnum(type, amount); // せいけん's third level (5, 2), ねついため (0, 1), ベノム (2, 1)
		const string Skill = "Browser(Clone)/PageTop/CharacterSkillModal(Clone)", Replace = "Browser(Clone)/PageTop/ReplaceSkillModal(Clone)";
		Commands($"click {Status}/goSkillButton", $"wait {Skill} 300", "run 30", "key RightArrow", "run 10", "key DownArrow", "run 10", "key RightArrow", "run 10");
		var rows = UnityEngine.Object.FindObjectOfType<CharacterSkillModal>().CurrentSkillButtonList; // by pad, せいけん's Right, then the second row (ねついため) by Down and its Right; せいけん's marks: one image a level, two learned and one picked
		Assert.Equal((1, 1), (rows[0].PreviwLevelCount, rows[1].PreviwLevelCount));
		Assert.Equal(new[] { true, true, true }, rows[0].LvProgressContenter.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<UnityEngine.UI.Image>() && !t.GetComponentInChildren<UiSkillListInfo>(true)));
		Commands($"click {Skill}/AllTabs[1]", "run 30", $"click {Skill}/SkillPoolObject(Clone)/ArrowRight");
		BoardRunTests.Yes();
		Commands($"wait {Replace} 300", "run 60", $"click {Replace}/MainContainerCanvasGroup/BackButton", "run 120"); // the list's back: nothing replaced, still over the limit, and the arrow asks again
		Assert.Equal((false, true, "2"), (Browser.ExistModal("ReplaceSkillModal"), UnityEngine.Object.FindObjectOfType<CharacterSkillModal>().OverLearned, string.Join(",", learned.Select(l => (int)l.m_SkillID))));
		Commands($"click {Skill}/SkillPoolObject(Clone)/ArrowRight");
		BoardRunTests.Yes();
		Commands($"wait {Replace} 300", "run 60", $"click {Replace}/MainContainerCanvasGroup/SkillObj(Clone)[1]/button", "run 60",
			$"click {Replace}/CheckDialogueContainer/CheckDialogueYesButton", "run 120", $"click {Skill}/LearnSkillBtn");
		BoardRunTests.Yes();
		BoardRunTests.Yes();
		Commands("run 60", "key Escape", "run 120");
		Assert.Empty(exceptions_);
		Assert.Equal(new[] { 3, 211 }, MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills.Select(l => (int)l.m_SkillID));
		Assert.False(Browser.ExistModal("CharacterSkillModal"));
		// over the limit again (ねついため's level, the list's back), the arrow of learned せいけん asks for a slot, and its no keeps せいけん's learned three levels
		Commands($"click {Status}/goSkillButton", $"wait {Skill} 300", "run 30", $"click {Skill}/SkillPoolObject(Clone)[1]/ArrowRight");
		BoardRunTests.Yes();
		Commands($"wait {Replace} 300", "run 60", $"click {Replace}/MainContainerCanvasGroup/BackButton", "run 120", $"click {Skill}/SkillPoolObject(Clone)/ArrowRight");
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 600));
		Commands("run 2");
		UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().Square.NoButton.onClick.Invoke();
		Commands("run 60");
		rows = UnityEngine.Object.FindObjectOfType<CharacterSkillModal>().CurrentSkillButtonList;
		Assert.Equal((3, 0, 3), (rows[0].CurrentLevel, rows[0].PreviwLevelCount, rows[0].Process.Count));
		Commands("key Escape");
		BoardRunTests.Yes();
		Commands("run 120");
		Assert.Empty(exceptions_);
		Assert.False(Browser.ExistModal("CharacterSkillModal"));
		Commands($"click {Status}/backButton", "run 120");
		Assert.False(Browser.ExistModal("CharacterStatusModal"));
		Assert.True(TalentPlanGame.Instance.operationsCanvasGroup.interactable);
	}

	[Fact] // the debug menu's battle rows on the party page: ねついため Lv3 is learned by the focused member and saved as its trained copy; the preset
	// row lists the sheet's characters and Ace's two presets, and the first loads Ace N into the party at level 10 with its two skills
	public void DebugRowsAdjustTheFocusedMember()
	{
		BootToTitle();
		BattleMenu();
		PartyPage();
		GameDebugMenuListener.ScBattleData();
		Commands("click ステータス調整（ステータス画面だけで操作できる）", "click スキル", "click ねついため", "click ねついためLv3");
		Assert.Empty(exceptions_);
		var saved = new DRAUserData.CharacterIkuseiData();
		saved.SetIkuseiCharacter(2);
		saved.DoLoadAll(false);
		Assert.Contains(73, saved.LearnedSkills.LeranedSkills.Select(s => (int)s.m_SkillID));
		GameDebugMenuListener.ScBattleData();
		Commands("click 調整用データを読み込む");
		Assert.Equal(new[] { "Ace", "Bolt" }, DebugMenuTests.Items());
		Commands("click Ace");
		Assert.Equal(new[] { "ID1 AceN Lv10", "ID2 AceR Lv20" }, DebugMenuTests.Items());
		Commands("click ID1 AceN Lv10");
		var member = Assert.Single(MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty());
		Assert.Equal(10, member.Property.BaseProperty.GetLv());
		Assert.Equal(new[] { 1, 71 }, member.LearnedSkills.LeranedSkills.Select(s => (int)s.m_SkillID));
		GameDebugMenuListener.ScBattleData(); // レベル+30 thrice: Lv.10 to the max level, 100 (the growth table's last row)
		Commands("click ステータス調整（ステータス画面だけで操作できる）", "click レベルアップ", "click レベル+30", "click ShowButton", "click レベル+30", "click ShowButton", "click レベル+30");
		Assert.Empty(exceptions_);
		Assert.Equal("Lv.100", UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>().characterInfo.Lv.text);
		Commands("click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/ItemButton", "wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 600", "run 60"); // the empty item list's notice, opened as it activates: no pad guide over it
		Assert.Empty(MenuStart.Guide());
		Commands("key Return", "run 60");
		Assert.Equal(new[] { "並び替え" }, MenuStart.Guide()); // the item list's, once it is closed
	}

	[Fact] // in touch mode (the selector's Platform:1), the battle menu and the member select open; there the waku effects button opens the first
	// card's character's waku effects, the card tapped as the list opens is only shown and the decide button takes it into the party; the armour line's
	// modal: its equip button is hidden till a row is tapped (picked), then beside it puts it on, and again takes it off
	public void WakuEffectsOpenFromTheMemberSelect()
	{
		BootToTitle("click Platform:1");
		Assert.True(GameSetting.IsTouchMode);
		var armour = new IkuseiEquipmentList.SimpleEquipment(DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR);
		armour.Set(IkuseiEquipmenetDataManager.Instance.GetBattleEquipmentByLangungeKey("stonearmor"));
		MonoSingleton<DRAUserData>.Instance.BattleData.AddEquipment(armour);
		BattleMenu();
		const string Select = "Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone)", Waku = "Browser(Clone)/PageTop/IkuseiWakuwakuEffectModal(Clone)";
		Commands($"click {Menu}/TeamButton", "wait Browser(Clone)/PageTop/DraBattlePartyPage(Clone) 600", "run 120",
			"click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/ChangeMemberButton", $"wait {Select} 600", "run 120", $"click {Select}/ShowWakuEffectBtn", $"wait {Waku} 300", "run 30");
		Assert.Empty(exceptions_);
		var waku = UnityEngine.Object.FindObjectOfType<IkuseiWakuwakuEffectModal>();
		Assert.Equal("Ace", waku.CharacterName.text);
		Commands($"click {Waku}/WakuWakuEffectPool(Clone)_9", "wait Browser(Clone)/PageTop/DraGachaShowDrawnCardModal(Clone) 300", "run 30");
		var card = UnityEngine.Object.FindObjectOfType<DraVending.DraGachaShowDrawnCardModal>().CardImage;
		Assert.Equal("Ace", card.NameText.text);
		Commands("key Escape", "run 60");
		Assert.False(Browser.ExistModal("DraGachaShowDrawnCardModal"));
		Commands("key Escape", "run 60");
		Assert.False(Browser.ExistModal("IkuseiWakuwakuEffectModal"));
		var data = MonoSingleton<DRAUserData>.Instance.BattleData;
		Assert.Empty(data.GetLastSelectParty()); // the first card, tapped as the list opened, only shown
		Commands($"click {Select}/DecideButton", "run 120");
		Assert.Equal(new[] { 2 }, data.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		const string Equip = "Browser(Clone)/PageTop/DraBattleEquipmentModal(Clone)";
		foreach (int worn in new[] { 3, -1 })
		{
			Commands("click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/ArmorButton", $"wait {Equip} 600", "run 60", $"click {Equip}/EquipmentMessageObj/EquipmentBtnText", "run 30",
				$"click {Equip}/EquipmentInfo(Clone)", "run 30",
				$"click {Equip}/EquipmentMessageObj/EquipmentBtnText", "run 120");
			Assert.Equal(worn, data.GetLastSelectParty()[0].EquipmentInfo.Armor.m_ID);
		}
		Assert.Empty(exceptions_);
	}

	[Fact] // in touch mode the member select's tapped card, then a tap on the tab it is on, is still taken by the decide button; a tap on
	// another tab (empty: every character is the first tab's) drops the pick, the first card tapped as the list opened, and the panel
	// shows the slot's member again
	public void TheMemberSelectKeepsItsPickOverATapOnItsTab()
	{
		BootToTitle("click Platform:1");
		BattleMenu();
		FinishedBoardRun(4);
		const string Select = "Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone)";
		var data = MonoSingleton<DRAUserData>.Instance.BattleData;
		Commands($"click {Menu}/TeamButton", "wait Browser(Clone)/PageTop/DraBattlePartyPage(Clone) 600", "run 120");
		foreach (string picks in new[] { "CharacterButton(Clone)[1]/Rare0Button|TabButtons[0]", "TabButtons[1]" })
		{
			Commands("click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/ChangeMemberButton", $"wait {Select} 600", "run 120");
			foreach (string tap in picks.Split('|')) Commands($"click {Select}/{tap}", "run 30");
			Assert.Equal("Bolt", MenuStart.Find<TMPro.TextMeshProUGUI>(Select + "/Name").text);
			Commands($"click {Select}/DecideButton", "run 120");
			Assert.Equal(new[] { 4 }, data.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		}
		Assert.Empty(exceptions_);
	}

	[Fact] // the battle data's wipe (the debug menu's バトルデータ全消去) empties a party held only in memory and the tougi records, so neither is saved again
	public void WipeEmptiesThePartiesAndTougiRecords()
	{
		var data = new DRAUserData.CharacterBattleData();
		data.SetParty(DraIkuseiEnums.PartyIndex.PARTY_01, new List<DRAUserData.CharacterIkuseiData> { new DRAUserData.CharacterIkuseiData() });
		data.SetNewTougiData(new TougiRecordData { HierarchyId = 201, TeamMemberId = new List<int> { 1 }, BattleValue = 10, Score = 5 });
		data.ClearAllData();
		Assert.Empty(data.GetParty(DraIkuseiEnums.PartyIndex.PARTY_01));
		Assert.Empty(data.GetTougiRecord(201));
	}
}
