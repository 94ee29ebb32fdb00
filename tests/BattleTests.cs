using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using CPB = CharacterPropertyBase;

public class BattleTests : IDisposable
{
	readonly List<string> exceptions_ = new List<string>();
	readonly List<string> hits_ = new List<string>(); // each hit's target HP after it
	readonly string data_ = Path.Combine(Path.GetTempPath(), "battle-tests-" + Guid.NewGuid());

	public BattleTests()
	{
		Directory.CreateDirectory(data_);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "../../../../Data"));
		World.Reset();
		PlayerPrefs.Reload();
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		GameSetting.UseDebugPlatform = false; // a fresh start's platform and pad lock, whatever an earlier test left
		SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = false;
		UnityEngine.Random.InitState(9);
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
	}

	void OnLog(string message, string stack, LogType type)
	{
		if (type == LogType.Exception || message.StartsWith("Not found Target Effect")) exceptions_.Add(message + "\n" + stack); // and an effect the battle asks for missing
		else if (message.StartsWith("After CurrentHp:")) hits_.Add(message);
	}

	static void Commands(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Command(line), line);
	}

	// The boot from the host's start to its first-run question: every sheet is loaded by then.
	static void BootToSheets()
	{
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120", "click StartButton" }) Program.Command(line); // the boot selector as it comes: the shipped sheet copies
		Commands("wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 300000");
	}

	const string Battle = "Browser(Clone)/PageTop/BattleModal(Clone)";

	[Fact] // the first run's tutorial battle of story sto001, from the start: two waves of the shipped training enemies, by the pad's Enter on the attack and
	// a target, to its result and on to the character select
	public void TutorialBattleFromTheStart()
	{
		BootToSheets();
		Commands("run 30", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/FullScreenButton",
			"wait Browser(Clone)/PageRoot/DraFirstTimeOption(Clone) 3000", "run 60", "click Browser(Clone)/PageRoot/DraFirstTimeOption(Clone)/ApplyingBtn",
			"wait Browser(Clone)/PageRoot/DraTitle(Clone) 60000", "run 900");
		Commands("key Return", $"wait {Battle} 6000");
		UnityEngine.Random.InitState(9); // the battle's own draws, however many frames the boot's downloads took
		var battle = BattleSystem.Instance;
		var states = new List<string>();
		var allyHurt = false;
		bool Ready() // each command's turn, with the states passed on the way and the allies' HP
		{
			if (battle.state_.LastState != states.LastOrDefault()) states.Add(battle.state_.LastState);
			allyHurt |= battle.battleModal.BattleCharacterSlots.Any(s => s.Property.GetBP().GetCurrentHp() < s.Property.GetBP().GetHp());
			return GameObject.Find(Battle) == null || battle.IsAllowSelectCommandAction();
		}
		for (int round = 0; round < 30 && Loop.RunUntil(Ready, 1200) && GameObject.Find(Battle) != null && exceptions_.Count == 0; round++)
			Commands("run 30", "key Return", "run 30", $"click {Battle}/Enemy{battle.battleModal.BattleEnemySlots.FindIndex(e => e.IsAlive())}/SelectArea"); // the pad's Enter on the focused attack, a target
		Assert.Empty(exceptions_);
		Assert.Null(GameObject.Find(Battle));
		Assert.Contains("BattleSystemWaveChange", states);
		Assert.True(allyHurt); // the enemies' AI acted on the allies
		Assert.False(MonoSingleton<DRAUserData>.Instance.StoryBattle);
		Commands("wait Browser(Clone)/PageRoot/SelectCharacter(Clone) 3000");
	}

	[Fact] // a board run's kyouteki square from the start: the inclination skill and attacks win over its wolf; its exp, coins and fragment,
	// and the level the exp reaches by the growth table, shown on the status change; the wolf, felled before its queued attack plays, hits no more; the run quit and continued keeps the fragment's
	// equipment (the save keeps its id, the load reads the equipment list at that index)
	public void BoardBattleGivesExpDropsAndLevel()
	{
		var gm = BoardRunTests.StartRun();
		var user = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		int level = user.Property.BaseProperty.GetLv(), coins = DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei);
		gm.Player.SetToMasuPosition(MasuSelecter.Instance.GetAllMasuList().First(m => m is BattleKyoutekiMasu));
		gm.Player.StartCoroutine(gm.Player.DoStopMove());
		bool statusChange = FightBoardBattle(exceptions_, true);
		var battle = BattleSystem.Instance;
		Assert.Empty(exceptions_);
		Assert.False(battle.battleModal.BattleCharacterSlots[0].isCanUseInclinationSkill); // used once a battle
		Assert.True(statusChange);
		Assert.Equal("After CurrentHp:0", hits_.Last());
		Assert.Equal(coins + 5, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Assert.Equal(level + 1, user.Property.BaseProperty.GetLv()); // 100 exp: one level
		Assert.Equal(0, user.Property.BaseProperty.GetExp());
		Assert.Equal(CharacterDataManager.Instance.GetGrowthTableByGrowType(user.CharacterInfo.growType)[level + 1].eHp, user.Property.BaseProperty.GetHp());
		Assert.Equal(1, user.EquipmentInfo.Weapon.m_ID); // the wolf's fragment: the second equipment, an axe
		BoardRunTests.WaitForInput(gm);
		TalentPlanGame.Instance.SGPC.Option_Start_ButtonDownUpAction();
		BoardRunTests.Yes();
		Commands("wait DraMenu(Clone) 6000");
		BoardRunTests.RestartAndContinue();
		Assert.Equal("Axe", MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon.m_EquipmentName);
		Assert.Empty(exceptions_);
	}

	// A board square's battle from its opening to the board: the inclination skill first where asked, else the attack on
	// each enemy, then the result's dialogs (their full-screen button, the pad's Enter); true when a status change showed.
	internal static bool FightBoardBattle(List<string> exceptions, bool inclination = false)
	{
		Commands($"wait {Battle} 1200");
		var battle = BattleSystem.Instance;
		for (int round = 0; round < 20 && GameObject.Find(Battle) != null && battle.state_.LastState != "BattleSystemShowResult" && exceptions.Count == 0; round++)
		{
			Loop.RunUntil(() => battle.IsAllowSelectCommandAction() || battle.state_.LastState == "BattleSystemShowResult", 1200);
			if (battle.state_.LastState == "BattleSystemShowResult") break;
			Commands($"click {Battle}/" + (round == 0 && inclination ? "ConsoleInclinationSkillBtn" : "ConsoleNormalAttackBtn"), "run 30");
			for (int i = 0; i < 3; i++) Program.Command($"click {Battle}/Enemy{i}/SelectArea");
		}
		bool statusChange = false;
		for (int i = 0; i < 100 && (GameObject.Find(Battle) != null || Browser.ExistModal("YesNoDialogueModal") || Browser.ExistModal("CharacterStatusChangeModal")); i++)
		{
			statusChange |= Browser.ExistModal("CharacterStatusChangeModal");
			Program.Command("click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/FullScreenButton");
			Program.Command("key Return");
			Program.Command("run 30");
		}
		return statusChange;
	}

	static CPB.CharacterBaseProperty Stats(int hp, int str, int vit, int intl, int end, int agi, int lck)
	{
		var p = new CPB.CharacterBaseProperty();
		p.m_hp = hp; p.m_currentHp = hp; p.m_str = str; p.m_vit = vit; p.m_int = intl; p.m_end = end; p.m_agi = agi; p.m_lck = lck; p.m_cp = 20;
		return p;
	}

	static BattleCharacterSlot Slot(string name, TurnSet group, CPB.CharacterBaseProperty stats, int enemyId = 0)
	{
		var go = new GameObject(name);
		var slot = go.AddComponent<BattleCharacterSlot>();
		slot.CharacterGroup = group;
		slot.Name = go.AddComponent<TMPro.TextMeshProUGUI>();
		slot.Name.text = name;
		slot.Data = new DRAUserData.CharacterIkuseiData();
		slot.EnemyData = new BattleUiEnemyData { id = enemyId };
		slot.Property = new CPB.BattleProperty(slot, stats, new List<DraCharacterSkill.SkillNamePack>());
		return slot;
	}

	static CPB.SkillCalculate Calc(string operation, BattleCharacterSlot host, BattleCharacterSlot target)
	{
		var c = new CPB.SkillCalculate(null);
		c.Operation = operation;
		c.ActiveSkill(target.Property, host.Property);
		return c;
	}

	static BattleSystem System_()
	{
		var sys = new GameObject("BattleSystem").AddComponent<BattleSystem>();
		BattleSystem.Instance = sys;
		sys.battleModal = new GameObject("BattleModal").AddComponent<BattleModal>();
		sys.battleModal.BattleData = new BattleData();
		return sys;
	}

	[Fact] // damage rules the battle path leaves to chance: a hit, a critical on a luckless target, a near-certain miss, double damage on a weak point
	public void NormalHitCriticalMissAndWeakPoint()
	{
		System_();
		GameMainParameter.Instance = new GameObject("GameMainParameter").AddComponent<GameMainParameter>();
		var a = Slot("A", TurnSet.PLAYER, Stats(300, 100, 40, 60, 40, 50, 0));
		var b = Slot("B", TurnSet.PLAYER, Stats(300, 80, 40, 30, 40, 50, 120));

		// normal hit: STR 100 vs VIT 40 -> 90..110 minus 20
		var hit = a.Property.NormalAttack(b.Property);
		int damage = hit.CalculateResult.NormalDamage;
		Assert.True(hit.AttackResult && !hit.isCriticalDamage && damage >= 70 && damage <= 90, $"hit {damage}");
		Assert.Equal(300 - damage, b.Property.GetBP().GetCurrentHp());

		// critical: a target with 0 luck always takes one; STR x 0.9..1.1 x 1.8, defence ignored
		var critical = b.Property.NormalAttack(a.Property);
		Assert.True(critical.isCriticalDamage && critical.CalculateResult.CriticalDamage >= 129 && critical.CalculateResult.CriticalDamage <= 159, $"critical {critical.CalculateResult.CriticalDamage}");

		// miss: hit rate 100 + 0 - 400/2 -> 1%
		var c = Slot("C", TurnSet.PLAYER, Stats(300, 100, 40, 10, 10, 0, 120));
		var d = Slot("D", TurnSet.PLAYER, Stats(300, 100, 40, 10, 10, 400, 120));
		int hits = 0;
		for (int i = 0; i < 20; i++) if (c.Property.NormalAttack(d.Property).AttackResult) hits++;
		Assert.True(hits <= 2, $"{hits} hits of 20 at 1%");

		// weak point: an enemy with physical resistance 2 takes double and is marked weak
		var enemies = new GameObject("EnemyDataManager").AddComponent<EnemyDataManager>();
		var enemy = new EnemyTable.EnemyList { m_ID = 5 };
		enemy.m_Attribute_Resistance[DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_PHYSIC] = 2f;
		var dict = (Dictionary<int, EnemyTable.EnemyList>)typeof(EnemyDataManager).GetField("enemyDictionary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(enemies);
		dict[5] = enemy;
		var e = Slot("E", TurnSet.ENEMY, Stats(900, 50, 40, 10, 10, 0, 120), 5);
		var weak = a.Property.NormalAttack(e.Property);
		Assert.True(weak.AttackResult && weak.CalculateResult.skillState.IsWeakAttack && weak.CalculateResult.NormalDamage >= 140 && weak.CalculateResult.NormalDamage <= 180, $"weak {weak.CalculateResult.NormalDamage}");
	}

	[Fact] // CheckMethod reads the operation strings of the game parameters and of the shipped skill and status sheets
	public void SkillFormulasThroughCheckMethod()
	{
		BootToSheets();
		System_();
		var a = Slot("A", TurnSet.PLAYER, Stats(300, 100, 40, 60, 40, 50, 0));
		var b = Slot("B", TurnSet.PLAYER, Stats(300, 80, 40, 30, 40, 50, 120));

		// Sports inclination: power, Vit up by half, 4 turns
		var sports = Calc(GameMainParameter.Instance.InclinationSkill_Sports, a, b);
		Assert.Equal(1.5f, sports.skillState.StrPower);
		Assert.Equal(20, sports.skillState.property_for_Calculate.GetVit());
		Assert.Equal(4, sports.skillState.EffectTime);

		// Intelligence inclination: (STR 100 x 0.9..1.1 - VIT/2) x 2
		var intelligence = Calc(GameMainParameter.Instance.InclinationSkill_Intelligence, a, b);
		Assert.InRange(intelligence.NormalDamage, (90 - 20) * 2, (110 - 20) * 2);

		// Variety inclination: 30% of max HP healed
		b.Property.GetBP().m_currentHp = 100;
		var variety = Calc(GameMainParameter.Instance.InclinationSkill_Variety, a, b);
		Assert.True(variety.HpRecover == 90 && variety.hasHpHeal);
		Assert.Equal(190, b.Property.GetBP().GetCurrentHp());

		// the Venom skill's status from the status sheet: poison level 1 takes 10% of current HP for 3 turns
		var venom = new CPB.SkillCalculate(SkillDataManager.Instance.GetSkillBySkillId(DraIkuseiEnums.SkillId.SKILL_ID_KYOSEIMOUDOKU_LV1).GetNamePack());
		venom.ActiveSkill(b.Property, a.Property);
		Assert.Equal(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON, venom.skillState.statusEffectKind);
		Assert.Equal(-19, venom.skillState.property_for_Calculate.GetCurrentHp());
		Assert.Equal(3, venom.skillState.EffectTime);

		// the Seiken skill's operation with <value1> (1.5): skill damage at 1.5x
		var seiken = new CPB.SkillCalculate(SkillDataManager.Instance.GetSkillBySkillId(DraIkuseiEnums.SkillId.SKILL_ID_SEIKENDUKI_LV1).GetNamePack());
		seiken.ActiveSkill(b.Property, a.Property);
		Assert.Equal("1.5Return_Int=Set_NormalDamage", seiken.Operation);
		Assert.InRange(seiken.NormalDamage, (int)((90 - 20) * 1.5f), (int)((110 - 20) * 1.5f) + 1);

		// SkillState fields by name
		var reflect = Calc("Return_Int=Set_Mahohansya/0.3Return_Int=Set_NormalDamageDecrease", a, b);
		Assert.True(reflect.skillState.Mahohansya);
		Assert.Equal(0.3f, reflect.skillState.NormalDamageDecrease, 5);

		// ねついため Lv3 (1.7) used by A on itself as a battle uses a skill: the state outlasts the turn-end checks up to A's next attack (one
		// after each action of a party of four and three enemies, one at the turn's start), which hits 1.7 times as hard
		a.Property.UseActiveSkill(SkillDataManager.Instance.GetSkillBySkillId(DraIkuseiEnums.SkillId.SKILL_ID_NETSUITAME_LV3).GetNamePack(), a.Property);
		for (int i = 0; i < 8; i++) a.Property.DoTurnEndCheck(null, "A", a);
		Assert.InRange(a.Property.NormalAttack(b.Property).CalculateResult.NormalDamage, (int)((90 - 20) * 1.7f), (int)((110 - 20) * 1.7f));

		// the shipped enemy AI sheets by the enemy's turn counter from 0: enemy 2002's rows t0 (Seiken), t1 (attack) over again, the one-row AttackOnly's attack every turn
		Assert.Equal(new int?[] { 1, -1, 1, -1, 1 }, Enumerable.Range(0, 5).Select(t => EnemyAIDataManager.Instance.HasAIActionState(2002).PickAction(t)?.SkillId));
		Assert.Equal(new int?[] { -1, -1, -1, -1 }, Enumerable.Range(0, 4).Select(t => EnemyAIDataManager.Instance.HasAIActionState(1).PickAction(t)?.SkillId));
	}

	[Fact] // poison from the shipped status sheet bites at turn end and wears off; MP recovers
	public void PoisonAndMpRecoveryAtTurnEnd()
	{
		BootToSheets();
		System_();
		var a = Slot("A", TurnSet.PLAYER, Stats(300, 100, 40, 60, 40, 50, 0));
		var b = new GameObject("B").AddComponent<BattleCharacterSlot>();
		Placeholders.Fill(b, 1);
		b.Hp.text = b.Mp.text = "0";
		b.CharacterGroup = TurnSet.ENEMY;
		b.Data = new DRAUserData.CharacterIkuseiData();
		var stats = Stats(200, 10, 10, 10, 10, 10, 10);
		stats.m_maxCp = 20; stats.m_cp = 10; stats.m_cpRecover = 3;
		b.Property = new CPB.BattleProperty(b, stats, new List<DraCharacterSkill.SkillNamePack>());
		b.Property.AddNewSkillState(Calc("Return_Int=Set_POISON", a, b).skillState); // as a landed ailment is added

		for (int turn = 0; turn < 3; turn++)
			Assert.Contains("Bは毒で20のダメージを受けた。", b.Property.DoTurnEndCheck(null, "B", b));
		Assert.Equal(200 - 3 * 20, b.Property.GetBP().GetCurrentHp()); // 10% of 200, three turns
		Assert.Equal(19, b.Property.GetBP().GetCp());
		Assert.Empty(b.Property.currentSkillStates);
		Assert.DoesNotContain("Bは毒で20のダメージを受けた。", b.Property.DoTurnEndCheck(null, "B", b));
	}
}
