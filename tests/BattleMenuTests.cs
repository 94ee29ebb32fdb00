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
	readonly string data_ = Path.Combine(Path.GetTempPath(), "battle-menu-tests");

	public BattleMenuTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		PlayerPrefs.Reload();
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		UnityEngine.Random.InitState(5);
		Application.logMessageReceived += OnLog;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
	}

	void OnLog(string message, string stack, LogType type) { if (type == LogType.Exception) exceptions_.Add(message + "\n" + stack); }

	static void Commands(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Command(line), line);
	}

	// The host's start through the first-run options to the title.
	static void BootToTitle()
	{
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120", "click UseOfflineDataToggle", "click StartButton" }) Program.Command(line); // the boot selector: online sheets
		Commands("wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 300000", "run 30", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/FullScreenButton",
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
		c.DoSave(false);
	}

	const string Menu = "Browser(Clone)/PageTop/DraBattleMenu(Clone)";
	const string Battle = "Browser(Clone)/PageTop/BattleModal(Clone)";

	[Fact] // from the start with a trained character: the menu's battle entry, the party page picks it, the tower's first floor fights its two waves by clicks, and the win raises the highest floor to 2
	public void TowerFloorFromTheMenuWithPickedParty()
	{
		BootToTitle();
		FinishedBoardRun(2);
		Commands("key Return", "wait Browser(Clone)/PageRoot/DraMenu(Clone) 3000", "run 120", "click Browser(Clone)/PageRoot/DraMenu(Clone)/BattleButton",
			$"wait {Menu} 3000", "run 120", $"click {Menu}/TeamButton", "wait Browser(Clone)/PageTop/DraBattlePartyPage(Clone) 600", "run 120",
			"click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/ChangeMemberButton", "wait Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/DraBattlePartyMemberSelectModal(Clone)/CharacterButton(Clone)/Rare0Button", "run 120");
		Assert.Equal(new[] { 2 }, MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Select(c => c.CharacterInfo.m_ID));
		Commands("click Browser(Clone)/PageTop/DraBattlePartyPage(Clone)/BackButton", "run 120", $"click {Menu}/TabInfoObjPool(Clone)", "run 60");
		Assert.Equal(new[] { false, true }, UnityEngine.Object.FindObjectsOfType<DraBattleMenuLevelInfoObj>().Where(r => r.gameObject.activeInHierarchy).Select(f => f.IsLock));
		Commands($"click {Menu}/LevelInfoObjPool(Clone)", "wait Browser(Clone)/PageTop/DraBattleConfirmModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleStartBtn", $"wait {Battle} 600");
		var states = new List<string>();
		for (int round = 0; round < 60 && GameObject.Find(Battle) != null && exceptions_.Count == 0; round++)
		{
			Program.Command("run 60");
			Program.Command($"click {Battle}/ConsoleNormalAttackBtn");
			Program.Command("run 60");
			for (int i = 0; i < 3; i++) Program.Command($"click {Battle}/Enemy{i}/SelectArea");
			Program.Command("click Browser(Clone)/PageTop/DraBattleConfirmModal(Clone)/BattleResultOKBtn");
			var state = BattleSystem.Instance?.state_?.LastState;
			if (state != null && states.LastOrDefault() != state) states.Add(state);
		}
		Assert.Empty(exceptions_);
		Assert.Null(GameObject.Find(Battle));
		Assert.Contains("BattleSystemWaveChange", states);
		Assert.Equal("BattleSystemShowResult", states.Last());
		Assert.True(Loop.RunUntil(() => MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel == 2, 600));
	}

	[Fact] // on the skill screen the shipped sports skill is raised two levels; the fragments of both levels are paid and the skill is saved at level 2
	public void SkillLearnedWithFragments()
	{
		BootToTitle();
		foreach (var (type, amount) in new[] { (FragmentType.Red, 10), (FragmentType.Blue, 4), (FragmentType.Green, 0) }) DRACoinManager.Instance.SetDataByEnum(type, amount);
		MonoSingleton<DRAUserData>.Instance.IkuseiData.SetIkuseiCharacter(2);
		Browser.ShowModal("CharacterSkillModal");
		Loop.Run(2);
		var modal = UnityEngine.Object.FindObjectOfType<CharacterSkillModal>();
		var skill = modal.CurrentSkillList.Single(r => r.gameObject.activeInHierarchy);
		skill.AddLevel();
		skill.AddLevel();
		Assert.Equal(("5", "2"), (modal.RedFragmentText.text, modal.BlueFragmentText.text)); // 10 - (2 + 3), 4 - (1 + 1)
		Commands("click Browser(Clone)/PageTop/CharacterSkillModal(Clone)/LearnSkillBtn");
		for (int i = 0; i < 2; i++)
		{
			Commands("wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 300", "run 2");
			UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().Square.YesButton.onClick.Invoke();
			Commands("run 60");
		}
		Assert.Empty(exceptions_);
		Assert.Equal((5, 2), (DRACoinManager.Instance.GetDataByEnum(FragmentType.Red), DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue)));
		var learned = MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills.LeranedSkills;
		Assert.Equal(new[] { (DraIkuseiEnums.SkillId)2 }, learned.Select(l => l.m_SkillID));
		Assert.Equal(2, learned[0].GetSkillLevel());
	}
}
