using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BoardTurnTests : System.IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-turn-tests");
	readonly List<string> exceptions_ = new List<string>();
	readonly bool debugPlatform_ = GameSetting.UseDebugPlatform;
	readonly RuntimePlatform platform_ = GameSetting.DebugPlatform;

	public BoardTurnTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		Application.targetFrameRate = 60;
		// pad mode: a card's click opens the gift page at once, and the board shows its pad guide
		GameSetting.UseDebugPlatform = true;
		GameSetting.DebugPlatform = RuntimePlatform.WindowsPlayer;
		// no music bundle load left pending by an earlier test (a missing bundle never clears the flag)
		typeof(AudioSystem).GetProperty(nameof(AudioSystem.IsLoadingBgmAssetBound)).SetValue(null, false);
		GameDebugMenuListener.DebugHappenBaseSkill = false; // the debug menu's forced inclination skill, as a fresh process has it
		DataConvertBase<DraGuideDataManager>.Instance = null; // no guide sheet, as in the host's boot, whatever ran before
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

	// The boot's managers and the master data a run reads (as in BoardRunTests), with the rest card (card 0); as in the
	// host's boot, no pad-guide sheet manager.
	static void Managers()
	{
		var present = (Sprite)Placeholders.Blank(typeof(Sprite), "present_0");
		Placeholders.Prefab("IkuseiCardDataManager").GetComponent<IkuseiCardDataManager>().PresentSpritesList = new[] { present };
		foreach (var t in new[] { "CommonTextManager", "CharacterDataManager", "GameMainParameter", "MissionDataManager", "IkuseiCardDataManager", "DraVellalixDataManager", "IkuseiEquipmenetDataManager" })
			Object.Instantiate(Placeholders.Prefab(t));
		// card sheet: id, name, desc, effect, type, 6 islands, price, 4 get methods; present sheet: id, name, title, no,
		// language key, value, rarity, price, effect; card-square page header only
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
		// the game parameters (the sports skill never fires), the square kinds, the music with no file here ("-"); the
		// map sheet's main-map page gives the one row of squares their kinds, largest x first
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

	// The header buttons' canvas groups; the character list's tab, its row template and art arrays (as in BoardRunTests).
	static void ShapeSelectScreens()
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
	static void ShapeHud()
	{
		var page = Placeholders.Prefab("TalentPlanGame").GetComponent<TalentPlanGame>();
		foreach (var child in new[] { "Counter", "Day" })
			new GameObject(child).AddComponent<TMPro.TextMeshProUGUI>().transform.SetParent(page.TimeCounter_Other.transform);
		page.DayTurnVellalix.AddComponent<Animator>();
		page.ShopShortCutGuide.AddComponent<CanvasGroup>();
		foreach (var f in typeof(TalentPlanGame.InGameSimpleCharacterUi).GetFields().Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract))
		{
			var part = new GameObject(f.Name);
			part.transform.SetParent(page.transform);
			f.SetValue(page.characterInfo, f.FieldType == typeof(Transform) ? part.transform : part.AddComponent(f.FieldType));
		}
		page.characterInfo.typeBackgrounds = new Sprite[4];
		page.characterInfo.typeColor = new Color[4];
	}

	// The DraMainGame scene's board: one island of three squares in a row (the start square first), the master, the
	// pool the player is made from, and the move hints (as in BoardRunTests).
	static void BuildBoard(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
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
		Object.DestroyImmediate(prefab.Player.gameObject);
		var loader = prefab.mapLoader;
		Object.DestroyImmediate(loader.StartMasu.gameObject);
		Object.DestroyImmediate(loader.LoadDataStartMasu.gameObject);
		loader.Maps.Add(map);
		loader.masuSelecter.MasuMaterials.Add((Material)Placeholders.Blank(typeof(Material), "tile"));
		var player = loader.CharacterPool.gameObject.AddComponent<DraPlayer>();
		Placeholders.Fill(player, 0);
		Object.DestroyImmediate(player.moveDirectionHint.gameObject);
		Object.DestroyImmediate(player.currentStopMasu.gameObject);
		player.AnimationManager.Animator.gameObject.AddComponent<MeshRenderer>();
		Object.Instantiate(Placeholders.Prefab("CharacterMoveDirectionHint"));
		Object.Instantiate(Placeholders.Prefab("ShaderSetUnscaleTimeWapper"));
		Object.Instantiate(prefab);
		var start = tiles[0].AddComponent<StartMasu>();
		start.meshRenderer = tiles[0].GetComponent<MeshRenderer>();
	}

	// Boot as far as a run needs, then the run started from the character pick up to the board's first turn input.
	static (DRAGameMaster, TalentPlanGame) StartRun()
	{
		SimpleSaveTextFile.ReadSaveData();
		Managers();
		ShapeSelectScreens();
		ShapeHud();
		Object.Instantiate(Placeholders.Prefab("DraLongTap"));
		Object.Instantiate(Placeholders.Prefab("OffScreenArrowMarker"));
		SimpleSaveTextFile.StockTextInMemory("FirstTimeIkusei.dat", "1", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
		Loop.Step();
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
		Assert.True(Loop.RunUntil(() => DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit, 600));
		Loop.Run(60);
		return (DRAGameMaster.Instance, TalentPlanGame.Instance);
	}

	// Presses a button of the open yes/no dialog and waits for it to close (the end of its closing animation).
	static void Answer(System.Func<YesNoDialogueModal, UnityEngine.UI.Button> button)
	{
		Loop.Run(2);
		var dialog = Object.FindObjectOfType<YesNoDialogueModal>();
		button(dialog).onClick.Invoke();
		Assert.True(Loop.RunUntil(() => dialog == null, 90));
	}

	// B8 turn flow: a stop on a square ends the turn and the next turn's start hands the board back; the rest then asked
	// for and answered yes restores the HP, gives the rest card (card 0) and spends a turn, and after its result the board
	// takes input again on the dice button. (The boot here loads no pad-guide sheet, as the host's does not.)
	[Fact]
	public void StopAndRestEndTurnsAndNextTurnStarts()
	{
		var (gm, hud) = StartRun();
		gm.Player.SetToMasuPosition(MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 2));
		gm.Player.DoStop();
		Assert.True(Loop.RunUntil(() => hud.onStartChecking, 120));
		Assert.True(Loop.RunUntil(() => !hud.onStartChecking, 600));
		Assert.Equal(49, gm.RemainTurn);
		Assert.True(hud.operationsCanvasGroup.interactable);

		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		ikusei.CurrentHp = 1;
		hud.SleepAction();
		Answer(d => d.Rectangle.YesButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300)); // the rest's result
		Assert.Equal(48, gm.RemainTurn);
		Assert.Equal(ikusei.MaxHp, ikusei.CurrentHp);
		Assert.Equal(new[] { 0 }, ikusei.CardBag.GetCardBag().Select(c => c.m_ID));
		Answer(d => d.FullScreenButton);
		Assert.True(Loop.RunUntil(() => !hud.onSleepAction, 600));
		Loop.Run(30);
		Assert.True(hud.operationsCanvasGroup.interactable);
		Assert.False(hud.SGPC.IsOnLockInput);
		Assert.Same(hud.DiceButton, hud.SGPC.lastSelect);
		Assert.Empty(exceptions_);
	}

	// B8 back to title: the pad's start button asks to quit; yes saves the run as it stands (square, HP), leaves the board
	// scene and opens the menu.
	[Fact]
	public void QuitSavesRunAndGoesBackToMenu()
	{
		var (gm, hud) = StartRun();
		var far = MasuSelecter.Instance.GetAllMasuList().Single(m => m.GetPosition().x == 2);
		gm.Player.SetToMasuPosition(far);
		var ikusei = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		ikusei.CurrentHp = 7;
		hud.SGPC.Option_Start_ButtonDownUpAction();
		Answer(d => d.Square.YesButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistPage("DraMenu"), 600));
		Assert.False(Browser.ExistPage(PageID.TalentPlanGame));
		Assert.Equal("EmptyScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		ikusei.CurrentHp = 1;
		Assert.True(ikusei.DoLoadAll(true)); // the run in progress, as the menu's continue reads it
		Assert.Equal(7, ikusei.CurrentHp);
		Assert.Equal((50, far.uId), (ikusei.InGameData.LeftTurn, ikusei.InGameData.LastStopMasuUid));
		Assert.Empty(exceptions_);
	}

	// B8 ending: a rest on the last turn spends it; the board plays the hope-fragment story event (recorded as played) and
	// then shows the run's end result.
	[Fact]
	public void LastTurnLeadsToEnding()
	{
		var (gm, hud) = StartRun();
		// the end result's art arrays, indexed by type and rarity, and its weapon and armour slots' buttons
		var result = Placeholders.Prefab("CharacterStatusModal").GetComponent<CharacterStatusModal>();
		foreach (var f in typeof(CharacterStatusModal).GetFields().Where(f => f.FieldType == typeof(Sprite[]) || f.FieldType == typeof(Color[])))
			f.SetValue(result, System.Array.CreateInstance(f.FieldType.GetElementType(), 4));
		foreach (var slot in new[] { result.WeaponSlot, result.ArmSlot })
		{
			var button = new GameObject(slot.name + "Button", typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.Button));
			button.transform.SetParent(result.transform);
			slot.transform.SetParent(button.transform);
		}
		object icon = result.CurrentIkuseiCharacter; // the character's icon images, in a struct the placeholder leaves empty
		Placeholders.Fill(icon, 1, result);
		result.CurrentIkuseiCharacter = (CharacterStatusModal.CharacterImagePack)icon;
		gm.SetRemainTurn(1);
		hud.SleepAction();
		Answer(d => d.Rectangle.YesButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300));
		Answer(d => d.FullScreenButton);
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("CharacterStatusModal"), 900));
		Assert.True(CharacterStatusModal.Instance.GameEndContainer.activeSelf); // the end result, not the plain status
		Assert.Equal(0, gm.RemainTurn);
		Assert.True(MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.FragmentOfHope));
		Assert.Empty(exceptions_);
	}
}
