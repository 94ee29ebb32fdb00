/*
 * Board scene tests. BoardMaster builds the scene's managers, the game master and the
 * TalentPlanGame HUD. The bag test fills in the HUD prefab's missing parts before Browser opens
 * the page, then checks that the backpack modal takes the HUD's pad input and gives it back.
 * EventSheets feeds EventSheetManager one page per sheet type. The event test records a played
 * event, stores the save, resets the world, and then reads the sheets and the save again. Each
 * test starts from an emptied save folder and a reset World, so the two halves of a test share
 * state only through the stored save file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BoardTests
{
	/// <summary>
	/// Every instance uses this same fixed path, so the constructor deletes it and creates it again
	/// to give each test an empty persistent-data folder.
	/// </summary>
	readonly string data_ = Path.Combine(Path.GetTempPath(), "board-tests");

	public BoardTests()
	{
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		World.Reset();
		Application.targetFrameRate = 60;
	}

	// The board scene's managers (texts, parameters, missions, coins, and those `managers` makes), the board and its HUD.
	internal static DRAGameMaster BoardMaster(System.Action managers = null)
	{
		// The three prefabs come first, then the coin manager with DoInit, then the callback, so
		// anything the callback makes already exists when DRAGameMaster is instantiated.
		foreach (var t in new[] { "CommonTextManager", "GameMainParameter", "MissionDataManager" })
			Object.Instantiate(Placeholders.Prefab(t));
		new GameObject("coin").AddComponent<DRACoinManager>().DoInit();
		managers?.Invoke();
		var gm = Object.Instantiate(Placeholders.Prefab("DRAGameMaster")).GetComponent<DRAGameMaster>();
		TalentPlanGame.Instance = Object.Instantiate(Placeholders.Prefab("TalentPlanGame")).GetComponent<TalentPlanGame>();
		return gm;
	}

	// The event sheet pages, header lines only, but for two individual events (General and IslandFirst) and the happening ranks.
	static string EventSheets()
	{
		// Pages are built in SpreadSheetType order and joined with DetachString, one page per enum
		// value; a type without a row gets the header-only "h,h". The individual table has ind001
		// with type 0 and ind002 with type 1, which the event test expects under General and
		// IslandFirst.
		var rows = new Dictionary<SpreadSheetType, string>
		{
			[SpreadSheetType.Ssheet_EVENT_INDIVIDUAL_TABLE] = "flag,id,type,result,result2\n1,ind001,0,0,0\n1,ind002,1,0,0",
			[SpreadSheetType.Ssheet_EVENT_HAPPEN_PROPERTY_TABLE] = "rank,prob,add,max\nA,10,1,50\nB,5,1,30\nC,1,1,10\nEaster,0.1,0,1",
		};
		return string.Join(DataDownloader.DetachString, System.Enum.GetValues(typeof(SpreadSheetType)).Cast<SpreadSheetType>()
			.Select(p => rows.TryGetValue(p, out var r) ? r : "h,h"));
	}

	// the board's bag button opens the backpack; closing it unused (a click outside its cards) gives the board its pad input back.
	[Fact]
	public void BagButtonOpensBackpackAndReturnsInput()
	{
		var gm = BoardMaster();
		var page = Placeholders.Prefab("TalentPlanGame").GetComponent<TalentPlanGame>();
		foreach (var child in new[] { "Counter", "Day" })
			new GameObject(child).AddComponent<TMPro.TextMeshProUGUI>().transform.SetParent(page.TimeCounter_Other.transform);
		page.ShopShortCutGuide.AddComponent<CanvasGroup>();
		// Each field of InGameSimpleCharacterUi whose type is a concrete Component gets its own
		// child object under the page. A Transform field receives the child's transform; any other
		// field receives a new component of the field's type.
		foreach (var f in typeof(TalentPlanGame.InGameSimpleCharacterUi).GetFields().Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract))
		{
			var part = new GameObject(f.Name);
			part.transform.SetParent(page.transform);
			f.SetValue(page.characterInfo, f.FieldType == typeof(Transform) ? part.transform : part.AddComponent(f.FieldType));
		}
		page.characterInfo.typeBackgrounds = new Sprite[4];
		page.characterInfo.typeColor = new Color[4];
		new GameObject("chara").AddComponent<CharacterDataManager>();
		MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId = "1";
		gm.isDoneFirstTalentPlanGameInit = true;
		Browser.GoTo("TalentPlanGame");
		Loop.Run(2);
		var hud = TalentPlanGame.Instance;
		gm.mainGameCameraStateMachine.ChangeToExploreMapState();
		hud.CharacterCardBag();
		// Opening the bag must both show the modal and lock the HUD's pad input; after the
		// full-screen close, both must be undone.
		Assert.True(Browser.ExistModal("CardItemBackpackModal") && hud.SGPC.IsOnLockInput);
		Loop.Run(60);
		Object.FindObjectOfType<CardItemBackpackModal>().FullScreenCloseButton.onClick.Invoke();
		Loop.Run(60);
		Assert.False(Browser.ExistModal("CardItemBackpackModal") || hud.SGPC.IsOnLockInput);
	}

	// an individual event from the sheet is picked, recorded as played, and stays played after a restart.
	[Fact]
	public void PlayedEventSurvivesRestart()
	{
		SimpleSaveTextFile.ReadSaveData();
		var sheet = new GameObject("sheet").AddComponent<EventSheetManager>();
		sheet.DataProcess(EventSheets());
		var events = MonoSingleton<EventManager>.Instance;
		var ev = events.GetRandomIndividualEvent(IndividualEvent.Types.General);
		Assert.Equal("ind001", ev.Id);
		events.AddPlayedEvent(ev.Id);
		events.WriteAllEventsSaveData();
		SimpleSaveTextFile.StoreSaveData();

		// World.Reset and an emptied saveDataCatcher leave nothing in memory, so the second
		// ReadSaveData can only get ind001's played state from the file StoreSaveData wrote.
		World.Reset();
		SimpleSaveTextFile.saveDataCatcher.Clear();
		SimpleSaveTextFile.ReadSaveData();
		sheet = new GameObject("sheet").AddComponent<EventSheetManager>();
		sheet.DataProcess(EventSheets());
		events = MonoSingleton<EventManager>.Instance;
		Assert.Equal(new[] { "ind001" }, events.GetIndividualEvents(IndividualEvent.Types.General, false).Select(e => e.Id));
		Assert.Equal("ind002", events.GetRandomIndividualEvent(IndividualEvent.Types.IslandFirst).Id);
	}
}
