using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class RewardsHelpTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "rewards-help-tests-" + Guid.NewGuid().ToString("N"));
	readonly RuntimePlatform platform_ = GameSetting.CurrentPlatformCache;

	public RewardsHelpTests()
	{
		World.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		SimpleSaveTextFile.saveDataCatcher.Clear();
		PlayerPrefs.DeleteAll();
		NewVellalixManager();
		new GameObject("CommonTextManager").AddComponent<CommonTextManager>();
		new GameObject("DraGuideDataManager").AddComponent<DraGuideDataManager>();
		new GameObject("DRACoinManager").AddComponent<DRACoinManager>().DoInit();
	}

	public void Dispose()
	{
		CommonTextManager.CurrentUseLanguage = LanguageKey.JP;
		GameSetting.CurrentPlatformCache = platform_;
		NewVellalixManager();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	// The missions' manager is a plain singleton: the next access reads the save files again.
	static void NewVellalixManager() => typeof(VellalixManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);

	static void Until(Func<bool> done) { Assert.True(Loop.RunUntil(done, 600)); }

	[Fact]
	public void MenuMarksReachedMissionsWhoseRewardsAreCreditedAndKept()
	{
		// Missions of group 1 (owned cards): id, -, text, goal, trophy (1 bronze .. 4 platinum), coin (1 monokuma,
		// 2 gold, 3 monomi), coin count, name key.
		new GameObject("DraVellalixDataManager").AddComponent<DraVellalixDataManager>().DataProcess(
			"id,x,text,goal,trophy,coin,count,key\n1001,,own 1,1,1,3,5,v1\n1002,,own 5,5,3,2,2,v2\n1003,,own 10,10,4,1,9,v3");
		new GameObject("CharacterDataManager").AddComponent<CharacterDataManager>().DataProcess("id,name,short,type,grow,card,tag,sprite,faces,p1,p2,p3,p4\n1,A,A,,,,1,7,0,,,,");
		new GameObject("GachaCardAndPresentManager").AddComponent<GachaCardAndPresentManager>().DoInit();
		new GameObject("BugWorldEffectManager").AddComponent<BugWorldEffectManager>();

		// The menu counts the five cards a new player owns: two missions are reached.
		Browser.GoTo("DraMenu");
		Until(() => Browser.ExistPage("DraMenu") && DraMenu.Instance != null);
		Assert.True(DraMenu.Instance.ExclamationMarkImg.enabled);
		Assert.Equal(5, DraVellalixDataManager.Instance.GetVellalixProgressRecord()[1]);

		var rewards = VellalixManager.Instance.GetNewVellalixRewards();
		var option = new TrophyAndCoinRewardModalOption();
		option.SetRewardCount(TrophyType.Bronze, rewards.Sum(r => r.Trophy_Bronze));
		option.SetRewardCount(TrophyType.Gold, rewards.Sum(r => r.Trophy_Gold));
		option.SetRewardCount(TrophyType.Platinum, rewards.Sum(r => r.Trophy_Platinum));
		option.SetRewardCount(CoinType.Monomi, rewards.Sum(r => r.Coin_Monomi));
		option.SetRewardCount(CoinType.GoldMonokuma, rewards.Sum(r => r.Coin_GoldMonokuma));
		Browser.ShowModal("TrophyAndCoinRewardModal", new ModalOption { Param = option });
		var modal = UnityEngine.Object.FindObjectOfType<TrophyAndCoinRewardModal>();
		Assert.Equal(new[] { "X1", "X1", "X0", "X5", "X2" }, new[] { modal.BronzeTrophyCount, modal.GoldTrophyCount, modal.PlatinumTrophyCount, modal.MonomiMedalCount, modal.GoldMonokumaMedalCount }.Select(t => t.text));
		Browser.CloseModal("TrophyAndCoinRewardModal");
		DraVellalixDataManager.Instance.UpdateVellalixFile();

		var coins = new GameObject("DRACoinManager").AddComponent<DRACoinManager>();
		coins.DoInit();
		Assert.Equal(new[] { 1, 1, 0, 5, 2 }, new[] { coins.GetDataByEnum(TrophyType.Bronze), coins.GetDataByEnum(TrophyType.Gold), coins.GetDataByEnum(TrophyType.Platinum), coins.GetDataByEnum(CoinType.Monomi), coins.GetDataByEnum(CoinType.GoldMonokuma) });
		NewVellalixManager();
		Assert.Equal(new[] { 1001, 1002 }, VellalixManager.Instance.VellalixList.Where(v => v.RewardBeenGetted).Select(v => v.ID).OrderBy(i => i));
		Assert.False(VellalixManager.Instance.HavingNewReward());
		Assert.Equal(5, VellalixManager.Instance.VellalixList.Single(v => v.ID == 1003).NowProgress);
	}

	[Fact]
	public void RunRecordsMergeIntoMissionsAtTheRunsEndWithoutCountingTwice()
	{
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
		NewVellalixManager();
		var progress = VellalixManager.Instance.VellalixProgressDictionary;
		Assert.Equal(new[] { (8, 1), (17, 1), (19, 1), (20, 3), (22, 1), (104, 2) }, progress.Select(p => (p.Key, p.Value)).OrderBy(p => p.Key));
		Assert.Equal(new[] { 2, 1, 2 }, VellalixManager.Instance.VellalixList.OrderBy(v => v.ID).Select(v => v.NowProgress));
		Assert.Equal(new[] { 3, 7 }, VellalixManager.Instance.KilledMonokemono);
	}

	// The help page itself (a modal named after its help-menu button) is not in the source; it stands here as a bare
	// modal, registered the way the preloaded help views are.
	public class HelpPage : Modal
	{
		public int LastSelect;
		public override void OnActivateWidget(ModalOption Option) { LastSelect = Option.GetIntParam("LastSelect", -9); }
	}

	[Fact]
	public void HelpMenuOpensTheChosenPageWithItsTextsInTheLanguage()
	{
		// Three sheets (training, battle, shop): key, then JP, US, CN.
		var texts = new GameObject("HelpCommonTextManager").AddComponent<HelpCommonTextManager>();
		string d = DataDownloader.DetachString;
		texts.DataProcess("key,jp,us,cn\nikusei_help01,育成,Training<comma> first\\nthen more,培育" + d + "key,jp,us,cn\nbattle_help01,a,b,c\nbattle_help02,d,e,f\nbattle_help12,g,h,i" + d + "key,jp,us,cn\nkoubaibu_help01,j,k,l");

		var prefab = Placeholders.Prefab("DraHelp").GetComponent<DraHelp>();
		prefab.AllButtons = new[] { "HelpIkusei", "HelpBattle" }.Select(n => { var b = new GameObject(n).AddComponent<Button>(); b.transform.SetParent(prefab.transform, false); return b; }).ToArray();
		var page = new GameObject("HelpIkusei").AddComponent<HelpPage>();
		ResourceCache.PreloadResource.Register("HelpIkusei", page.gameObject);

		Browser.ShowModal("DraHelp?LastSelect=1");
		var help = UnityEngine.Object.FindObjectOfType<DraHelp>();
		Assert.Equal(1, help.LastSelect);
		help.AllButtons[0].onClick.Invoke();
		help.AllButtons[1].onClick.Invoke();
		Until(() => Browser.ExistModal("HelpIkusei"));
		Assert.Equal(0, UnityEngine.Object.FindObjectsOfType<HelpPage>().Single(p => p.gameObject.activeInHierarchy).LastSelect);
		Assert.False(Browser.ExistModal("HelpBattle"));

		CommonTextManager.CurrentUseLanguage = LanguageKey.US;
		Assert.Equal("Training,  first\nthen more", texts.GetLanguageDataByGroupAndKey(HelpLanguageDataGroup.IkuseiHelp, "ikusei_help01"));
		// On a touch device the touch variant takes the second key's place.
		GameSetting.CurrentPlatformCache = RuntimePlatform.Android;
		Assert.Equal(new[] { "battle_help01", "battle_help12" }, texts.GetAllBattleHelpDicKeys());
		Assert.Equal("k", texts.GetLanguageDataByGroupAndKey(HelpLanguageDataGroup.KoubaibuHelp, "koubaibu_help01"));

	}
}
