using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BoardSquareTests
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-square-tests");

	public BoardSquareTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		PlayerPrefs.Reload(); // the coins are kept there and in the save files held in memory
		SimpleSaveTextFile.saveDataCatcher.Clear();
		World.Reset();
		Application.targetFrameRate = 60;
		// a roulette's music bundle, which cannot load here (none ship), leaves the game's loading flag set for the process
		typeof(AudioSystem).GetProperty(nameof(AudioSystem.IsLoadingBgmAssetBound)).SetValue(null, false);
	}

	// The square table (key, type, material, npc, name, value) and the selecter the map loader builds the board with.
	static MasuSelecter Selecter(DRAGameMaster gm, params string[] rows)
	{
		var prefab = Placeholders.Prefab("MasuSelecter").GetComponent<MasuSelecter>();
		prefab.MasuMaterials = new List<Material> { (Material)Placeholders.Blank(typeof(Material), "m") };
		var selecter = Object.Instantiate(prefab.gameObject).GetComponent<MasuSelecter>();
		selecter.InitMasuSelecter("key,type,mat,npc,name,value\n" + string.Join("\n", rows));
		gm.mapLoader.masuSelecter = selecter;
		return selecter;
	}

	// A square of island 0 laid by the selecter as the map loader lays it.
	static Masu Square(MasuType type, string name = "masu")
	{
		var parent = new GameObject("Masus");
		parent.transform.SetParent(new GameObject("Island0").transform);
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		MasuSelecter.Instance.AddMasuTypeByKey(go, type);
		return go.GetComponent<Masu>();
	}

	static System.Func<bool> Act(Masu masu)
	{
		Loop.Step(); // the board's first frame
		bool done = false;
		System.Collections.IEnumerator Run() { yield return masu.BlockAction(); done = true; }
		masu.StartCoroutine(Run());
		return () => done;
	}

	static void CloseDialog()
	{
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300));
		Browser.CloseModal("YesNoDialogueModal");
	}

	// card sheet: id, name, desc, effect, type, 6 islands, price, 4 get methods
	static void Cards(params int[] ids)
	{
		Object.Instantiate(Placeholders.Prefab("IkuseiCardDataManager")).GetComponent<IkuseiCardDataManager>().DataProcess(
			"h" + string.Concat(ids.Select(id => $"\n{id},card{id},d,e,{(int)DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE},,,,,,,50,,,,")));
	}

	// equipment shop: the square opens the shop of the island its type names (island 3's weapon, not island 0's) and ends
	// when the shop closes.
	[Fact]
	public void EquipmentShopSquareOpensItsIslandsShop()
	{
		var gm = BoardTests.BoardMaster();
		Selecter(gm, "e,EquipmentShop_3,m,false,Shop3,");
		// equipment sheet: id, name, desc, hp, cp, str, vit, int, end, agi, lck, type, 6 islands, rank, price, effect, unlock, key, se; battle page header only
		var weapon = (int)DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON;
		new GameObject("equip").AddComponent<IkuseiEquipmenetDataManager>().DataProcess(
			$"h\n1,Sword,d,0,0,30,0,0,0,0,0,{weapon},1,,,,,,1,100,,,sword,se\n2,Axe,d,0,0,40,0,0,0,0,0,{weapon},,,,1,,,1,300,,,axe,se" + DataDownloader.DetachString + "h\nh");
		Cards();
		Object.Instantiate(Placeholders.Prefab("CharacterDataManager"));
		new GameObject("guide").AddComponent<DraGuideDataManager>();
		var done = Act(Square(MasuType.EquipmentShop_3));
		Loop.Run(2);
		Assert.Equal(new[] { "300" }, Object.FindObjectsOfType<IkuseEquipmentInfo>().Where(r => r.gameObject.activeInHierarchy).Select(r => r.Price.text));
		Assert.False(done());
		Browser.CloseModal("IkuseEquipmentShopModal");
		Assert.True(Loop.RunUntil(done, 10));
	}

	// random treasure: the "key" chest of RandomTreasure_8 gives the coins its roulette stops on, then hands over the secret
	// code: the password scene and the boss notice, which closes by itself after its 2 seconds.
	[Fact]
	public void KeyRandomTreasureGivesCoinsAndSecretCode()
	{
		var gm = BoardTests.BoardMaster();
		Selecter(gm, "r,RandomTreasure_8,m,false,Random,");
		new GameObject("chest").AddComponent<TreasureChestDataManager>().DataProcess(
			$"h\n0,J+50,d,{(int)DraIkuseiEnums.TreasureChestRewardType.JCoin},coin_50,s" + DataDownloader.DetachString + "h\n1,r,RandomTreasure_8,true,J+50");
		var done = Act(Square(MasuType.RandomTreasure_8, "KeyChest"));
		Loop.Run(2);
		var pick = Object.FindObjectOfType<RandomTreasureChestPickModal>();
		Loop.Run(30);
		pick.OnStop();
		Loop.Run(120);
		pick.DoClose();
		CloseDialog();
		Assert.True(Loop.RunUntil(() => Browser.ExistModal(PasswordGutInModal.MODAL_KEY), 120));
		Assert.Equal(50, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		Assert.True(gm.isGotSecretCode);
		Object.FindObjectOfType<PasswordGutInModal>().DoClose();
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 10));
		var notice = Object.FindObjectOfType<YesNoDialogueModal>();
		Loop.Run(110);
		Assert.Equal(false, notice.ModalResult);
		Loop.Run(20);
		Assert.Equal(true, notice.ModalResult);
		Assert.True(Loop.RunUntil(done, 120)); // the answer's closing animation closes it
	}

	// touch mode: a tap on the random treasure roulette's touch stop button, StopButtonSp, stops it on its coins.
	[Fact]
	public void TouchStopButtonStopsTheRoulette()
	{
		GameSetting.UseDebugPlatform = true; // Android: touch mode
		try
		{
			var gm = BoardTests.BoardMaster();
			Selecter(gm, "r,RandomTreasure_1,m,false,Random,");
			new GameObject("chest").AddComponent<TreasureChestDataManager>().DataProcess(
				$"h\n0,J+50,d,{(int)DraIkuseiEnums.TreasureChestRewardType.JCoin},coin_50,s" + DataDownloader.DetachString + "h\n1,r,RandomTreasure_1,true,J+50");
			var done = Act(Square(MasuType.RandomTreasure_1));
			Loop.Run(40); // the opening's 30 frames, then the stop is allowed
			Program.Command("click Browser(Clone)/PageTop/RandomTreasureChestPickModal(Clone)/StopButtonSp");
			Loop.Run(120);
			CloseDialog();
			Assert.True(Loop.RunUntil(done, 120));
			Assert.Equal(50, DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei));
		}
		finally { GameSetting.UseDebugPlatform = false; }
	}

	// The rule every kind rests on: each square kind of the table is laid as its "<Kind>Masu" with its behaviour; and the
	// start (outside the bug world), road and none squares do nothing when stopped on.
	[Fact]
	public void EveryKindIsLaidWithItsActionAndQuietKindsDoNothing()
	{
		var gm = BoardTests.BoardMaster();
		var kinds = System.Enum.GetValues(typeof(MasuType)).Cast<MasuType>().Where(t => t != MasuType.Unknow).ToList();
		Selecter(gm, kinds.Select(t => $"{t},{t},m,false,{t},0").ToArray());
		foreach (var kind in kinds)
		{
			var masu = Square(kind, kind.ToString());
			Assert.Equal((kind, kind.ToString().Split('_')[0] + "Masu"), (masu.GetMasuType(), masu.GetType().Name));
		}
		foreach (var kind in new[] { MasuType.Start_1, MasuType.Road, MasuType.None })
		{
			var done = Act(GameObject.Find(kind.ToString()).GetComponent<Masu>());
			Loop.Run(2);
			Assert.True(done());
		}
		Assert.Equal(0, Browser.Instance.PageTop.transform.childCount);
	}

	// the table's allow-NPC column is kept in the lookup the board reads a square kind from
	[Fact]
	public void LookupKeepsWhetherASquareAllowsNpcs()
	{
		var selecter = Selecter(BoardTests.BoardMaster(), "n,None,m,true,none,0", "e,Entrance_1,m,false,entrance,0");
		Assert.Equal((true, false), (selecter.CheckMasuType(MasuType.None).AllowSetNpc, selecter.CheckMasuType(MasuType.Entrance_1).AllowSetNpc));
	}
}
