using System;
using System.IO;
using System.Linq;
using DraVending;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static BoardRunTests;

public class ShopTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N"));

	public ShopTests()
	{
		MenuStart.Reset(data_);
	}

	public void Dispose()
	{
		MenuStart.Done();
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	static PurchaseItemData Card(string sprite, RewardType r, int waku = -1) => new PurchaseItemData { uId = sprite, Rarity = (int)r, WakuId = waku };

	[Fact]
	public void CardShopFinishesAnInterruptedPurchaseOnOpenAndGrantsNothingOnAFailure()
	{
		// The store took the payment for Ace's S card (sprite 4, id 2), then the game stopped before the commit. In touch mode
		// (a tap picks the machine, a second opens it).
		MenuStart.ToMenu(data_, "click Platform:1");
		Singleton<PurchaseManager>.Instance.BeginTransaction(new PurchaseManager.Transaction { Pattern = UnifiedPattern.One, Rewards = new[] { Card("4", RewardType.REWARD_CARD_S) } });
		PlayerPrefs.SetString("ConsumableItems", "0");
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/ShopButton", "wait DraVendingPage(Clone) 3000", "run 200", "click Browser(Clone)/PageRoot/DraVendingPage(Clone)/VendingButton:1",
			"run 30", "click Browser(Clone)/PageRoot/DraVendingPage(Clone)/VendingButton:1", "wait DraVendingMachineModal(Clone) 600", "run 300");
		Assert.Equal("", PlayerPrefs.GetString("ConsumableItems", "x"));
		Assert.Contains(2, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(RewardType.REWARD_CARD_S));
		Assert.Single(Singleton<PurchaseManager>.Instance.LoadHistory());
		// The history and the legal notice close by a tap on their OK buttons.
		const string top = "Browser(Clone)/PageTop/";
		Run("click " + top + "DraVendingMachineModal(Clone)/PurchaseInfoButtons/HistoryBtn", "wait DraVendingPurchaseHistoryModal(Clone) 300", "run 60",
			"click " + top + "DraVendingPurchaseHistoryModal(Clone)/OkButton", "run 60", "click " + top + "DraVendingMachineModal(Clone)/PurchaseInfoButtons/TokuteiBtn",
			"wait DraVendingPurchaseTokuteiModal(Clone) 300", "run 60", "click " + top + "DraVendingPurchaseTokuteiModal(Clone)/OkButton", "run 60");
		Assert.False(Browser.ExistModal("DraVendingPurchaseHistoryModal") || Browser.ExistModal("DraVendingPurchaseTokuteiModal"));
		// A press held over 2 s on a rarity or frame card shows its card; released on the card shown, nothing is bought (a tap buys, below).
		foreach (string card in new[] { "CharaCard_:1", "WakuCard_1:1" })
		{
			Run("press " + top + "DraVendingMachineModal(Clone)/CharacterVendingMachine/" + card + "/BuyBtn", "run 130");
			Assert.Equal("Hero", UnityEngine.Object.FindObjectOfType<DraGachaShowDrawnCardModal>().CardImage.NameText.text);
			Run("release " + top + "DraGachaShowDrawnCardModal(Clone)", "run 60", "key Escape", "run 60");
			Assert.False(Browser.ExistModal("DraGachaShowDrawnCardModal") || Browser.ExistModal("DraVendingPurchaseGotoEshopComfirmModal"));
		}

		// A store that fails (the debug menu's network error): the one-time notice, the store's error, then the connection
		// error; nothing is granted.
		PlatformSpecial.DebugEmulatedError = 2;
		Run("click Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/CharacterVendingMachine/CharaCard_:1/BuyBtn", "wait DraVendingPurchaseGotoEshopComfirmModal(Clone) 300", "run 30",
			"click Browser(Clone)/PageTop/DraVendingPurchaseGotoEshopComfirmModal(Clone)/YesBtn", "wait DraVendingPurchaseResultModal(Clone) 300", "run 30",
			"click Browser(Clone)/PageTop/DraVendingPurchaseResultModal(Clone)/OkButton", "wait YesNoDialogueModal(Clone) 300", "run 60",
			"click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "wait DraVendingPurchaseResultModal(Clone) 300");
		Assert.Equal(CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, "connection_error"),
			MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/DraVendingPurchaseResultModal(Clone)/Message").text);
		Assert.Empty(GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(RewardType.REWARD_CARD_R));
		Assert.Single(Singleton<PurchaseManager>.Instance.LoadHistory());
	}

	[Fact]
	public void CoinsAddCapDecreaseAndSave()
	{
		var coins = new GameObject("DRACoinManager").AddComponent<DRACoinManager>();
		coins.DoInit();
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
	public void CoinGachaDrawsOneAndTenWithTheMissionsCoinsAndShowsTheResults()
	{
		// The first missions' reward gives 11 Monokuma coins; the Monokuma machine takes one a draw.
		MenuStart.ToMenu(data_);
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/VellalixButton", "wait TrophyAndCoinRewardModal(Clone) 600", "run 60",
			"click Browser(Clone)/PageTop/TrophyAndCoinRewardModal(Clone)/OkButton", "run 100", "click Browser(Clone)/PageRoot/DraVellalixFollower(Clone)/BackButton",
			"wait DraMenu(Clone) 600", "run 60", "click Browser(Clone)/PageRoot/DraMenu(Clone)/ShopButton", "wait DraVendingPage(Clone) 3000", "run 200");
		var coins = DRACoinManager.Instance;
		Assert.Equal(11, coins.GetDataByEnum(CoinType.Monokuma));
		var drawn = Draw("oneTurnBtn");
		Assert.Single(drawn);
		Assert.Equal(10, coins.GetDataByEnum(CoinType.Monokuma));
		drawn.AddRange(Draw("tenTurnBtn"));
		Assert.Equal(11, drawn.Count);
		Assert.Equal(0, coins.GetDataByEnum(CoinType.Monokuma));

		// Each card drawn is the player's now, none twice; the rest are presents.
		var cards = drawn.Where(r => r.isCard).ToList();
		Assert.All(cards, r => Assert.Contains(r.RewardID, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(r.Rarity)));
		Assert.Equal(cards.Count, cards.Select(r => (r.Rarity, r.RewardID)).Distinct().Count());
		Assert.All(drawn.Except(cards), r => Assert.Equal(RewardType.REWARD_PRESENT, r.Rarity));

		// With no coin left the machine says so and draws nothing.
		Run("click Browser(Clone)/PageRoot/DraVendingPage(Clone)/MMMButton:2", "wait DraGachaMachineModal(Clone) 600", "run 200",
			"click Browser(Clone)/PageTop/DraGachaMachineModal(Clone)/oneTurnBtn", "wait DraGachaMachineConfirmationModal(Clone) 300", "run 60",
			"click Browser(Clone)/PageTop/DraGachaMachineConfirmationModal(Clone)/YesBtn", "wait DraVendingPurchaseResultModal(Clone) 300");
		Assert.False(Browser.ExistModal("DraGachaMachineRewardResultsModal"));

		// By click the odds open and close with their text, and the back buttons leave the machine and the shop.
		const string machine = "Browser(Clone)/PageTop/DraGachaMachineModal(Clone)/";
		Run("click Browser(Clone)/PageTop/DraVendingPurchaseResultModal(Clone)/OkButton", "run 60", "click " + machine + "probabilityBtn", "run 60");
		Assert.Contains("%", GameObject.Find(machine + "probabilityDialog/probabilityText").GetComponent<TMPro.TextMeshProUGUI>().text);
		Run("click " + machine + "probabilityfullScreenBtn", "run 60");
		Assert.Null(GameObject.Find(machine + "probabilityDialog/probabilityText"));
		Run("click " + machine + "BackButton", "run 120", "wait DraVendingPage(Clone) 600", "run 300");
		Assert.False(Browser.ExistModal("DraGachaMachineModal"));
		// The Monomi machine's loading screen closes; after it the menu still answers the options' key once they are applied.
		Run("click Browser(Clone)/PageRoot/DraVendingPage(Clone)/MMYButton:4", "wait DraGachaMachineModal(Clone) 600", "run 200", "click " + machine + "BackButton",
			"run 120", "wait DraVendingPage(Clone) 600", "run 300");
		Assert.False(Browser.ExistModal("DraVendingLoadingModal"));
		Run("click Browser(Clone)/PageRoot/DraVendingPage(Clone)/BackButton", "wait DraMenu(Clone) 600", "run 100", "click Browser(Clone)/PageRoot/DraMenu(Clone)/OptionButton",
			"wait DraOption(Clone) 600", "run 100", "click Browser(Clone)/PageTop/DraOption(Clone)/ApplyingBtn", "run 300", "key V", "run 60");
		Assert.True(Browser.ExistModal("DraOption"));
	}

	// The gold machine with every S and U card owned (the debug menu's rows) gives its rare present, once and ten times.
	[Fact]
	public void GoldMachineGivesTheRarePresentOnceItsCardsAreOwned()
	{
		MenuStart.ToMenu(data_);
		GameDebugMenuListener.SetParticularRarityUnlock(RewardType.REWARD_CARD_S);
		GameDebugMenuListener.SetParticularRarityUnlock(RewardType.REWARD_CARD_U);
		DRACoinManager.Instance.AddDataByEnum(CoinType.GoldMonokuma, 11);
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/ShopButton", "wait DraVendingPage(Clone) 3000", "run 200");
		var drawn = Draw("oneTurnBtn", "GMMButton:3");
		drawn.AddRange(Draw("tenTurnBtn", "GMMButton:3"));
		Assert.Equal(11, drawn.Count(r => r.Rarity == RewardType.REWARD_PRESENT_RARITY && r.RewardID == 1));
		Assert.Equal(11, GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(1));
		// The SC rows' frame-card draw (Wカード_1回) on the open machine draws and shows its result.
		Run("click Browser(Clone)/PageRoot/DraVendingPage(Clone)/GMMButton:3", "wait DraGachaMachineModal(Clone) 600", "run 200");
		UnityEngine.Object.FindObjectOfType<DraGachaMachineModal>().DebugDrowParticularCard(RewardType.REWARD_WAKU_CARD, 1);
		Run("wait DraGachaMachineRewardResultsModal(Clone) 1200", "run 120");
		Assert.Single(UnityEngine.Object.FindObjectOfType<DraGachaMachineRewardResultsModal>().RewardBaseList, r => r.gameObject.activeSelf);
	}

	// The Monokuma machine from the shop (or another): a one or ten draw, answered Yes; the results' rewards, then back to the shop.
	static System.Collections.Generic.List<Reward> Draw(string button, string machine = "MMMButton:2")
	{
		const string modal = "Browser(Clone)/PageTop/";
		Run("click Browser(Clone)/PageRoot/DraVendingPage(Clone)/" + machine, "wait DraGachaMachineModal(Clone) 600", "run 200",
			"click " + modal + "DraGachaMachineModal(Clone)/" + button, "wait DraGachaMachineConfirmationModal(Clone) 300", "run 60",
			"click " + modal + "DraGachaMachineConfirmationModal(Clone)/YesBtn", "wait DraGachaMachineRewardResultsModal(Clone) 1200", "run 120");
		var results = UnityEngine.Object.FindObjectOfType<DraGachaMachineRewardResultsModal>();
		var rewards = results.RewardBaseList.Where(r => r.gameObject.activeSelf).Select(r => r.reward).ToList();
		// A drawn card's place opens its detail with the character's line; the pad's cancel closes it.
		int card = rewards.FindIndex(r => r.isCard);
		if (card >= 0)
		{
			Run("click " + modal + "DraGachaMachineRewardResultsModal(Clone)/Rewards/R" + card + "/Button", "wait DraGachaShowDrawnCardModal(Clone) 300", "run 60");
			string line = CharacterDataManager.Instance.GetCharacterById(rewards[card].RewardID).Name + "_" + "NRSU"[(int)rewards[card].Rarity];
			Assert.Equal(CommonTextManager.Instance.CharaSerifDic[line][CommonTextManager.CurrentUseLanguage], UnityEngine.Object.FindObjectOfType<DraGachaShowDrawnCardModal>().CardImage.LineText.text);
			Run("key Escape", "run 120");
			Assert.False(Browser.ExistModal("DraGachaShowDrawnCardModal"));
		}
		Run("click " + modal + "DraGachaMachineRewardResultsModal(Clone)/BackBtn", "wait DraVendingPage(Clone) 600", "run 300");
		Assert.False(Browser.ExistModal("DraGachaMachineModal"));
		return rewards;
	}

	[Fact]
	public void CardShopBuysACardOnYesAndNothingOnNoWithHistory()
	{
		MenuStart.ToMenu(data_);
		Run("click Browser(Clone)/PageRoot/DraMenu(Clone)/ShopButton", "wait DraVendingPage(Clone) 3000", "run 200",
			"click Browser(Clone)/PageRoot/DraVendingPage(Clone)/VendingButton:1", "wait DraVendingMachineModal(Clone) 600", "run 300",
			"click Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/CharacterVendingMachine/Ace:4/Button", "run 60"); // a second character's cards
		var shop = DraVendingMachineModal.Instance.CharacterVendingMachine;
		var card = shop.TopThreeCard[0];
		int chara = CharacterDataManager.Instance.GetCharacterBySpriteId(card.uId).m_ID;
		Assert.False(card.IsUnlock);
		// The pad's label of the bulk buy reads so from the first opening.
		Assert.Equal(CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.GamePad, "lot_buying"), DraVendingMachineModal.Instance.UnifiedBuyBtnText.text);

		// The first rarity card's buy button: the store prompt, the one-time notice, then the store's own question, answered No.
		const string buy = "click Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/CharacterVendingMachine/CharaCard_:4/BuyBtn";
		Run(buy, "wait DraVendingPurchaseGotoEshopComfirmModal(Clone) 300", "run 30", "click Browser(Clone)/PageTop/DraVendingPurchaseGotoEshopComfirmModal(Clone)/YesBtn",
			"wait DraVendingPurchaseResultModal(Clone) 300", "run 30", "click Browser(Clone)/PageTop/DraVendingPurchaseResultModal(Clone)/OkButton",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/SquareButtons/NoButton", "run 300");
		Assert.False(card.IsUnlock);
		Assert.DoesNotContain(chara, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(card.Rarity));

		// Yes: the store records it, says so, and the card is the player's, with its history.
		Run(buy, "wait DraVendingPurchaseGotoEshopComfirmModal(Clone) 300", "run 30", "click Browser(Clone)/PageTop/DraVendingPurchaseGotoEshopComfirmModal(Clone)/YesBtn",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "run 120",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "wait DraVendingPurchaseResultModal(Clone) 300");
		Assert.True(card.IsUnlock);
		Assert.Contains(chara, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(card.Rarity));
		Assert.Equal(new[] { chara }, Singleton<PurchaseManager>.Instance.LoadHistory().Select(h => h.CharaId));

		// The history lists it; the legal notice opens too, and each closes back to the shop.
		const string info = "click Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/PurchaseInfoButtons/";
		Run("click Browser(Clone)/PageTop/DraVendingPurchaseResultModal(Clone)/OkButton", "run 120", info + "HistoryBtn", "wait DraVendingPurchaseHistoryModal(Clone) 300", "run 60");
		Assert.Equal("Ace", MenuStart.Find<TMPro.TextMeshProUGUI>("Browser(Clone)/PageTop/DraVendingPurchaseHistoryModal(Clone)/ItemBase(Clone)/CharaName").text);
		Run("key Escape", "run 60", info + "TokuteiBtn", "wait DraVendingPurchaseTokuteiModal(Clone) 300", "run 60", "key Escape", "run 60");
		Assert.False(Browser.ExistModal("DraVendingPurchaseTokuteiModal"));

		// The bulk buy's button: given up at the count's back button, then three cards, the first bundle, three frame cards, the
		// WR card last (the count still to pick shown), OK; the store asks once, and single mode leaves no hint.
		const string frames = "Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/CharacterVendingMachine/WakuCard_4:";
		const string bulk = "click Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/VendingMachineSystem/RemainBtn";
		const string count = "Browser(Clone)/PageTop/DraVendingPurchaseCountSelectModal(Clone)/";
		const string left = "Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/VendingMachineSystem/RemainQuantityObj/RemainQuantityText";
		Run(bulk, "wait DraVendingPurchaseCountSelectModal(Clone) 300", "run 60", "click " + count + "BackButton", "run 100");
		Assert.Equal(PurchaseMode.Common, DraVendingMachineModal.Instance.VendingMachineSystem.CurrentPurchaseMode);
		Run(bulk, "wait DraVendingPurchaseCountSelectModal(Clone) 300", "run 60", "click " + count + "BaseContainer/Option:1/Button", "run 100");
		Assert.EndsWith("3枚選んでください。", GameObject.Find(left).GetComponent<TMPro.TextMeshProUGUI>().text);
		Run(
			"click " + frames + "1/BuyBtn", "run 60", "click " + frames + "2/BuyBtn", "run 60", "click " + frames + "9/BuyBtn",
			"wait DraVendingPurchaseConfirmationModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/DraVendingPurchaseConfirmationModal(Clone)/OkBtn",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "run 120",
			"wait YesNoDialogueModal(Clone) 300", "run 60", "click Browser(Clone)/PageTop/YesNoDialogueModal(Clone)/YesButton", "wait DraVendingPurchaseResultModal(Clone) 300");
		Assert.Equal(new[] { 1, 2, 9 }, GachaCardAndPresentManager.Instance.GetOwnedWakuCardById(chara).OrderBy(w => w));
		Assert.Equal(new[] { 0, 1, 1, 1 }, Singleton<PurchaseManager>.Instance.LoadHistory().Select(h => h.Item));
		Run("click Browser(Clone)/PageTop/DraVendingPurchaseResultModal(Clone)/OkButton", "run 120");
		Assert.Null(GameObject.Find(left));

		// The back button goes back from the cards to the characters, then leaves the shop, which opens again with the owned
		// cards shown as owned.
		const string back = "click Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/BackButton";
		Run(back, "run 60", back, "wait DraVendingPage(Clone) 600", "run 300");
		Assert.False(Browser.ExistModal("DraVendingMachineModal"));
		Run("click Browser(Clone)/PageRoot/DraVendingPage(Clone)/VendingButton:1", "wait DraVendingMachineModal(Clone) 600", "run 300",
			"click Browser(Clone)/PageTop/DraVendingMachineModal(Clone)/CharacterVendingMachine/Ace:4/Button", "run 60");
		shop = DraVendingMachineModal.Instance.CharacterVendingMachine;
		Assert.True(shop.TopThreeCard[0].IsUnlock);
		Assert.Equal(new[] { true, true, false, true }, new[] { 1, 2, 3, 9 }.Select(i => shop.WakuCards[i].IsUnlock));
	}

	// By keys only (the boot selector's pad toggle): the missions' coins, a draw on the Monokuma machine (the shop's focus),
	// Left to the card shop, whose shoulders (Q/E) do nothing; the first purchase a bulk buy (the top button, Down to five
	// cards, five frame cards), its notice and the store's questions each by Return, bought once, the top button's label
	// back to bulk buy; a rarity card's store prompt and question answered No by Right+Return, then bought by Return; the
	// bulk buy started and stopped by the top button; back on the coin machine its odds (Down) and ten draws (Right).
	[Fact]
	public void CardShopAndCoinMachineByKeys()
	{
		var exceptions = new System.Collections.Generic.List<string>();
		Application.LogCallback log = (message, stack, type) => { if (type == LogType.Exception) exceptions.Add(message); };
		Application.logMessageReceived += log;
		try
		{
			MenuStart.ToMenu(data_, "click UsePadToggle");
			Assert.Equal(new[] { "オプション", "戻る" }, MenuStart.Guide()); // the menu's pad guide: its upper and lower buttons' labels (the lower one is Cancel, back to the title)
			UnityEngine.Random.InitState(1); // the coin machine's draws, none of them the card bought below
			Run("key DownArrow", "run 10", "key DownArrow", "run 10", "key DownArrow", "run 10", "key DownArrow", "run 10", "key Return",
				"wait TrophyAndCoinRewardModal(Clone) 600", "run 60", "key Return", "run 100", "key Escape", "wait DraMenu(Clone) 600", "run 100",
				"key DownArrow", "run 10", "key DownArrow", "run 10", "key Return", "wait DraVendingPage(Clone) 3000", "run 200",
				"key Return", "wait DraGachaMachineModal(Clone) 600", "run 200", "key Return", "wait DraGachaMachineConfirmationModal(Clone) 300", "run 60",
				"key Return", "wait DraGachaMachineRewardResultsModal(Clone) 1200", "run 120");
			Assert.Equal(10, DRACoinManager.Instance.GetDataByEnum(CoinType.Monokuma));
			Run("key Escape", "wait DraVendingPage(Clone) 600", "run 300", "key LeftArrow", "run 10", "key Return", "wait DraVendingMachineModal(Clone) 600", "run 300",
				"key Q", "run 30", "key E", "run 30");
			Assert.Empty(MenuStart.Guide()); // the characters' panel: the card shop's row is set to hide, so its left button stays hidden
			Run("key Return", "run 60");
			Assert.Equal(new[] { "カードを見る" }, MenuStart.Guide()); // the cards' pad guide: the left button shows the focused card
			for (int i = 0; i < 2; i++) // which shows the card with no guide over it, each time (a skip of a hide asked after the coin machine is spent)
			{
				Run("key C", "wait DraGachaShowDrawnCardModal(Clone) 300", "run 60");
				Assert.Empty(MenuStart.Guide());
				Run("key Escape", "run 120");
				Assert.False(Browser.ExistModal("DraGachaShowDrawnCardModal"));
			}
			var card = DraVendingMachineModal.Instance.CharacterVendingMachine.TopThreeCard[0];
			int chara = CharacterDataManager.Instance.GetCharacterBySpriteId(card.uId).m_ID;
			string lot = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.GamePad, "lot_buying");
			Run("key V", "wait DraVendingPurchaseCountSelectModal(Clone) 300", "run 60", "key DownArrow", "run 10", "key Return", "run 100", "key DownArrow", "run 10",
				"key Return", "run 60", "key RightArrow", "run 10", "key Return", "run 60", "key RightArrow", "run 10", "key Return", "run 60", "key RightArrow", "run 10",
				"key Return", "run 60", "key RightArrow", "run 10", "key Return", "wait DraVendingPurchaseConfirmationModal(Clone) 300", "run 60", "key Return",
				"wait DraVendingPurchaseResultModal(Clone) 300", "run 30", "key Return", "wait YesNoDialogueModal(Clone) 300", "run 60", "key Return", "run 120",
				"wait YesNoDialogueModal(Clone) 300", "run 60", "key Return", "wait DraVendingPurchaseResultModal(Clone) 300", "run 30", "key Return", "run 120");
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, GachaCardAndPresentManager.Instance.GetOwnedWakuCardById(chara).OrderBy(w => w));
			Assert.Equal(5, Singleton<PurchaseManager>.Instance.LoadHistory().Count);
			Assert.False(Browser.ExistModal("YesNoDialogueModal") || Browser.ExistModal("DraVendingPurchaseResultModal"));
			Assert.Equal(lot, DraVendingMachineModal.Instance.UnifiedBuyBtnText.text);
			Run("key Return", "wait DraVendingPurchaseGotoEshopComfirmModal(Clone) 300", "run 30",
				"key Return", "wait YesNoDialogueModal(Clone) 300", "run 60", "key RightArrow", "run 10", "key Return", "run 300");
			Assert.False(card.IsUnlock);
			Run("key Return", "wait DraVendingPurchaseGotoEshopComfirmModal(Clone) 300", "run 30", "key Return", "wait YesNoDialogueModal(Clone) 300", "run 60",
				"key Return", "run 120", "wait YesNoDialogueModal(Clone) 300", "run 60", "key Return", "wait DraVendingPurchaseResultModal(Clone) 300", "run 30",
				"key Return", "run 120");
			Assert.True(card.IsUnlock);
			Assert.Contains(chara, GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(card.Rarity));
			Run("key V", "wait DraVendingPurchaseCountSelectModal(Clone) 300", "run 60", "key Return", "run 100", "key V", "run 60");
			Assert.Equal(CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, "lot_buying"), DraVendingMachineModal.Instance.UnifiedBuyBtnText.text);
			const string odds = "Browser(Clone)/PageTop/DraGachaMachineModal(Clone)/probabilityDialog";
			Run("key Escape", "run 60", "key Escape", "run 300", "key RightArrow", "run 10", "key Return", "wait DraGachaMachineModal(Clone) 600", "run 200");
			Assert.Null(GameObject.Find(odds));
			Run("key DownArrow", "run 10", "key Return", "run 60");
			Assert.NotNull(GameObject.Find(odds));
			Run("key Escape", "run 60");
			Assert.Null(GameObject.Find(odds));
			Run("key UpArrow", "run 10", "key RightArrow", "run 10", "key Return", "wait DraGachaMachineConfirmationModal(Clone) 300", "run 60", "key Return",
				"wait DraGachaMachineRewardResultsModal(Clone) 1200", "run 120");
			Assert.Equal(0, DRACoinManager.Instance.GetDataByEnum(CoinType.Monokuma));
			Assert.Empty(exceptions);
		}
		finally { Application.logMessageReceived -= log; }
	}

	[Fact]
	public void GachaTimelineInsertsASectionIntoTheClipsItPlays()
	{
		var timeline = new GameObject("Timeline").AddComponent<DraGachaMachineTimelineManager>();
		DraGachaMachineTimelineManager.Section section(string name) => new DraGachaMachineTimelineManager.Section { Name = name, Clips = new() { new DraGachaMachineTimelineManager.Clip() } };
		timeline.InsertSectionToResult = new() { new DraGachaMachineTimelineManager.InsertSection { InsertName = "Open", Section = section("Surprise") } };
		var clips = new System.Collections.Generic.List<DraGachaMachineTimelineManager.ResultClip>();
		timeline.SetupEachTimelineClips(new() { section("Drop"), section("Open") }, ref clips, RewardType.REWARD_CARD_S, 1);
		Assert.Equal(new[] { "Drop", "Surprise", "Open" }, clips.Select(c => c.Name));
	}
}
