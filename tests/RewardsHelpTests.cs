using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using static BoardRunTests;

public class RewardsHelpTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "rewards-help-tests-" + Guid.NewGuid().ToString("N"));

	public RewardsHelpTests()
	{
		MenuStart.Reset(data_);
	}

	public void Dispose()
	{
		MenuStart.ForgetSingletons();
		MenuStart.Done();
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	[Fact]
	public void MissionRewardsAreCreditedOnceThroughTheMissionsPage()
	{
		// A new player owns five cards: the shipped missions 1001 (one card: bronze, 11 monokuma coins) and 1002 (five
		// cards: silver, 3 gold coins) are reached, and the menu marks them.
		MenuStart.ToMenu(data_);
		Assert.True(DraMenu.Instance.ExclamationMarkImg.enabled);
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/VellalixButton", "wait TrophyAndCoinRewardModal(Clone) 600", "run 60");
		var modal = UnityEngine.Object.FindObjectOfType<TrophyAndCoinRewardModal>();
		Assert.Equal(new[] { "X1", "X1", "X0", "X11", "X3", "X0" }, new[] { modal.BronzeTrophyCount, modal.SilverTrophyCount, modal.GoldTrophyCount, modal.MonokumaMedalCount, modal.GoldMonokumaMedalCount, modal.MonomiMedalCount }.Select(t => t.text));
		Run("key Escape", "run 200"); // the page's cancel waits for the reward's OK
		Assert.True(Browser.ExistPage("DraVellalixFollower"));
		Run("click Browser(Clone)/PageTop/TrophyAndCoinRewardModal(Clone)/OkButton", "run 100", "click Browser(Clone)/PageRoot/DraVellalixFollower(Clone)/BackButton", "wait DraMenu(Clone) 600", "run 60");
		Assert.False(Browser.ExistModal("TrophyAndCoinRewardModal"));
		Assert.Equal("11", DraMenu.Instance.MonokumaShirubaCoin.text);

		// Kept after a restart, and not given again.
		MenuStart.Restart(data_);
		Assert.False(DraMenu.Instance.ExclamationMarkImg.enabled);
		Assert.Equal(new[] { 11, 3, 1, 1 }, new[] { DRACoinManager.Instance.GetDataByEnum(CoinType.Monokuma), DRACoinManager.Instance.GetDataByEnum(CoinType.GoldMonokuma), DRACoinManager.Instance.GetDataByEnum(TrophyType.Bronze), DRACoinManager.Instance.GetDataByEnum(TrophyType.Sliver) });
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/VellalixButton", "wait DraVellalixFollower(Clone) 600", "run 100");
		Assert.False(Browser.ExistModal("TrophyAndCoinRewardModal"));
		// Each mission by its name.
		string missions = UnityEngine.Object.FindObjectOfType<DraVellalixFollower>().MissionText.text;
		Assert.All(VellalixManager.Instance.VellalixList, v => Assert.Contains(CommonTextManager.Instance.VellalixFollowerDic[v.NameKey][CommonTextManager.CurrentUseLanguage] + " ", missions));

		// A battle's hit of 100 (the damage mission's one count) reaches it: the page reads its goal.
		VellalixManager.Instance.AddVellalixProgress(11, 1, true);
		Run("click Browser(Clone)/PageRoot/DraVellalixFollower(Clone)/BackButton", "wait DraMenu(Clone) 600", "run 60",
			"click Browser(Clone)/PageRoot/DraMenu(Clone)/VellalixButton", "wait DraVellalixFollower(Clone) 600", "run 100");
		Assert.StartsWith(CommonTextManager.Instance.VellalixFollowerDic["v11"][CommonTextManager.CurrentUseLanguage] + " 100/100\n", UnityEngine.Object.FindObjectOfType<DraVellalixFollower>().MissionText.text);
	}

	[Fact]
	public void RunRecordsMergeIntoMissionsAtTheRunsEndWithoutCountingTwice()
	{
		new GameObject("CommonTextManager").AddComponent<CommonTextManager>();
		new GameObject("DraGuideDataManager").AddComponent<DraGuideDataManager>();
		new GameObject("DRACoinManager").AddComponent<DRACoinManager>().DoInit();
		new GameObject("DraVellalixDataManager").AddComponent<DraVellalixDataManager>().DataProcess(
			"id,x,text,goal,trophy,coin,count,key\n20001,,bosses,2,1,3,1,v1\n22001,,never,1,2,3,1,v2\n104001,,monokemono,2,1,3,1,v3");
		new GameObject("IkuseiEquipmenetDataManager").AddComponent<IkuseiEquipmenetDataManager>();

		// During the run: three bosses, item 5 twice and an uncounted item 50, two monokemono beaten.
		var user = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		for (int i = 0; i < 3; i++) user.VellalixRecorder.AddVellalixRecode(20);
		foreach (int item in new[] { 5, 5, 50 }) user.VellalixRecorder.AddGetTypeVellalixRecode(8, item);
		foreach (int role in new[] { 3, 7 }) user.VellalixRecorder.AddGetTypeVellalixRecode(104, role);
		VellalixManager.Instance.UpdateKilledMonokemono();

		// The run is saved and continued, then ends: the end check may run again without counting twice.
		string saved = user.VellalixRecorder.CreateSaveData();
		user.VellalixRecorder = new VellalixManager.IkuseiVellalixRecoder();
		user.VellalixRecorder.LoadSaveData(saved);
		user.VellalixRecorder.CheckIkuseiVellalix(true);
		user.VellalixRecorder.CheckIkuseiVellalix(true);

		Assert.True(VellalixManager.Instance.HavingNewReward());
		MenuStart.ForgetSingletons();
		var progress = VellalixManager.Instance.VellalixProgressDictionary;
		Assert.Equal(new[] { (8, 1), (17, 1), (19, 1), (20, 3), (22, 1), (104, 2) }, progress.Select(p => (p.Key, p.Value)).OrderBy(p => p.Key));
		Assert.Equal(new[] { 2, 1, 2 }, VellalixManager.Instance.VellalixList.OrderBy(v => v.ID).Select(v => v.NowProgress));
		Assert.Equal(new[] { 3, 7 }, VellalixManager.Instance.KilledMonokemono);
	}

	[Fact]
	public void HelpMenuOpensItsPagesAndTheCredits()
	{
		MenuStart.ToMenu(data_);
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/HelpButton", "wait HelpCredit(Clone) 600", "run 100",
			"click Browser(Clone)/PageTop/HelpCredit(Clone)/HelpBattle", "wait HelpBattle(Clone) 600", "run 60");
		var page = UnityEngine.Object.FindObjectOfType<HelpBattle>();
		Assert.Equal(1, page.LastSelect);
		Assert.Equal(HelpCommonTextManager.Instance.GetBattleHelp("battle_help01"), page.HelpText.text);
		// The touch variant (battle_help12) is left out on a pad.
		Run("click Browser(Clone)/PageTop/HelpBattle(Clone)/NextButton", "click Browser(Clone)/PageTop/HelpBattle(Clone)/NextButton");
		Assert.Equal("2/2", page.PageText.text);

		// Back goes to the help menu with the page's button selected, and on to the credits.
		Run("click Browser(Clone)/PageTop/HelpBattle(Clone)/BackButton", "wait HelpCredit(Clone) 600", "run 100");
		Assert.False(Browser.ExistModal("HelpBattle"));
		Assert.Equal(1, UnityEngine.Object.FindObjectOfType<HelpCredit>().LastSelect);
		Run("click Browser(Clone)/PageTop/HelpCredit(Clone)/DraCredit", "wait DraCredit(Clone) 600", "run 60");
		Assert.Equal(CreditCommonTextManager.Instance.getCaster(), UnityEngine.Object.FindObjectOfType<DraCredit>().HelpText.text);

		// The shop's pad start opens its help page; closed, the shop has its pad back and opens it again.
		Run("click Browser(Clone)/PageTop/DraCredit(Clone)/BackButton", "wait HelpCredit(Clone) 600", "run 100", "click Browser(Clone)/PageTop/HelpCredit(Clone)/BackButton",
			"wait DraMenu(Clone) 600", "run 200", "click Browser(Clone)/PageRoot/DraMenu(Clone)/ShopButton", "wait DraVendingPage(Clone) 3000", "run 200");
		for (int i = 0; i < 2; i++)
			Run("key Space", "wait HelpVending(Clone) 300", "run 60", "click Browser(Clone)/PageTop/HelpVending(Clone)/BackButton", "run 200");
		Assert.False(Browser.ExistModal("HelpVending"));
	}
}
