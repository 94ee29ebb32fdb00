using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;
using Object = UnityEngine.Object;

public class BoardMoveTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-move-tests");
	readonly RuntimePlatform platform_ = GameSetting.CurrentPlatformCache;

	public BoardMoveTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		Application.targetFrameRate = 60;
		// the board's sounds from the built-in list: no sound bundles here, and a stop waits for the music to load (a
		// bundle that failed to load in an earlier test leaves that flag set)
		AudioSystem.UseAssetboundleFile = false;
		typeof(AudioSystem).GetProperty(nameof(AudioSystem.IsLoadingBgmAssetBound)).SetValue(null, false);
	}

	public void Dispose()
	{
		AudioSystem.UseAssetboundleFile = true;
		GameSetting.CurrentPlatformCache = platform_;
	}

	// on a pad: a step back onto the square just left refunds its step; declining to stop when the steps run out takes
	// the player one square back with that step refunded.
	[Fact]
	public void StepBackAndDeclinedStopRefundSteps()
	{
		GameSetting.CurrentPlatformCache = RuntimePlatform.WindowsPlayer;
		GameSetting.UseDebugPlatform = false; // not an earlier test's touch mode, whose No goes back to the first square
		var gm = WalkBoard();
		var row = Row(gm, 7, 0f);
		var player = Player(gm, row[3]);
		var dice = Roll(gm, 2);

		void Step(float x) { dice.SGPC.Axis_ButtonAction(new Vector2(x, 0)); Loop.Run(60); }
		Step(1); // right: toward lower x
		Assert.Same(row[2], player.currentStopMasu);
		Assert.Equal(1, gm.canMoveAmount);
		Step(-1);
		Assert.Same(row[3], player.currentStopMasu);
		Assert.Equal(2, gm.canMoveAmount);

		Step(1);
		Step(1);
		Assert.Same(row[1], player.currentStopMasu);
		Assert.Equal(0, gm.canMoveAmount);
		Answer(false);
		Loop.Run(60);
		Assert.Same(row[2], player.currentStopMasu);
		Assert.Equal(row[2].GetPosition(), player.GetPosition());
		Assert.Equal(1, gm.canMoveAmount);
		Assert.False(player.isMoving);
		Assert.Equal(50, gm.RemainTurn);
	}

	// leaving a map through its entrance rebuilds the main map; a boss the run has beaten (island 1's, recorded in the
	// save) has its square turned into a level square, its fog over island 2 lifted and that island counted as open.
	[Fact]
	public void ReturnToMainMapReflectsBeatenBoss()
	{
		var gm = WalkBoard();
		var maps = new[] { new GameObject("MainMap"), new GameObject("Cottage") };
		gm.mapLoader.Maps.AddRange(maps);
		for (int i = 0; i < 4; i++) // the main map's scene squares, typed by the sheet below
		{
			var go = new GameObject("main" + i) { tag = "Masu" };
			go.transform.SetParent(maps[0].transform);
			go.transform.position = new Vector3(i, 0, 0);
		}
		var cottage = Row(gm, 2, 10f, maps[1].transform, MasuType.Entrance_1);
		var player = Player(gm, cottage[0]);
		gm.mapLoader.CurrentMapName = MapName.Cottage;
		gm.mapLoader.PreviousEntranceType = MasuType.Entrance_1;
		gm.LastUnlockBossMap.Add(MasuType.BattleBoss_10.ToString());
		new GameObject("data").AddComponent<DataManager>();
		DataDownloader.GetDownloadDataQueue = new Queue<string>(new[] { "MainMap", "Cottage" });
		new GameObject("maps").AddComponent<MapDataManager>().DataProcess("Entrance_1,None,BattleBoss_10,Level_1" + DataDownloader.DetachString + "X");

		player.DoStop();
		Loop.Run(300);
		Assert.Equal(MapName.MainMap, gm.mapLoader.CurrentMapName);
		Assert.Equal("main3", player.currentStopMasu.name);
		var boss = maps[0].transform.GetChild(1).GetComponent<Masu>();
		Assert.IsType<LevelMasu>(boss);
		Assert.Equal(MasuType.Level_1, boss.masuType);
		Assert.False(gm.mapLoader.Fogs[0].activeSelf);
		Assert.Contains(DraIkuseiEnums.MainIslands.SHIMA_2, gm.mapLoader.masuSelecter.GetUnlockIslands());
		Assert.False(player.onMasuEvent);
	}

	// Opens the dice modal as the board's dice button does, throws the given roll (the game's set result) and waits for the
	// reachable squares.
	static ThrowDiceModal Roll(DRAGameMaster gm, int roll, Action<int> result = null)
	{
		var prefab = Placeholders.Prefab("ThrowDiceModal").GetComponent<ThrowDiceModal>();
		if (prefab.DiceButton.GetComponent<UnityEngine.UI.Image>() == null)
		{
			prefab.DiceButton.gameObject.AddComponent<UnityEngine.UI.Image>();
			// each language's step counter sits in its own box, which the modal shows or hides
			foreach (var text in new[] { prefab.DiceNumberText_Other, prefab.DiceNumberText_En })
			{
				var box = new GameObject(text.name + "Box");
				box.transform.SetParent(prefab.transform);
				text.transform.SetParent(box.transform);
			}
		}
		gm.DebugDiceResult = roll;
		Browser.ShowModal<int>("ThrowDiceModal").Then(r => result?.Invoke(r));
		Loop.Run(20); // past the button's cool-down
		ThrowDiceModal.Instance.SGPC.Enter_ButtonDownAction(); // the pad's decide button throws
		Assert.Equal(roll, gm.canMoveAmount);
		Loop.Run(60);
		return ThrowDiceModal.Instance;
	}

	static void Answer(bool yes)
	{
		Loop.Run(2);
		var dialog = Object.FindObjectOfType<YesNoDialogueModal>();
		(yes ? dialog.Square.YesButton : dialog.Square.NoButton).onClick.Invoke();
		Loop.RunUntil(() => dialog == null, 90); // closed by the end of its closing animation
	}

	// The board scene (BoardTests.BoardMaster) with the managers a walk reads, the board's square material, the fog over
	// island 2, the HUD's day banner animator and the move hints (the reachable-square mark: its mesh two levels down);
	// `data` fills the managers, `squares` the square kinds the tests lay (the table's columns: key, type, material, NPC
	// allowed, name, value). No rivals walk the board unless `data` sets them; the run's character has 100 HP.
	internal static DRAGameMaster WalkBoard(string squares = "2,Level_1,masu,true,level,0\n3,BattleBoss_10,masu,false,boss,0", Action data = null)
	{
		// the screen-edge arrow that points at a reachable square is an image
		var arrows = Placeholders.Prefab("OffScreenArrowMarker").GetComponent<OffScreenArrowMarker>();
		if (arrows.UiArrowPoolObject.GetComponent<UnityEngine.UI.Image>() == null) arrows.UiArrowPoolObject.gameObject.AddComponent<UnityEngine.UI.Image>();
		var board = Placeholders.Prefab("DRAGameMaster").GetComponent<DRAGameMaster>();
		if (board.mapLoader.Fogs.Length == 0)
		{
			board.mapLoader.masuSelecter.MasuMaterials.Add((Material)Placeholders.Blank(typeof(Material), "masu"));
			var fog = new GameObject("Fog_I2");
			fog.transform.SetParent(board.mapLoader.transform);
			board.mapLoader.Fogs = new[] { fog };
		}
		if (board.Player != null) Object.DestroyImmediate(board.Player.gameObject); // spawned by the map at run time
		var hud = Placeholders.Prefab("TalentPlanGame").GetComponent<TalentPlanGame>();
		if (hud.DayTurnVellalix.GetComponent<Animator>() == null) hud.DayTurnVellalix.AddComponent<Animator>();
		var gm = BoardTests.BoardMaster(() =>
		{
			foreach (var t in new[] { "CharacterDataManager", "DraVellalixDataManager", "IkuseiEquipmenetDataManager", "DraGuideDataManager",
				"OffScreenArrowMarker", "ShaderSetUnscaleTimeWapper" })
				Object.Instantiate(Placeholders.Prefab(t));
			// the event sheet pages, headers only but for the happening ranks a stop draws from
			new GameObject("sheet").AddComponent<EventSheetManager>().DataProcess(string.Join(DataDownloader.DetachString, Enum.GetValues(typeof(SpreadSheetType)).Cast<SpreadSheetType>()
				.Select(p => p == SpreadSheetType.Ssheet_EVENT_HAPPEN_PROPERTY_TABLE ? "rank,prob,add,max\nA,0,1,50\nB,0,1,30\nC,0,1,10\nEaster,0,0,1" : "h,h")));
			GameMainParameter.Instance.NpcSpawnAmount = 0;
			data?.Invoke();
			MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.Set(new CharacterPropertyBase.CharacterBaseProperty { m_Lv = 1, m_hp = 100 });
		});
		var hint = Placeholders.Prefab("CharacterMoveDirectionHint").GetComponent<CharacterMoveDirectionHint>();
		if (hint.MoveableHintObject.transform.childCount == 0)
		{
			var mark = new GameObject("mark");
			mark.transform.SetParent(hint.MoveableHintObject.transform);
			new GameObject("mesh").AddComponent<MeshRenderer>().transform.SetParent(mark.transform);
		}
		Object.Instantiate(hint);
		gm.mapLoader.masuSelecter.InitMasuSelecter("key,type,material,npc,name,value\n0,None,masu,true,none,0\n1,Entrance_1,masu,false,entrance,0\n" + squares);
		return gm;
	}

	// A row of squares one unit apart along x (plain ones unless given), typed and linked by the board's selecter.
	internal static List<Masu> Row(DRAGameMaster gm, int count, float z, Transform map = null, params MasuType[] types)
	{
		var selecter = gm.mapLoader.masuSelecter;
		var squares = new List<Masu>();
		for (int i = 0; i < count; i++)
		{
			var go = new GameObject("masu" + i) { tag = "Masu" };
			go.transform.SetParent(map);
			go.transform.position = new Vector3(i, 0, z);
			selecter.AddMasuTypeByKey(go, i < types.Length ? types[i] : MasuType.None);
			squares.Add(go.GetComponent<Masu>());
		}
		selecter.SetPath();
		return squares;
	}

	static DraPlayer Player(DRAGameMaster gm, Masu start)
	{
		var prefab = Placeholders.Prefab("DraPlayer").GetComponent<DraPlayer>();
		if (prefab.moveDirectionHint != null)
		{
			// set at run time, not in the prefab; the piece moves itself
			Object.DestroyImmediate(prefab.moveDirectionHint.gameObject);
			Object.DestroyImmediate(prefab.SelfTransfrom.gameObject);
			// the character's sprite is a mesh below its animator; a footprint copies its front and back faces
			new GameObject("sprite").AddComponent<MeshRenderer>().transform.SetParent(prefab.AnimationManager.Animator.transform);
			prefab.characterObj.AddComponent<MeshRenderer>().sharedMaterials = new Material[2];
		}
		var player = Object.Instantiate(prefab);
		player.SetupPlayer(new DraSimpleCharacterPack { BaseProperty = new CharacterPropertyBase.CharacterSimplePropertyPack(), LearnedSkillList = new DraCharacterSkill.CharacterSkillPack() },
			DraIkuseiEnums.InclinationType.None, new CharacterSelecter.CharacterData { Id = 1, Name = "a" });
		player.SetToMasuPosition(start, true);
		gm.Player = player;
		return player;
	}
}
