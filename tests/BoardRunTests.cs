using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BoardRunTests : System.IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-run-tests");
	readonly List<string> exceptions_ = new List<string>();
	readonly bool debugPlatform_ = GameSetting.UseDebugPlatform;
	readonly RuntimePlatform platform_ = GameSetting.DebugPlatform;

	public BoardRunTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		Application.targetFrameRate = 60;
		// pad mode: a card's click opens the gift page at once (a touch screen wants two taps)
		GameSetting.UseDebugPlatform = true;
		GameSetting.DebugPlatform = RuntimePlatform.WindowsPlayer;
		// a fresh process: no music bundle load left pending by an earlier test (a missing bundle never clears the flag)
		typeof(AudioSystem).GetProperty(nameof(AudioSystem.IsLoadingBgmAssetBound)).SetValue(null, false);
		GameDebugMenuListener.DebugHappenBaseSkill = false; // the debug menu's forced inclination skill, as a fresh process has it
		Application.logMessageReceived += OnLog;
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += BuildBoard;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		UnityEngine.SceneManagement.SceneManager.sceneLoaded -= BuildBoard;
		GameSetting.UseDebugPlatform = debugPlatform_;
		GameSetting.DebugPlatform = platform_;
	}

	void OnLog(string message, string stack, LogType type)
	{
		if (type == LogType.Exception) exceptions_.Add(type + ": " + message + "\n" + stack);
	}

	// character sheet: id, name, short name, inclination, growth type, card, tag (1 = V1), sprite, faces, 4 face positions
	const string CharacterSheet = "h\n1,Hero,Hero,スポーツ,腕力,,1,1,1,,,,";
	const string GrowthSheet = "h\nh\nh\n1,100,10,2,20,10,10,10,10,10";

	// The boot's managers and the master data a run reads.
	internal static void Managers()
	{
		var present = (Sprite)Placeholders.Blank(typeof(Sprite), "present_0");
		Placeholders.Prefab("IkuseiCardDataManager").GetComponent<IkuseiCardDataManager>().PresentSpritesList = new[] { present };
		foreach (var t in new[] { "CommonTextManager", "CharacterDataManager", "GameMainParameter", "MissionDataManager", "IkuseiCardDataManager", "DraVellalixDataManager", "IkuseiEquipmenetDataManager", "DraGuideDataManager" })
			Object.Instantiate(Placeholders.Prefab(t));
		// card sheet: id, name, desc, effect, type, 6 islands, price, 4 get methods (the rest card, 0); present sheet: id, name,
		// title, no, language key, value, rarity, price, effect; card-square page header only
		IkuseiCardDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString, $"h\n0,rest,d,e,{(int)DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE},,,,,,,50,,,,",
			"h\n0,Gift,V1,1,gift,2,0,100,Str_Up", "h"));
		CharacterDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString, CharacterSheet, GrowthSheet, "h", "h", "h", "h", "h", "h\n1,,,,,,,"));
		// run mission sheet (page 6): no, name, -, -, id, money, name key
		MissionDataManager.Instance.DataProcess(string.Join(DataDownloader.DetachString, "h", "h", "h", "h", "h", "h\n1,m1,x,x,ikusei_mission_boss1,0,m1"));
		// event sheet pages: the story events sto000..sto020 and the happening ranks, every other page header only
		var pages = new Dictionary<SpreadSheetType, string>
		{
			[SpreadSheetType.Ssheet_EVENT_STORY_TABLE] = "flag,id" + string.Concat(Enumerable.Range(0, 21).Select(i => $"\n1,sto{i:000}")),
			[SpreadSheetType.Ssheet_EVENT_HAPPEN_PROPERTY_TABLE] = "rank,prob,add,max\nA,10,1,50\nB,5,1,30\nC,1,1,10\nEaster,0.1,0,1",
		};
		new GameObject("sheet").AddComponent<EventSheetManager>().DataProcess(string.Join(DataDownloader.DetachString,
			System.Enum.GetValues(typeof(SpreadSheetType)).Cast<SpreadSheetType>().Select(p => pages.TryGetValue(p, out var r) ? r : "h,h")));
		// the master tables: the game parameters (the sports skill never fires, so rolls stay single), the square kinds (key,
		// type, material, NPC allowed, name, value) and the music with no file here ("-"); the map sheet's main-map page gives
		// the one row of squares their kinds, largest x first
		var master = Object.Instantiate(Placeholders.Prefab("DataManager")).GetComponent<DataManager>();
		master.SetUpParameterTables();
		DataDownloader.GetDownloadDataQueue = new Queue<string>(new[] { "GameParameter", "MapTileList", "AudioRenamer", "MainMap" });
		master.DataProcess(string.Join(DataDownloader.DetachString, "key,type,value\nInclinationType_Sports_Base_Probability,Integer,0\nInclinationType_Sports_Increase_Probability,Integer,0", "key,type,material,npc,name,value\n0,None,tile,false,none,0\n1,Start_1,tile,false,start,0",
			"from,to\nV3_BGM_067,-\nDRA_BGM_000,-"));
		MonoSingleton<AudioSystem>.Instance.InitAudioFileNameDictionary();
		Object.Instantiate(Placeholders.Prefab("MapDataManager")).GetComponent<MapDataManager>().DataProcess("None,None,Start_1");
		new GameObject("coin").AddComponent<DRACoinManager>().DoInit();
		new GameObject("gacha").AddComponent<GachaCardAndPresentManager>().DoInit();
	}

	// The header buttons' canvas groups; the character list's tab, its row template (one card per rarity) and the art arrays indexed by type and rarity.
	internal static void ShapeSelectScreens()
	{
		var app = Placeholders.Prefab("AppBrowser").GetComponent<AppBrowser>();
		foreach (var button in new Component[] { app.BackButton.transform, app.MenuButton.transform, app.MapButton, app.ExitButton.transform, app.NextButton.transform })
			button.gameObject.AddComponent<CanvasGroup>();
		var page = Placeholders.Prefab("SelectCharacter").GetComponent<SelectCharacter>();
		page.rankSprites = page.typeSprites = page.rankN_BackgroundSprites = page.rank_BackgroundSprites = new Sprite[4];
		var chara = Placeholders.Prefab("SelectBaseCharacter").GetComponent<SelectBaseCharacter>();
		var tab = new GameObject("tab", typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.Button));
		tab.transform.SetParent(chara.transform);
		chara.TabButtons.Add(tab.GetComponent<UnityEngine.UI.Button>());
		chara.TypeMiniIcons = chara.TypeBackgrounds = chara.TypeNRareBackgrounds = chara.TypeRareBackgrounds = new Sprite[4];
		var panel = chara.CharacterButton.gameObject.AddComponent<CharacterPanel>();
		Placeholders.Fill(panel, 0);
		for (int r = 0; r < 4; r++)
		{
			var pack = new CharacterPanel.CharacterPack();
			Placeholders.Fill(pack, 1, panel);
			panel.characterPack.Add(pack);
		}
		Placeholders.Fill(chara.CharacterButton.gameObject.AddComponent<SimpleListItemSelecter>(), 1);

		var card = Placeholders.Prefab("SelectBaseCard").GetComponent<SelectBaseCard>();
		card.PresentSlots.AddRange(new[] { new SelectBaseCard.PresentSlot(), new SelectBaseCard.PresentSlot() });
		Placeholders.Fill(card.PresentObjBase.gameObject.AddComponent<SelectBaseCardPresentSelectButton>(), 1);
	}

	// The board HUD's turn counter, day banner, shop guide and character panel parts.
	internal static void ShapeHud()
	{
		var page = Placeholders.Prefab("TalentPlanGame").GetComponent<TalentPlanGame>();
		foreach (var child in new[] { "Counter", "Day" })
			new GameObject(child).AddComponent<TMPro.TextMeshProUGUI>().transform.SetParent(page.TimeCounter_Other.transform);
		page.ShopShortCutGuide.AddComponent<CanvasGroup>();
		page.DayTurnVellalix.AddComponent<Animator>();
		foreach (var f in typeof(TalentPlanGame.InGameSimpleCharacterUi).GetFields().Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract))
		{
			var part = new GameObject(f.Name);
			part.transform.SetParent(page.transform);
			f.SetValue(page.characterInfo, f.FieldType == typeof(Transform) ? part.transform : part.AddComponent(f.FieldType));
		}
		page.characterInfo.typeBackgrounds = new Sprite[4];
		page.characterInfo.typeColor = new Color[4];
	}

	// The training menu's button looks (disabled, enabled) and the continue button's image.
	static void ShapeMenu()
	{
		var menu = Placeholders.Prefab("TalentPlanMenuModal").GetComponent<TalentPlanMenuModal>();
		menu.buttonSprites = new Sprite[2];
		menu.ContinueTraining.image = menu.ContinueTraining.gameObject.AddComponent<UnityEngine.UI.Image>();
	}

	// The DraMainGame scene's board as its objects hold it: the main map with one island of three squares in a row
	// (the start square first), the master holding the map, the pool the player is made from, and the move hints.
	internal static void BuildBoard(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
	{
		if (scene.name != "DraMainGame") return;
		var map = new GameObject("MainMap");
		var squares = new GameObject("Masus");
		squares.transform.SetParent(new GameObject("Island0").transform);
		squares.transform.parent.SetParent(map.transform);
		var tiles = Enumerable.Range(0, 3).Select(x =>
		{
			var tile = new GameObject("tile" + x, typeof(MeshRenderer)) { tag = "Masu" };
			tile.transform.SetParent(squares.transform);
			tile.transform.position = new Vector3(x, 0, 0);
			return tile;
		}).ToList();
		var prefab = Placeholders.Prefab("DRAGameMaster").GetComponent<DRAGameMaster>();
		Object.DestroyImmediate(prefab.Player.gameObject); // set when the player is made
		var loader = prefab.mapLoader;
		Object.DestroyImmediate(loader.StartMasu.gameObject); // the start square registers itself
		Object.DestroyImmediate(loader.LoadDataStartMasu.gameObject); // set from the save
		loader.Maps.Add(map);
		loader.masuSelecter.MasuMaterials.Add((Material)Placeholders.Blank(typeof(Material), "tile"));
		var player = loader.CharacterPool.gameObject.AddComponent<DraPlayer>();
		Placeholders.Fill(player, 0);
		Object.DestroyImmediate(player.moveDirectionHint.gameObject); // set from the scene's one
		Object.DestroyImmediate(player.currentStopMasu.gameObject); // set when placed
		player.AnimationManager.Animator.gameObject.AddComponent<MeshRenderer>();
		Object.Instantiate(Placeholders.Prefab("CharacterMoveDirectionHint"));
		Object.Instantiate(Placeholders.Prefab("ShaderSetUnscaleTimeWapper"));
		Object.Instantiate(prefab);
		var start = tiles[0].AddComponent<StartMasu>();
		start.meshRenderer = tiles[0].GetComponent<MeshRenderer>();
	}

	// The save data read, the managers, the shaped prefabs and the scene objects a run needs, as after the boot (the first-run tutorial seen).
	internal static void Boot()
	{
		SimpleSaveTextFile.ReadSaveData();
		Managers();
		ShapeSelectScreens();
		ShapeHud();
		Object.Instantiate(Placeholders.Prefab("DraLongTap"));
		Object.Instantiate(Placeholders.Prefab("OffScreenArrowMarker"));
		SimpleSaveTextFile.StockTextInMemory("FirstTimeIkusei.dat", "1", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
		Loop.Step();
	}

	// Picks the N card of the one V1 character and the one gift owned, starts, and plays the board's first entry up to its turn input.
	internal static void StartRun()
	{
		GachaCardAndPresentManager.Instance.SetOwnedPresentListById(0, 1);
		Browser.GoTo("SelectCharacter");
		Loop.Run(5);
		Object.FindObjectOfType<CharacterPanel>().characterPack[0].button.onClick.Invoke();
		Loop.Run(5);
		var pick = Object.FindObjectOfType<SelectBaseCard>();
		pick.OnSelect(pick.PresentBtnDic[0].gameObject);
		pick.ShowConfirmModal();
		Loop.Run(5);
		Object.FindObjectOfType<TalentDevelopConfirm>().Ok();
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("GameStartModal"), 600));
		Browser.CloseModal("GameStartModal");
		Assert.True(Loop.RunUntil(() => !DRAGameMaster.Instance.isAtStartingAnimation, 600));
	}

	// B1: character, card and gift picked, the confirm loads the board: the player stands on the start square with all turns,
	// the gift is spent into the run, the pick screens are gone and the run is saved as the one in progress.
	[Fact]
	public void RunStartsFromCharacterPick()
	{
		Boot();
		StartRun();
		var gm = DRAGameMaster.Instance;
		Assert.True(Browser.ExistPage(PageID.TalentPlanGame));
		Assert.False(Browser.ExistModal("SelectBaseCharacter") || Browser.ExistModal("SelectBaseCard") || Browser.ExistModal("TalentDevelopConfirm"));
		Assert.IsType<StartMasu>(gm.Player.currentStopMasu);
		Assert.Equal(50, gm.RemainTurn);
		Assert.Equal(0, GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(0));
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		Assert.Equal(new[] { 0 }, ikusei.CharacterIkuseiPresent.PresentList.Select(p => p.m_ID));
		Assert.Equal("ikusei_card_rarity_n_1", SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));
		Assert.Empty(exceptions_);
	}

	// The restart: the objects gone, the saves read again, the boot; then the training menu's continue, up to the board's turn input.
	static DRAGameMaster ContinueAfterRestart()
	{
		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		Boot();
		ShapeMenu();
		Browser.ShowModal("TalentPlanMenuModal");
		Loop.Run(2);
		Object.FindObjectOfType<TalentPlanMenuModal>().Continue();
		Assert.True(Loop.RunUntil(() => DRAGameMaster.Instance != null && Browser.ExistPage(PageID.TalentPlanGame) && DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit, 600));
		return DRAGameMaster.Instance;
	}

	// B1: a turn spent on the far square saves the run; after a restart the menu's continue loads it back onto the board
	// on that square with the turns left, the character and its gift.
	[Fact]
	public void SavedRunContinuesAfterRestart()
	{
		Boot();
		StartRun();
		var gm = DRAGameMaster.Instance;
		gm.Player.SetToMasuPosition(MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 2));
		gm.CostGameTurn();

		gm = ContinueAfterRestart();
		Assert.Equal(49, gm.RemainTurn);
		Assert.Equal(2, gm.Player.currentStopMasu.GetPosition().x);
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		Assert.Equal((1, DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N), (ikusei.CharacterInfo.m_ID, ikusei.CharacterInfo.CardRarity));
		Assert.Equal(new[] { 0 }, ikusei.CharacterIkuseiPresent.PresentList.Select(p => p.m_ID));
		Assert.Empty(exceptions_);
	}

	// B1: a run saved right after a roll (two moves left) continues on its square with the dice reopened for those moves
	// (the saved square was placed only when no moves were left, so the player stayed unplaced and the board never loaded).
	[Fact]
	public void RunSavedMidRollContinuesWithItsMoves()
	{
		Boot();
		StartRun();
		var gm = DRAGameMaster.Instance;
		gm.Player.SetToMasuPosition(MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 2));
		gm.CostGameTurn();
		gm.canMoveAmount = 2;
		MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);

		gm = ContinueAfterRestart();
		Assert.Equal(2, gm.Player.currentStopMasu.GetPosition().x);
		Assert.Equal((2, 2), (gm.canMoveAmount, gm.lastThrowDiceNumber));
		Assert.True(Browser.ExistModal("ThrowDiceModal"));
		Assert.Empty(exceptions_);
	}
}
