using System;
using System.IO;
using System.Linq;
using DraVending;
using RSG;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class ShopTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N"));
	bool answer_;

	public ShopTests()
	{
		World.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		SimpleSaveTextFile.saveDataCatcher.Clear();
		PlayerPrefs.DeleteAll();
		typeof(Singleton<PurchaseManager>).GetField("instance_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		PlatformSpecial.DebugEmulatedError = 0;
		PlatformSpecial.ShowDialogFunc = m => Promise.Resolved();
		PlatformSpecial.ShowConfirmFunc = m => Promise<bool>.Resolved(answer_);
		PlatformSpecial.CreateInstance();

		// Twelve characters (ids 1..12, sprite ids 11..22) as the character sheet gives them.
		var chara = new GameObject("CharacterDataManager").AddComponent<CharacterDataManager>();
		chara.DataProcess("id,name,short,type,grow,card,tag,sprite,faces,p1,p2,p3,p4" + string.Concat(Enumerable.Range(1, 12).Select(i => $"\n{i},C{i},C{i},,,,1,{i + 10},0,,,,")));
		new GameObject("CommonTextManager").AddComponent<CommonTextManager>();
		new GameObject("DraGuideDataManager").AddComponent<DraGuideDataManager>();
		new GameObject("GachaCardAndPresentManager").AddComponent<GachaCardAndPresentManager>().DoInit();
		new GameObject("DRACoinManager").AddComponent<DRACoinManager>().DoInit();
	}

	public void Dispose()
	{
		MenuStart.Done();
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	static T Wait<T>(IPromise<T> p, Action eachFrame = null)
	{
		T r = default(T);
		bool done = false;
		p.Then(v => { r = v; done = true; });
		Assert.True(Loop.RunUntil(() => { eachFrame?.Invoke(); return done; }, 600));
		return r;
	}

	static T[] Three<T>(Func<int, T> make) => Enumerable.Range(0, 3).Select(make).ToArray();

	static PurchaseItemData Card(string sprite, RewardType r, int waku = -1) => new PurchaseItemData { uId = sprite, Rarity = (int)r, WakuId = waku };

	static void CloseNotice()
	{
		if (Browser.ExistModal("DraVendingPurchaseResultModal")) Browser.CloseModal("DraVendingPurchaseResultModal");
	}

	[Fact]
	public void CardShopModalFinishesInterruptedPurchaseOnOpen()
	{
		// The store took the payment for a card, then the game stopped before the commit.
		Singleton<PurchaseManager>.Instance.BeginTransaction(new PurchaseManager.Transaction { Pattern = UnifiedPattern.One, Rewards = new[] { Card("12", RewardType.REWARD_CARD_S) } });
		PlayerPrefs.SetString("ConsumableItems", "0");

		// The prefab's wiring: its coin counters.
		var prefab = Placeholders.Prefab("DraVendingMachineModal").GetComponent<DraVendingMachineModal>();
		for (int i = 0; i < 3; i++) prefab.CoinCountTexts[i] = new GameObject("Coin" + i).AddComponent<TMPro.TextMeshProUGUI>();
		DraVendingPage.Instance = new GameObject("DraVendingPage").AddComponent<DraVendingPage>();
		Browser.ShowModal("DraVendingMachineModal", new ModalOption { Param = DraVendingPage.Instance, ClearHistory = true });
		Assert.True(Loop.RunUntil(() => PlayerPrefs.GetString("ConsumableItems", "x") == "", 600));

		Assert.Equal(new[] { 2 }, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(RewardType.REWARD_CARD_S));
		Assert.Single(Singleton<PurchaseManager>.Instance.LoadHistory());
	}

	[Fact]
	public void SingleAndBundlePurchasesGrantCardsAndWriteHistory()
	{
		var pm = Singleton<PurchaseManager>.Instance;
		var g = GachaCardAndPresentManager.Instance;
		Wait(PlatformSpecial.Instance.InitializeConsumable());
		answer_ = true;

		Assert.Equal(PlatformSpecial.Result.Success, Wait(pm.Purchase(new PurchaseManager.Transaction { Pattern = UnifiedPattern.One, Rewards = new[] { Card("11", RewardType.REWARD_CARD_R) } }), CloseNotice));
		Assert.Equal(new[] { 1 }, g.GetOwnedCardListByRarity(RewardType.REWARD_CARD_R));

		var bundle = new[] { Card("12", RewardType.REWARD_CARD_U), Card("13", RewardType.REWARD_CARD_U), Card("13", RewardType.REWARD_WAKU_CARD, 4) };
		Assert.Equal(PlatformSpecial.Result.Success, Wait(pm.Purchase(new PurchaseManager.Transaction { Pattern = UnifiedPattern.Three, Rewards = bundle })));
		Assert.Equal(new[] { 2, 3 }, g.GetOwnedCardListByRarity(RewardType.REWARD_CARD_U));
		Assert.Contains(4, g.GetOwnedWakuCardById(3));

		var history = pm.LoadHistory();
		Assert.Equal(new[] { 1, 2, 3, 3 }, history.Select(h => h.CharaId));
		Assert.Equal(new[] { 0, 1, 1, 1 }, history.Select(h => h.Item));
		Assert.False(pm.IsOnetimePackPurchased());

		// What was written is read back by a fresh start.
		typeof(Singleton<PurchaseManager>).GetField("instance_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Assert.Equal(4, Singleton<PurchaseManager>.Instance.LoadHistory().Count);
	}

	[Fact]
	public void DeclinedOrFailedPurchaseGrantsNothing()
	{
		var pm = Singleton<PurchaseManager>.Instance;
		var g = GachaCardAndPresentManager.Instance;
		Wait(PlatformSpecial.Instance.InitializeConsumable());
		var t = new PurchaseManager.Transaction { Pattern = UnifiedPattern.One, Rewards = new[] { Card("11", RewardType.REWARD_CARD_R) } };
		answer_ = false;
		Assert.Equal(PlatformSpecial.Result.UserCancel, Wait(pm.Purchase(t), CloseNotice));
		PlatformSpecial.DebugEmulatedError = 2;
		Assert.Equal(PlatformSpecial.Result.NetworkError, Wait(pm.Purchase(t)));
		Assert.Empty(g.GetOwnedCardListByRarity(RewardType.REWARD_CARD_R));
		Assert.Empty(pm.LoadHistory());
		// The failed purchase left its transaction: the restore finds nothing paid and drops it.
		Assert.Equal(PlatformSpecial.Result.UserCancel, pm.RestoreTransaction());
		Assert.Equal(PlatformSpecial.Result.Success, pm.RestoreTransaction());
		Assert.Empty(g.GetOwnedCardListByRarity(RewardType.REWARD_CARD_R));
	}

	[Fact]
	public void CoinsAddCapDecreaseAndSave()
	{
		var coins = DRACoinManager.Instance;
		coins.AddDataByEnum(CoinType.Monokuma, 100);
		coins.AddDataByEnum(CoinType.Monokuma, 99999, 99999);
		coins.AddDataByEnum(FragmentType.Red, 5);
		coins.AddDataByEnum(FragmentType.Red, -9);
		coins.AddDataByEnum(TrophyType.Gold, 2);
		coins.DecreaseDataByEnum(CoinType.Monokuma, 99);
		Assert.Equal(99900, coins.GetDataByEnum(CoinType.Monokuma));
		Assert.Equal(0, coins.GetDataByEnum(FragmentType.Red));
		Assert.False(coins.CheckEnoughDataByEnum(TrophyType.Gold, 3));

		var reloaded = new GameObject("DRACoinManager").AddComponent<DRACoinManager>();
		reloaded.DoInit();
		Assert.Equal(99900, reloaded.GetDataByEnum(CoinType.Monokuma));
		Assert.Equal(2, reloaded.GetDataByEnum(TrophyType.Gold));
	}

	[Fact]
	public void GachaDrawsOneAndTenPayingTheMachinesCoin()
	{
		var perf = new GameObject("GachaPerformanceDataManager").AddComponent<GachaPerformanceDataManager>();
		string show = "h\n1,x,,,100,100,100,100,100,100,100,100#|#";
		perf.DataProcess(show + show + show + "type,N,R,S,U,W,WR,P,PR\nMMY,40,30,20,10,0,0,0,0\nMMM,40,30,20,10,0,0,0,0\nGMM,0,0,50,50,0,0,0,0");
		new GameObject("IkuseiCardDataManager").AddComponent<IkuseiCardDataManager>();
		foreach (var sprite in Enumerable.Range(11, 12)) GachaCardAndPresentManager.Instance.WrCardIndexDic[sprite] = "1";
		var coins = DRACoinManager.Instance;

		// The machine screen, wired as its prefab is: three of each counter and picture.
		var prefab = Placeholders.Prefab("DraGachaMachineModal").GetComponent<DraGachaMachineModal>();
		prefab.CoinCountTM = Three(i => new GameObject("c").AddComponent<TMPro.TextMeshProUGUI>());
		prefab.CoinCountObj = Three(i => new GameObject("o"));
		prefab.GachaBtnSprites = prefab.GachaCoinSprites = prefab.TurnBtnCommonSprites = prefab.TurnBtnFocuseSprites = Three(i => (Sprite)Placeholders.Blank(typeof(Sprite), "s"));
		prefab.GachaMultilingualData = Three(i => new DraGachaMachineModal.MultilingualData { MultilingualTitleSprites = Three(j => (Sprite)Placeholders.Blank(typeof(Sprite), "s")) }).ToList();
		prefab.BannerController.BannerSprites = Three(i => new GachaBannerController.MutilingualSprites { BannerMutilingualSprites = new System.Collections.Generic.List<SimpleImageLanguageSwaper.ImageLanguageInfo>() }).ToList();
		coins.SetDataByEnum(CoinType.GoldMonokuma, 25);
		Browser.ShowModal("DraGachaMachineModal?gachaType=2", new ModalOption { ClearHistory = true });
		var modal = UnityEngine.Object.FindObjectOfType<DraGachaMachineModal>();
		modal.OnTurnBtnSelect(10);
		var confirm = UnityEngine.Object.FindObjectOfType<DraGachaMachineConfirmationModal>();
		confirm.ModalResult = true;
		Browser.CloseModal("DraGachaMachineConfirmationModal");
		Assert.Equal(15, coins.GetDataByEnum(CoinType.GoldMonokuma));

		var machine = modal.gacha.GachaMachine;
		coins.SetDataByEnum(CoinType.Monomi, 10);
		Assert.True(machine.CheckCostMedalIsEnough(GachaType.monoYasine, 10));
		Assert.Single(machine.DrowCard(GachaType.monoYasine, 1));
		Assert.Equal(9, coins.GetDataByEnum(CoinType.Monomi));
		Assert.False(machine.CheckCostMedalIsEnough(GachaType.monoYasine, 10));
		// Every card drawn is owned now: the one starting card of a listed character plus eleven new ones.
		Assert.Equal(12, GachaCardAndPresentManager.Instance.GetOwnedCardTotalCount());
	}

	[Fact]
	public void CardShopBuysACardOnYesAndNothingOnNoWithHistory()
	{
		MenuStart.ToMenu(data_);
		MenuStart.Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/ShopButton", "wait DraVendingPage(Clone) 3000", "run 200",
			"click Browser(Clone)/PageRoot/DraVendingPage(Clone)/VendingButton:1", "wait DraVendingMachineModal(Clone) 600", "run 300");
		var shop = DraVendingMachineModal.Instance.CharacterVendingMachine;
		var card = shop.TopThreeCard[0];
		int chara = CharacterDataManager.Instance.GetCharacterBySpriteId(card.uId).m_ID;
		Assert.False(card.IsUnlock);

		// A rarity card's buy button (the view format binds no call outside the modal's root, so the test makes it):
		// the store prompt, the one-time notice, then the store's own question, answered No.
		shop.OnTopThreeCardSelect(card);
		MenuStart.Run("wait DraVendingPurchaseGotoEshopComfirmModal(Clone) 300", "run 30", "click Browser(Clone)/PageTop/DraVendingPurchaseGotoEshopComfirmModal(Clone)/YesBtn",
			"wait DraVendingPurchaseResultModal(Clone) 300", "run 30", "click Browser(Clone)/PageTop/DraVendingPurchaseResultModal(Clone)/OkButton",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/SquareButtons/NoButton", "run 300");
		Assert.False(card.IsUnlock);
		Assert.DoesNotContain(chara, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(card.Rarity));

		// Yes: the store records it, says so, and the card is the player's, with its history.
		shop.OnTopThreeCardSelect(card);
		MenuStart.Run("wait DraVendingPurchaseGotoEshopComfirmModal(Clone) 300", "run 30", "click Browser(Clone)/PageTop/DraVendingPurchaseGotoEshopComfirmModal(Clone)/YesBtn",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "run 120",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "wait DraVendingPurchaseResultModal(Clone) 300");
		Assert.True(card.IsUnlock);
		Assert.Contains(chara, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(card.Rarity));
		Assert.Equal(new[] { chara }, Singleton<PurchaseManager>.Instance.LoadHistory().Select(h => h.CharaId));
	}
}
