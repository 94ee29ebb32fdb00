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

	public BattleTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "battle-tests"));
		World.Reset();
		UnityEngine.Random.InitState(9);
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
	}

	void OnLog(string message, string stack, LogType type)
	{
		if (type == LogType.Exception) exceptions_.Add(message);
	}

	// character sheet: id, name, short name, inclination, growth type, card, tag, sprite, faces, 4 face positions
	const string CharacterSheet = "h\n1,Hero,Hero,スポーツ,腕力,,0,1,1,,,,";
	// growth sheet (3 header rows): level, HP, CP, CP recovery, STR, VIT, INT, END, AGI, LCK of the strength type; blank CP cells carry the level before
	const string GrowthSheet = "h\nh\nh\n1,100,10,2,20,10,10,10,10,10\n2,130,12,2,26,12,11,11,12,11\n3,160,,,32,14,12,12,14,12";

	// an enemy sheet row: id, name, memo, role, 9 parameters, 4 attribute and 8 status resistances, 4 skills (2 columns each), exp, gold, 5 drops (3 columns each), sprite, summons, name key
	static string EnemyRow(int id, string name, string parameters, int exp, int gold, string drops = ",,,,,,,,,,,,,,")
		=> $"{id},{name},m,0,{parameters},1,1,1,1,1,1,1,1,1,1,1,1,,,,,,,,,{exp},{gold},{drops},,1,,{name}";

	static void Managers()
	{
		foreach (var t in new[] { "CommonTextManager", "CharacterDataManager", "SkillDataManager", "EnemyAIDataManager", "CommonAIDataManager", "EnemyDataManager", "EffectDataManager", "GameMainParameter", "MissionDataManager", "DraVellalixDataManager" })
			UnityEngine.Object.Instantiate(Placeholders.Prefab(t));
		CharacterDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString, CharacterSheet, GrowthSheet, "h", "h", "h", "h", "h", "h\n1,,,,,,,"));
	}

	static BattleCharacterSlot SlotPrefab(Transform parent, string name)
	{
		var slot = new GameObject(name).AddComponent<BattleCharacterSlot>();
		slot.transform.SetParent(parent, false);
		Placeholders.Fill(slot, 1);
		slot.Hp.text = slot.Mp.text = "0";
		slot.ValueChangeValue.gameObject.AddComponent<Animator>();
		slot.KakuseiImage.SelectArea = new GameObject("SelectArea").AddComponent<UnityEngine.UI.Button>();
		slot.KakuseiImage.SelectArea.transform.SetParent(slot.KakuseiImage.transform, false);
		return slot;
	}

	// the prefabs as the scenes wire them: the state machine beside the modal, three enemy slots, the ally slot pool, the command buttons; the result modal's parts
	static void Prefabs()
	{
		var root = new GameObject("BattleModal");
		root.SetActive(false);
		var modal = root.AddComponent<BattleModal>();
		var sysGo = new GameObject("BattleSystem");
		sysGo.transform.SetParent(root.transform, false);
		sysGo.AddComponent<StateManager>();
		sysGo.AddComponent<BattleSystemSystem>();
		var sys = sysGo.AddComponent<BattleSystem>();
		sys.state_ = sysGo.AddComponent<BattleSystemState>();
		sys.battleModal = modal;
		modal.stateMachine = sys;
		modal.BattleEnemySlots = new List<BattleCharacterSlot>();
		for (int i = 0; i < 3; i++)
		{
			var slot = SlotPrefab(root.transform, "Enemy" + i);
			slot.Position = (DraIkuseiEnums.PartyIndex)i;
			modal.BattleEnemySlots.Add(slot);
		}
		modal.CharacterSlotObj = SlotPrefab(root.transform, "CharacterSlot").gameObject.AddComponent<PoolBehaviour>();
		modal.BattleCharacter = SlotPrefab(root.transform, "BattleCharacter");
		Placeholders.Fill(sys, 1);
		T Part<T>(string name) where T : Component { var c = new GameObject(name).AddComponent<T>(); c.transform.SetParent(root.transform, false); return c; }
		var attack = Part<UnityEngine.UI.Button>("Attack");
		attack.gameObject.AddComponent<UIPlayable>();
		modal.ConsoleCommandGroup = modal.TouchCommandGroup = new BattleModal.CommandGroupTarget
		{
			NormalAttackBtn = attack, SkillBtn = Part<UnityEngine.UI.Button>("Skill"), KakuseiBtn = Part<UnityEngine.UI.Button>("Kakusei"),
			InclinationSkillBtn = Part<UnityEngine.UI.Button>("Inclination"), BackToLastBtn = Part<UnityEngine.UI.Button>("Back"), InclinationSkillImage = Part<UnityEngine.UI.Image>("InclinationImage"),
			InclinationSkillBtnText = Part<TMPro.TextMeshProUGUI>("InclinationText"), KakuseiBtnText = Part<TMPro.TextMeshProUGUI>("KakuseiText"),
			CurrentCharacterNameText = Part<TMPro.TextMeshProUGUI>("Name"), KakuseiTextAnimator = Part<Animator>("KakuseiAnimator"),
		};
		modal.ConnandOptionGroup = Part<CanvasGroup>("ConnandGroup").gameObject;
		modal.CharacterTypeSprites = modal.CharacterInclinationType = new Sprite[4];
		Placeholders.Fill(modal, 0);
		ResourceCache.PreloadResource.Register("BattleModal", root);

		var confirm = Placeholders.Prefab("DraBattleConfirmModal").GetComponent<DraBattleConfirmModal>();
		Placeholders.Fill(confirm.tougiConfirmInfo, 0);
		Placeholders.Fill(confirm.battleConfirmInfo, 0);
		confirm.tougiConfirmInfo.infoObj.gameObject.AddComponent<UnityEngine.UI.Button>();
		confirm.battleConfirmInfo.ItemInfo.gameObject.AddComponent<UnityEngine.UI.Button>();
		confirm.CoinTypeIcon = new Sprite[3];
		confirm.BattleStartBtn.gameObject.AddComponent<UIPlayable>();
	}

	[Fact] // T1, T2, T6, T9: a tower battle of one ally against a wave of three, by attack command and target pick, to the result its caller gets
	public void TowerBattleFromModalToResult()
	{
		MonoSingleton<AudioSystem>.Instance.Bgm.clip = (AudioClip)Placeholders.Blank(typeof(AudioClip), "DR2_BGM_001");
		Managers();
		Prefabs();
		var ally = new DRAUserData.CharacterIkuseiData();
		ally.SetIkuseiCharacter(1);
		Assert.Equal(100, ally.Property.BaseProperty.GetHp());
		EnemyDataManager.Instance.DataProcess("h\nh\n" + EnemyRow(1, "slime", "15,0,0,12,5,5,5,5,5", 10, 5));
		var enemy = EnemyDataManager.Instance.GetEnemyByID(1);
		var data = new BattleData { EnemyDatas = new List<EnemyTable.EnemyList> { enemy, enemy, enemy }, BattleAllieDatas = new List<DRAUserData.CharacterIkuseiData> { ally }, hierarchyID = 1 };
		// mission sheet (id, type, text, power), tab and level group sheets, battle name sheet (hierarchy, group, ., name, 3 missions, icons, coin, medals)
		MissionDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString, "h\n11001,11,m1,3\n11002,11,m2,3\n11003,11,m3,3", "h", "h", "h\n1,21,x,Tower1,11001,11002,11003,1,1,1"));
		foreach (var mission in MissionDataManager.Instance.GetBattleNameList(1).missionList) data.MissionDatas.Add(mission, false);

		BattleResultData result = null;
		Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption { Param = data }).Then(r => result = r);
		var states = new List<string>();
		for (int i = 0; i < 3000 && result == null && exceptions_.Count == 0; i++)
		{
			Loop.Step();
			var state = BattleSystem.Instance.state_.LastState;
			if (states.LastOrDefault() != state) states.Add(state);
			if (i % 30 != 29) continue;
			var modal = BattleSystem.Instance.battleModal;
			if (state == "BattleSystemGetCommand") modal.OnAttackActionClick(modal.NormalAttackBtn.GetComponent<UIPlayable>());
			if (state == "BattleSystemSelectTarget") modal.BattleEnemySlots.First(e => e.IsAlive()).SelectArea.onClick.Invoke();
			if (Browser.ExistModal("DraBattleConfirmModal")) UnityEngine.Object.FindObjectOfType<DraBattleConfirmModal>().BattleResultBtnClick();
		}
		Assert.Empty(exceptions_);
		Assert.NotNull(result);
		Assert.True(result.IsBattleWin);
		Assert.Equal(3, states.Count(s => s == "BattleSystemSelectTarget"));
		Assert.Equal("BattleSystemShowResult", states.Last());
		Assert.False(Browser.ExistModal("BattleModal"));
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
		GameMainParameter.Instance = new GameObject("GameMainParameter").AddComponent<GameMainParameter>();
		return sys;
	}

	// skill sheet: header + skill 1 (1.5x normal damage); status sheet: header + poison level 1
	const string SkillSheet = "h\n1,x,Seiken,d,,,,1,e,1.5,,3,,,,,1,<value1>Return_Int=Set_NormalDamage,,,1";
	const string StatusSheet = "h\n1,毒,Poison,0.9,1,e,,1,<value1>Return_Int=Set_CurrentHp_Down/EffectTime=3";

	static SkillDataManager Skills()
	{
		var skills = new GameObject("SkillDataManager").AddComponent<SkillDataManager>();
		skills.DataProcess(SkillSheet + DataDownloader.DetachString + StatusSheet);
		return skills;
	}

	[Fact] // T4
	public void NormalHitCriticalMissAndWeakPoint()
	{
		System_();
		var a = Slot("A", TurnSet.PLAYER, Stats(300, 100, 40, 60, 40, 50, 0));
		var b = Slot("B", TurnSet.PLAYER, Stats(300, 80, 40, 30, 40, 50, 120));

		// normal hit: STR 100 vs VIT 40 -> 90..110 minus 20
		var r1 = a.Property.NormalAttack(b.Property);
		int d1 = r1.CalculateResult.NormalDamage;
		Assert.True(r1.AttackResult && !r1.isCriticalDamage && d1 >= 70 && d1 <= 90, $"hit {d1}");
		Assert.Equal(300 - d1, b.Property.GetBP().GetCurrentHp());

		// critical: a target with 0 luck always takes one; STR x 0.9..1.1 x 1.8, defence ignored
		var r2 = b.Property.NormalAttack(a.Property);
		Assert.True(r2.isCriticalDamage && r2.CalculateResult.CriticalDamage >= 129 && r2.CalculateResult.CriticalDamage <= 159, $"critical {r2.CalculateResult.CriticalDamage}");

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
		var r3 = a.Property.NormalAttack(e.Property);
		Assert.True(r3.AttackResult && r3.CalculateResult.skillState.IsWeakAttack && r3.CalculateResult.NormalDamage >= 140 && r3.CalculateResult.NormalDamage <= 180, $"weak {r3.CalculateResult.NormalDamage}");
	}

	[Fact] // T4: CheckMethod reads the operation strings of GameMainParameter and the skill/status tables
	public void SkillFormulasThroughCheckMethod()
	{
		System_();
		var skills = Skills();
		var a = Slot("A", TurnSet.PLAYER, Stats(300, 100, 40, 60, 40, 50, 0));
		var b = Slot("B", TurnSet.PLAYER, Stats(300, 80, 40, 30, 40, 50, 120));

		// Sports inclination: power, Vit up by half, 4 turns
		var c1 = Calc(GameMainParameter.Instance.InclinationSkill_Sports, a, b);
		Assert.Equal(1.5f, c1.skillState.StrPower);
		Assert.Equal(20, c1.skillState.property_for_Calculate.GetVit());
		Assert.Equal(4, c1.skillState.EffectTime);

		// Intelligence inclination: (STR 100 x 0.9..1.1 - VIT/2) x 2
		var c2 = Calc(GameMainParameter.Instance.InclinationSkill_Intelligence, a, b);
		Assert.InRange(c2.NormalDamage, (90 - 20) * 2, (110 - 20) * 2);

		// Variety inclination: 30% of max HP healed
		b.Property.GetBP().m_currentHp = 100;
		var c3 = Calc(GameMainParameter.Instance.InclinationSkill_Variety, a, b);
		Assert.True(c3.HpRecover == 90 && c3.hasHpHeal);
		Assert.Equal(190, b.Property.GetBP().GetCurrentHp());

		// a status from the status table: poison level 1 takes 10% of current HP for 3 turns
		var c4 = Calc("Return_Int=Set_POISON", a, b);
		Assert.Equal(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON, c4.skillState.statusEffectKind);
		Assert.Equal(-19, c4.skillState.property_for_Calculate.GetCurrentHp());
		Assert.Equal(3, c4.skillState.EffectTime);

		// a skill-table operation with <value1> (1.5): skill damage at 1.5x
		var c5 = new CPB.SkillCalculate(skills.GetSkillBySkillId((DraIkuseiEnums.SkillId)1).GetNamePack());
		c5.ActiveSkill(b.Property, a.Property);
		Assert.Equal("1.5Return_Int=Set_NormalDamage", c5.Operation);
		Assert.InRange(c5.NormalDamage, (int)((90 - 20) * 1.5f), (int)((110 - 20) * 1.5f) + 1);

		// SkillState fields by name
		var c6 = Calc("Return_Int=Set_Mahohansya/0.3Return_Int=Set_NormalDamageDecrease", a, b);
		Assert.True(c6.skillState.Mahohansya);
		Assert.Equal(0.3f, c6.skillState.NormalDamageDecrease, 5);
	}

	[Fact] // T3, T9: the common AI table by status and the enemy AI table by turn
	public void AiPicksByStatusAndByTurn()
	{
		var sys = System_();
		var common = new GameObject("CommonAIDataManager").AddComponent<CommonAIDataManager>();
		// one row per status in sheet order (skip turn, confuse, dead allies, low HP self, low HP enemy, ..., normal, turn): name, ., ., then action, ., probability
		var rows = Enumerable.Range(0, 12).Select(i => $"s{i},,,{(int)CommonAiActions.NORMAL_ATTACK},,100").ToArray();
		rows[(int)CommonAiStatus.LOW_HP_ENEMY] = $"low_hp_enemy,,,{(int)CommonAiActions.SKILL_HEAL},,100";
		common.DataProcess("h\n" + string.Join("\n", rows));
		var e = Slot("E", TurnSet.ENEMY, Stats(100, 10, 10, 10, 10, 10, 10), 5);
		e.UsableSkillList = new List<DraCharacterSkill.SkillNamePack>();
		sys.battleModal.BattleEnemySlots = new List<BattleCharacterSlot> { e };
		sys.battleModal.BattleCharacterSlots = new List<BattleCharacterSlot>();

		var healthy = sys.CheckCharacterCurrentStatus(e);
		Assert.Equal(CommonAiStatus.TURN, healthy.AiStatus);
		Assert.Equal(CommonAiActions.NORMAL_ATTACK, sys.PickAction(healthy));
		e.Property.GetBP().m_currentHp = 40;
		var hurt = sys.CheckCharacterCurrentStatus(e);
		Assert.Equal(CommonAiStatus.LOW_HP_ENEMY, hurt.AiStatus);
		Assert.Equal(CommonAiActions.SKILL_HEAL, sys.PickAction(hurt));

		// enemy AI sheet: row 1 lists the enemy ids it serves; command rows from row 3: name, then skill id, ., probability
		var ai = new GameObject("EnemyAIDataManager").AddComponent<EnemyAIDataManager>();
		ai.DataProcess("h\nids,5\nh\nt0,-1,,100\nt1,3,,100");
		Assert.Null(ai.HasAIActionState(6));
		var table = ai.HasAIActionState(5);
		Assert.Equal(-1, table.PickAction(0).SkillId);
		Assert.Equal(3, table.PickAction(1).SkillId);
		Assert.Equal(3, table.PickAction(3).SkillId); // past the table it wraps round
	}

	[Fact] // T5: poison from the status table bites at turn end and wears off; MP recovers
	public void PoisonAndMpRecoveryAtTurnEnd()
	{
		System_();
		Skills();
		new GameObject("CommonTextManager").AddComponent<CommonTextManager>();
		var a = Slot("A", TurnSet.PLAYER, Stats(300, 100, 40, 60, 40, 50, 0));
		var b = SlotPrefab(new GameObject("Field").transform, "B");
		b.CharacterGroup = TurnSet.ENEMY;
		b.Data = new DRAUserData.CharacterIkuseiData();
		var stats = Stats(200, 10, 10, 10, 10, 10, 10);
		stats.m_maxCp = 20; stats.m_cp = 10; stats.m_cpRecover = 3;
		b.Property = new CPB.BattleProperty(b, stats, new List<DraCharacterSkill.SkillNamePack>());
		b.Property.AddNewSkillState(Calc("Return_Int=Set_POISON", a, b).skillState); // as a landed ailment is added

		for (int turn = 0; turn < 3; turn++)
			Assert.Contains("poison_damage", b.Property.DoTurnEndCheck(null, "B", b));
		Assert.Equal(200 - 3 * 20, b.Property.GetBP().GetCurrentHp()); // 10% of 200, three turns
		Assert.Equal(19, b.Property.GetBP().GetCp());
		Assert.Empty(b.Property.currentSkillStates);
		Assert.DoesNotContain("poison_damage", b.Property.DoTurnEndCheck(null, "B", b));
	}

	[Fact] // T9: enemy, character and growth sheets
	public void TableParsersReadTheSheets()
	{
		Managers();
		EnemyDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString,
			"h\nh\n" + EnemyRow(7, "bat", "30,4,1,12,5,6,7,8,9", 10, 5, "2,,50,3,,100,,,,,,,,,"),
			"h\nh\n" + EnemyRow(1001, "boss", "90,0,0,1,1,1,1,1,1", 1, 1),
			"h\n1,5,,s,0.5",
			"h\n1,BattleZako,Zako,x,7,,1001,,,4,bg_1"));
		var bat = EnemyDataManager.Instance.GetEnemyByID(7);
		Assert.Equal(new[] { 30, 12, 9 }, new[] { bat.property.m_hp, bat.property.m_str, bat.property.m_lck });
		Assert.Equal(new Dictionary<int, int> { [2] = 50, [3] = 100 }, bat.ElementFallenRateDictionary);
		Assert.Equal(new List<int> { -1 }, bat.summonIds);
		Assert.Equal("boss", EnemyDataManager.Instance.GetEnemyByAnyID(1001).name);
		Assert.Equal(0.5f, EnemyDataManager.Instance.GetSummonListsByIds(new List<int> { 1 })[0].probability);
		var table = EnemyDataManager.Instance.GetIkuseiBattleTableListByGroupId(4).Single();
		Assert.Equal(new List<int> { 7, 1001 }, table.PickEnemyList);
		Assert.Equal("bg_1", table.BattleScene);

		var hero = CharacterDataManager.Instance.GetCharacterById(1);
		Assert.Equal(DraIkuseiEnums.InclinationType.Sports, hero.InclinationType);
		var growth = CharacterDataManager.Instance.GetGrowthTableByGrowType(DraIkuseiEnums.GrowType.GROW_TYPE_STRENGTH);
		Assert.Equal(26, growth[2].eStr);
		Assert.Equal(12, growth[3].eCp); // a blank CP cell keeps the level before
	}
}
