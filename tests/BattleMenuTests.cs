using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class BattleMenuTests : IDisposable
{
	readonly List<string> exceptions_ = new List<string>();
	readonly string data_ = Path.Combine(Path.GetTempPath(), "battle-menu-tests");
	readonly RuntimePlatform platform_ = GameSetting.CurrentPlatformCache;

	public BattleMenuTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		UnityEngine.Random.InitState(5);
		GameSetting.CurrentPlatformCache = RuntimePlatform.WindowsPlayer; // pad mode
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		GameSetting.CurrentPlatformCache = platform_;
	}

	void OnLog(string message, string stack, LogType type) { if (type == LogType.Exception) exceptions_.Add(message + "\n" + stack); }

	// the character and growth sheets of BattleTests (one sports character, strength growth)
	static void Managers()
	{
		foreach (var t in new[] { "CommonTextManager", "CharacterDataManager", "SkillDataManager", "EnemyDataManager", "ElementDataManager", "GameMainParameter", "MissionDataManager", "DraVellalixDataManager", "SimpleGuideController", "DraGuideDataManager", "GachaCardAndPresentManager" })
			UnityEngine.Object.Instantiate(Placeholders.Prefab(t));
		CharacterDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString, "h\n1,Hero,Hero,スポーツ,腕力,,1,1,1,,,,",
			"h\nh\nh\n1,100,10,2,20,10,10,10,10,10\n2,130,12,2,26,12,11,11,12,11\n3,160,,,32,14,12,12,14,12", "h", "h", "h", "h", "h", "h\n1,,,,,,,"));
	}

	// a finished (trained) character, saved as the end of a training run saves it (with the happening chances, from MessageViewTests' table)
	static DRAUserData.CharacterIkuseiData Finished(int id)
	{
		var events = MonoSingleton<EventManager>.Instance;
		events.HappenTable = "Flag,Id";
		events.HappenPropertyTable = "Rank,Prob,Add,Max\nA,1,0,1\nB,1,0,1\nC,1,0,1\nEaster,1,0,1";
		events.InitializeHappenEvent();
		var c = new DRAUserData.CharacterIkuseiData();
		c.SetIkuseiCharacter(id);
		c.Property.BaseProperty.Set(CharacterDataManager.Instance.GetGrowthTableByGrowType(c.CharacterInfo.growType)[3]);
		c.DoSave(false);
		return c;
	}

	static T Part<T>(Component parent, string name) where T : Component
	{
		var c = new GameObject(name).AddComponent<T>();
		c.transform.SetParent(parent.transform, false);
		return c;
	}

	static T Row<T>(PoolBehaviour pool) where T : Component
	{
		pool.gameObject.AddComponent<Button>();
		var row = pool.gameObject.AddComponent<T>();
		Placeholders.Fill(row, 1);
		return row;
	}

	// the out-and-in containers the scenes give a page (its closing waits on them)
	static SimplePlatformSubUiController SubUi(Component page)
	{
		var spsc = page.GetComponent<SimplePlatformSubUiController>() ?? page.gameObject.AddComponent<SimplePlatformSubUiController>();
		Placeholders.Fill(spsc, 1);
		spsc.TopLevelUiContainers.Add(new SimplePlatformSubUiController.TopLevelUiPlayableContainer { GroupKeyName = "main", Container = Part<UIPlayable>(page, "Container") });
		return spsc;
	}

	static void Prefabs()
	{
		var menu = Placeholders.Prefab("DraBattleMenu").GetComponent<DraBattleMenu>();
		menu.Tabs = Enumerable.Range(0, 5).Select(i => Part<Button>(menu, "Tab" + i)).ToArray();
		menu.TabUiPlayable = menu.Tabs.Select(t => t.gameObject.AddComponent<UIPlayable>()).ToArray();
		menu.TeamMember = Enumerable.Range(0, 4).Select(i => Part<RawImage>(menu, "Member" + i)).ToArray();
		menu.TeamMemberBG = Enumerable.Range(0, 4).Select(i => Part<Image>(menu, "MemberBG" + i)).ToArray();
		Row<DraBattleMenuTabInfoObj>(menu.TabInfoObjPool);
		var level = Row<DraBattleMenuLevelInfoObj>(menu.LevelInfoObjPool);
		level.StarImg = Enumerable.Range(0, 3).Select(i => Part<Image>(level, "Star" + i)).ToArray();
		level.starImgSource = new Sprite[2];
		menu.lastSelectedInfoObj = null; // set at run time only
		menu.gameObject.AddComponent<CanvasGroup>();
		SubUi(menu);

		var party = Placeholders.Prefab("DraBattlePartyPage").GetComponent<DraBattlePartyPage>();
		party.TeamMember = Enumerable.Range(0, 4).Select(i => { var m = Part<DraBattlePartyPageMemberInfo>(party, "Member" + i); Placeholders.Fill(m, 1); return m; }).ToArray();
		party.characterInfo.parameter = Enumerable.Range(0, 10).Select(i => Part<TMPro.TextMeshProUGUI>(party, "Param" + i)).ToArray();
		party.characterInfo.Equipment = Enumerable.Range(0, 5).Select(i => Part<TMPro.TextMeshProUGUI>(party, "Equip" + i)).ToArray();
		party.characterInfo.SkillScrollRect.verticalScrollbar = Part<Scrollbar>(party, "SkillScrollbar");
		party.characterInfo.NRareBG = party.characterInfo.OtherRareBG = party.characterInfo.RareSprite = new Sprite[4];
		party.gameObject.AddComponent<CanvasGroup>();
		party.SPSC = SubUi(party);

		var select = Placeholders.Prefab("DraBattlePartyMemberSelectModal").GetComponent<DraBattlePartyMemberSelectModal>();
		select.TabButtons = Enumerable.Range(0, 3).Select(i => Part<Button>(select, "Tab" + i)).ToList();
		select.TabUiPlayable = select.TabButtons.Select(t => t.gameObject.AddComponent<UIPlayable>()).ToList();
		select.CharacterRareSprites = select.TypeNRareBackgrounds = select.TypeRareBackgrounds = select.TypeBackgrounds = select.TypeMiniIcons = select.TrainnedIcons = select.TypeNameBGs = select.NameUnderLines = new Sprite[4];
		var info = Row<DraBattlePartyMemberSelectInfo>(select.CharacterButton);
		info.characterPack = Enumerable.Range(0, 4).Select(i =>
		{
			var rare = Part<RectTransform>(info, "Rare" + i);
			var pack = new DraBattlePartyMemberSelectInfo.CharacterPack { button = Part<Button>(rare, "Button") };
			Placeholders.Fill(pack, 1, rare);
			return pack;
		}).ToList();
		SubUi(select);

		var confirm = Placeholders.Prefab("DraBattleConfirmModal").GetComponent<DraBattleConfirmModal>();
		Placeholders.Fill(confirm.tougiConfirmInfo, 0);
		Placeholders.Fill(confirm.battleConfirmInfo, 0);
		confirm.tougiConfirmInfo.infoObj.gameObject.AddComponent<Button>();
		confirm.battleConfirmInfo.ItemInfo.gameObject.AddComponent<Button>();
		confirm.CoinTypeIcon = new Sprite[3];
		confirm.BattleStartBtn.gameObject.AddComponent<UIPlayable>();

		// the battle itself (T1) is not played here: a stand-in modal under its name keeps the data it is given and wins
		BattleCatcher.Data = null;
		var battle = new GameObject("BattleModal");
		battle.AddComponent<BattleCatcher>();
		ResourceCache.PreloadResource.Register("BattleModal", battle);
	}

	class BattleCatcher : Modal
	{
		public static BattleData Data;
		public override void OnActivateWidget(ModalOption option)
		{
			Data = (BattleData)option.Param;
			ModalResult = new BattleResultData { IsBattleWin = true };
			Browser.CloseModal("BattleModal");
		}
	}

	static void Until(Func<bool> done, int frames = 600) => Assert.True(Loop.RunUntil(done, frames));

	[Fact] // T7: the battle menu's party page picks a trained member; the tower's first floor starts a battle with that party; the win raises the highest floor to 2
	public void TowerFloorStartsBattleWithPickedParty()
	{
		Managers();
		new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
		Finished(1);
		// enemy sheet row (see BattleTests); mission, tab, group, floor and battle sheets: two floors of group 1 on tab 1, floor 1's wave 1 of three slimes
		EnemyDataManager.Instance.DataProcess("h\nh\n1,slime,m,0,15,0,0,12,5,5,5,5,5,1,1,1,1,1,1,1,1,1,1,1,1,,,,,,,,,10,5,,,,,,,,,,,,,,,,,1,,slime");
		MissionDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString, "h\n11001,11,m1,3\n11002,11,m2,3\n11003,11,m3,3", "h\n1,tab1",
			"h\n1,1,group1,Tower,1", "h\n1,1,x,Floor1,11001,11002,11003,1,1,1\n2,1,x,Floor2,11001,11002,11003,1,1,1", "h\n101,1,1,0,1,,1,,1,,bg_7"));
		Prefabs();

		new GameObject("DraLongTap").AddComponent<DraLongTap>();
		Browser.ShowModal("DraBattleMenu");
		Loop.Run(2);
		var menu = DraBattleMenu.Instance;
		menu.OnClickGroupUpTeam();
		Until(() => Browser.ExistModal("DraBattlePartyPage"));
		var party = UnityEngine.Object.FindObjectOfType<DraBattlePartyPage>();
		party.OnChangeMemberBtnClick();
		Until(() => Browser.ExistModal("DraBattlePartyMemberSelectModal"));
		var select = UnityEngine.Object.FindObjectOfType<DraBattlePartyMemberSelectModal>();
		Loop.Run(2);
		var row = UnityEngine.Object.FindObjectsOfType<DraBattlePartyMemberSelectInfo>().Single(r => r.gameObject.activeInHierarchy);
		Assert.Equal(new[] { true, false, false, false }, row.characterPack.Select(p => p.button.interactable)); // only the trained rarity
		row.characterPack[0].button.onClick.Invoke();
		Until(() => !Browser.ExistModal("DraBattlePartyMemberSelectModal"));
		Assert.Equal(new[] { 1 }, MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		Loop.Run(60);
		party.GoToDraBattleMenu();
		Until(() => !Browser.ExistModal("DraBattlePartyPage"));
		Loop.Run(60);

		UnityEngine.Object.FindObjectsOfType<DraBattleMenuTabInfoObj>().Single(r => r.gameObject.activeInHierarchy).OnClick();
		Loop.Run(2);
		var floors = UnityEngine.Object.FindObjectsOfType<DraBattleMenuLevelInfoObj>().Where(r => r.gameObject.activeInHierarchy).ToList();
		Assert.Equal(new[] { false, true }, floors.Select(f => f.IsLock));
		menu.SGPC.eventSystem.SetSelectedGameObject(floors[0].gameObject); // the pad's cursor is on the row it decides
		floors[0].OnClick();
		Until(() => Browser.ExistModal("DraBattleConfirmModal"));
		Loop.Run(2);
		UnityEngine.Object.FindObjectOfType<DraBattleConfirmModal>().StartBattle();
		Until(() => BattleCatcher.Data != null);
		var data = BattleCatcher.Data;
		Assert.Equal(new[] { 1 }, data.BattleAllieDatas.Select(c => c.CharacterInfo.m_ID));
		Assert.Equal(new[] { 1, 1, 1 }, data.EnemyDatas.Select(e => e.m_ID));
		Assert.Equal(("bg_7", 1, 3), (data.BattleScene, data.hierarchyID, data.MissionDatas.Count));
		Until(() => MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel == 2);
		Assert.Empty(exceptions_);
	}

	// skill sheet (as BattleTests'): id, category, name, ., ., ., ., level, ., value, ., MP, red, blue, green fragments, AI, player use, operation, effect, se, behaviour; one sports skill of three levels
	const string SkillSheet = "h\n1,スポーツ,Dash,d,,,,1,e,1,,3,2,1,0,,1,<value1>Return_Int=Set_NormalDamage,,,1\n2,,,,,,,2,,1,,3,3,1,0,,,,,,\n3,,,,,,,3,,1,,3,5,2,0,,,,,,";

	[Fact] // T8: on the skill screen a sports skill is raised two levels; the fragments of both levels are paid and the skill is saved at level 2
	public void SkillLearnedWithFragments()
	{
		Managers();
		SkillDataManager.Instance.DataProcess(SkillSheet);
		new GameObject("coin").AddComponent<DRACoinManager>().DoInit();
		foreach (var (type, amount) in new[] { (FragmentType.Red, 10), (FragmentType.Blue, 4), (FragmentType.Green, 0) }) DRACoinManager.Instance.SetDataByEnum(type, amount);
		MonoSingleton<DRAUserData>.Instance.IkuseiData.SetIkuseiCharacter(1);
		var prefab = Placeholders.Prefab("CharacterSkillModal").GetComponent<CharacterSkillModal>();
		prefab.AllTabs = Enumerable.Range(0, 5).Select(i => Part<Button>(prefab, "Tab" + i)).ToArray();
		prefab.AllFrontTabs = prefab.AllTabs.Select(t => t.gameObject.AddComponent<CanvasGroup>()).ToArray();
		prefab.OnTopBannerColor = new Sprite[5];
		prefab.CurrentSelectSkill = null; // set at run time only
		prefab.LearnSkillBtn.gameObject.AddComponent<UIPlayable>();
		Part<Image>(prefab.LearnSkillBtn, "Label");
		var row = prefab.SkillPoolObject.gameObject.AddComponent<UiSkillListInfo>();
		Placeholders.Fill(row, 1);
		row.SkillLvPoolObject.gameObject.AddComponent<Image>();

		Browser.ShowModal("CharacterSkillModal");
		Loop.Run(2);
		var modal = UnityEngine.Object.FindObjectOfType<CharacterSkillModal>();
		var skill = modal.CurrentSkillList.Single(r => r.gameObject.activeInHierarchy);
		skill.AddLevel();
		skill.AddLevel();
		Assert.Equal(("5", "2"), (modal.RedFragmentText.text, modal.BlueFragmentText.text)); // 10 - (2 + 3), 4 - (1 + 1)
		modal.LearnSkill();
		for (int i = 0; i < 2; i++)
		{
			Until(() => Browser.ExistModal("YesNoDialogueModal"));
			Loop.Run(2);
			UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().Square.YesButton.onClick.Invoke();
			Until(() => !Browser.ExistModal("YesNoDialogueModal"));
		}
		Loop.Run(2);
		Assert.Empty(exceptions_);
		Assert.Equal((5, 2), (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red), DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue)));
		var learned = MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills;
		Assert.Equal(new[] { (DraIkuseiEnums.SkillId)2 }, learned.Select(l => l.m_SkillID));
		Assert.Equal(2, learned[0].GetSkillLevel());
	}
}
