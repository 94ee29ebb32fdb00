/*
 * Checks the game's file and data paths: parsing and merging content indexes, a boot that
 * downloads packs and files and then only rechecks its tag, sheet tables fetched online or read
 * from kept encrypted copies, encrypted saves and user data across a restart, engine file-access
 * messages that load and release shared bundles, the parameter sheet, and the saved language. Each
 * test gets a fresh temporary directory, and the constructor points the persistent and data paths
 * into it. Static state such as PlayerPrefs, the in-memory save catcher and the download queues is
 * reset before and after each test. Until drives the game loop for asynchronous work, and
 * LoadSheets runs the boot's sheet download for the managers already made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Game;
using StandIn.ContentServer;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so the constructor and Dispose bracket every test.
/// The statics they reset (download queues, save catcher, URLs) are shared by all tests.
/// </summary>
public class FilesAndDataTests : IDisposable
{
	/// <summary>Stands in for the engine link: keeps what the game writes to the engine.</summary>
	class RecordingUnicom : UnicomBase
	{
		/// <summary>
		/// Holds every message the game writes, in order. Tests filter it by type to find
		/// file-access replies.
		/// </summary>
		public readonly List<Google.ProtocolBuffers.Message> Sent = new List<Google.ProtocolBuffers.Message>();
		/// <summary>
		/// The remaining overrides do nothing, and GetStatistics reports zero counts, so no real
		/// link is opened.
		/// </summary>
		public override void Start() { }
		public override void WriteMessage(Google.ProtocolBuffers.Message msg) { Sent.Add(msg); }
		public override void OnUpdate() { }
		public override Tuple<int, int> GetStatistics() { return Tuple.Create(0, 0); }
		public override void Dispose() { }

		/// <summary>Puts the recorder where GameManager keeps its engine link.</summary>
		public static RecordingUnicom Wire()
		{
			var r = new RecordingUnicom();
			// Replaces the private instance field unicom_ on the GameManager singleton through
			// reflection. If that field is renamed, GetField returns null and this line throws.
			typeof(GameManager).GetField("unicom_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(GameManager.Instance, r);
			return r;
		}
	}

	/// <summary>
	/// The Guid's "N" format gives 32 hex digits without dashes, so each instance's directory name
	/// is unique.
	/// </summary>
	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "files-data-tests-" + Guid.NewGuid().ToString("N"));

	public FilesAndDataTests()
	{
		World.Reset();
		Directory.CreateDirectory(tmp_);
		// Both paths point under tmp_, so saves and kept data land in the directory Dispose
		// deletes; later checks read tmp_/persist directly.
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(tmp_, "persist"));
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(tmp_, "data"));
		UnityEngine.PlayerPrefs.Reload();
		// Starts from an empty in-memory save store. Tests replace it again later to act as a
		// fresh process, so any value read afterwards must come from disk.
		SimpleSaveTextFile.saveDataCatcher = new Dictionary<string, string>();
		ClearDownloadQueue(); // only this test's managers load
	}

	/// <summary>
	/// Replaces the name queue and the enumerator queue together; they are kept side by side, and
	/// resetting only one would leave them out of step.
	/// </summary>
	static void ClearDownloadQueue()
	{
		DataDownloader.InitializeDownloadQueueName = new Queue<string>();
		DataDownloader.InitializeDownloadQueue = new Queue<System.Collections.IEnumerator>();
	}

	/// <summary>
	/// Field initializers run before the constructor body, so these capture the URLs as they were
	/// before any test changes them. Dispose writes them back.
	/// </summary>
	readonly string cfsUrl_ = GameSetting.CfsUrl, sheetUrl_ = DataDownloader.url;

	public void Dispose()
	{
		// Passing null to SetEnvironmentVariable removes the variable, so after the reload the
		// paths fall back to their defaults. The directory is deleted last, recursively.
		GameSetting.EnableDownload = false;
		GameSetting.CfsUrl = cfsUrl_;
		DataDownloader.url = sheetUrl_;
		ClearDownloadQueue();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
		UnityEngine.PlayerPrefs.Reload();
		Directory.Delete(tmp_, true);
	}

	/// <summary>
	/// Together these give a lowercase hex MD5, 32 characters for its 16 bytes: the form index
	/// lines carry and the bucket's Hash.ToString returns.
	/// </summary>
	static byte[] Md5(byte[] d) { return MD5.HashData(d); }
	static string Hex(byte[] d) { return Convert.ToHexString(d).ToLowerInvariant(); }

	/// <summary>
	/// Steps the loop with a 1 ms sleep until done is true or 10000 ms pass. The final assert calls
	/// done again, so a timeout fails the test instead of hanging it.
	/// </summary>
	static void Until(Func<bool> done)
	{
		var sw = System.Diagnostics.Stopwatch.StartNew();
		while (!done() && sw.ElapsedMilliseconds < 10000) { Loop.Step(); System.Threading.Thread.Sleep(1); }
		Assert.True(done());
	}

	/// <summary>
	/// Builds one tab-separated index row: hash, name, length, name, hash, length, attribute. For
	/// example, ("b.txt", "BB") gives the MD5 of "BB", then b.txt, 2, b.txt, the same hash, 2, 0.
	/// The length is content.Length, which equals the byte size only for ASCII content like that
	/// used here.
	/// </summary>
	static string IndexLine(string name, string content, int attr = 0)
	{
		var h = Hex(Md5(Encoding.UTF8.GetBytes(content)));
		return h + "\t" + name + "\t" + content.Length + "\t" + name + "\t" + h + "\t" + content.Length + "\t" + attr + "\n";
	}

	[Fact]
	public void BucketParsesFiltersAndMerges()
	{
		// The second argument filters entries by name; skip.txt is rejected, so only a.txt and
		// b.txt remain.
		var bucket = new Cfs.Bucket(IndexLine("a.txt", "A") + IndexLine("b.txt", "BB") + IndexLine("skip.txt", "S"), n => n != "skip.txt");
		Assert.Equal(new[] { "a.txt", "b.txt" }, bucket.Files.Keys.OrderBy(k => k));
		Assert.Equal(Hex(Md5(Encoding.UTF8.GetBytes("A"))), bucket.Files["a.txt"].Hash.ToString());
		// In the merged-in index, b.txt has size 3 and the new c.txt has attribute 1. The asserts
		// show the incoming b.txt replaces the old size of 2, and attribute 1 reads as Compressed.
		bucket.Merge(new Cfs.Bucket(IndexLine("b.txt", "CCC") + IndexLine("c.txt", "C", 1)));
		Assert.Equal(3, bucket.Files["b.txt"].Size);
		Assert.Equal(Cfs.ContentAttr.Compressed, bucket.Files["c.txt"].Attr);
	}

	/// <summary>
	/// The start as README gives it, with the download setting on (the selector's lines first, such as a server's choice):
	/// the download prompt's yes, then the boot runs on to its first-run question.
	/// </summary>
	internal static void StartWithDownload(params string[] selector)
	{
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null); // the shipped Data/
		// Set before Program.Start, so the selector starts with server data chosen.
		UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UseServerData", 1);
		DataDownloader.InitializeDownloadQueue.Clear(); // a boot an earlier test left unfinished keeps its managers' sheets queued
		DataDownloader.InitializeDownloadQueueName.Clear();
		Program.Start("InitializeScene");
		// These commands' results are not checked. In the next loop each command must succeed, and
		// its text serves as the failure message.
		foreach (string line in new[] { "run 120" }.Concat(selector).Concat(new[] { "click StartButton" })) Program.Command(line); // the boot selector as it comes: the shipped sheet copies
		foreach (string line in new[] { "wait YesButton:true 200000", "run 60", "click YesButton:true", "wait EmptyPage(Clone) 1000000" })
			Assert.True(Program.Command(line), line);
	}

	[Fact]
	public void FirstStartDownloadsThePacksAndFilesAndLoadsMasterDataASecondStartOnlyChecksTheTag()
	{
		// Opens the server list, waits for a second item, chooses item 1 and closes the list
		// before the start button is clicked.
		StartWithDownload("click ServerButton", "wait Item:2", "click Item:1", "click CloseButton"); // a server of the list, its own tag
		Assert.Equal("drs3-a", GameSetting.CfsTag);
		Assert.True(new PackDownloadHelper(PackDownloadHelper.PackageType.Initialpack).IsDownloaded);
		var fs = RogueFileSystem.Instance;
		// The file system reached through G is the same instance as the singleton.
		Assert.Same(fs, G.FileSystem);
		Assert.Equal("1\n", fs.ReadAllText("drv3_data/version")); // from a pack
		Assert.Equal("\n", fs.ReadAllText("static/spc_ignore.txt")); // from the main tag
		Assert.Contains(G.DebugMenuInfos, r => r.Action == "ScGameDataClear");
		Assert.Equal(2, G.SpRemoteDebugs.Count);
		string persist = UnityEngine.Application.persistentDataPath;
		Assert.Equal("1\n", File.ReadAllText(Path.Combine(persist, "drv3_data_version")));
		// Maps every file under an initialpack-dra or cfs directory to its last write time, so the
		// second start can be checked for rewrites.
		var kept = Directory.GetFiles(persist, "*", SearchOption.AllDirectories)
			.Where(f => f.Contains("initialpack-dra" + Path.DirectorySeparatorChar) || f.Contains(Path.DirectorySeparatorChar + "cfs" + Path.DirectorySeparatorChar))
			.ToDictionary(f => f, File.GetLastWriteTimeUtc);
		Assert.Contains(kept.Keys, f => f.EndsWith("common-dra-all.tp"));
		Assert.Contains(kept.Keys, f => f.EndsWith("fbx_list.txt"));

		// The persistent directory is left as it was, so the second boot finds the first boot's
		// downloads. The wait for PopupLarge(Clone) must fail, which shows no download prompt
		// appears.
		World.Reset();
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120", "click StartButton" }) Program.Command(line); // the boot selector keeps its toggles
		Assert.False(Program.Command("wait PopupLarge(Clone) 300"));
		Assert.True(Program.Command("wait EmptyPage(Clone) 1000000"));
		// only the main tag is fetched again: every pack, index and file is as the first start left it
		foreach (var f in kept.Where(k => k.Key != Path.Combine(persist, "cfs", "tag")))
			Assert.True(f.Value == File.GetLastWriteTimeUtc(f.Key), f.Key);
		Assert.Contains(G.DebugMenuInfos, r => r.Action == "ScGameDataClear");
	}

	/// <summary>A manager of the sheet <paramref name="link"/>, loaded by the boot's download as the managers made before it.</summary>
	static T LoadSheets<T>(string link = "MAIN") where T : DataConvertBase<T>
	{
		// DataLink is set before the download runs, so the boot's download picks up this manager
		// along with any made earlier.
		var m = new UnityEngine.GameObject(typeof(T).Name).AddComponent<T>();
		m.DataLink = link;
		bool done = false;
		// The download enumerator is wrapped as a promise whose Done sets the flag that Until
		// polls.
		RSG.PromiseEx.AsPromise(DataDownloader.DoInitializeDownload()).Done(() => done = true);
		Until(() => done);
		return m;
	}

	[Fact]
	public void SheetTableIsDownloadedOnlineAndReadOffline()
	{
		// The main sheet lists one table, Element, under key ELEM at version 1. The table has a
		// header row, a type row and two data rows; for example, the row "2,Gold,5,GOLD" gives
		// appear_Level 5 and name_Key GOLD.
		const string main = "name,key,version\r\nElement,ELEM,1", table = "id,name,lv,key\r\nint,string,int,string\r\n1,Iron,3,IRON\r\n2,Gold,5,GOLD";
		string srv = Path.Combine(tmp_, "srv");
		Directory.CreateDirectory(Path.Combine(srv, "sheets"));
		File.WriteAllText(Path.Combine(srv, "sheets", "MAIN.csv"), main);
		File.WriteAllText(Path.Combine(srv, "sheets", "MAIN.ELEM.csv"), table);
		using (var server = new LoopbackContentServer(srv))
		{
			DataDownloader.url = server.SheetUrl;
			// With the offline toggle off, the tables come from the loopback server.
			UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UseOfflineDataToggle", 0);
			var online = LoadSheets<ElementDataManager>();
			Assert.Equal("Iron", online.GetElementByID(1).element_Name);
			Assert.Equal("GOLD", online.GetElementByID(2).name_Key);
		}
		// The offline copies are written under Data/ in streaming assets, encrypted as the kept
		// copies are. The server is already disposed, so the next load can only read them.
		SimpleSaveTextFile.SaveFileBase("Data/MAIN.dat", DraEncoder.Encrypt(main), SimpleDirRoot.StreamingAssetsPath);
		SimpleSaveTextFile.SaveFileBase("Data/ELEM.dat", DraEncoder.Encrypt(table), SimpleDirRoot.StreamingAssetsPath);
		UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UseOfflineDataToggle", 1);
		var offline = LoadSheets<ElementDataManager>();
		Assert.Equal(5, offline.GetElementByID(2).appear_Level);
		Assert.Equal(2, offline.GetElementLists().Count);

		// The shipped main sheets give each table its version: with the edited-only toggle a later online start fetches the
		// table whose version was raised, and only it (the other table's kept copy stays, though its sheet changed too), also
		// at a second raise, whose key (1) is the first raised table's version now.
		foreach (var f in Directory.GetFiles(Path.Combine("Data", "sheets"), "CommonText*")) File.Copy(f, Path.Combine(srv, "sheets", Path.GetFileName(f)));
		string sheet(string name) { return Path.Combine(srv, "sheets", "CommonText" + name + ".csv"); }
		// Reads a table's kept copy by its table id from streaming assets.
		string copy(string gid) { return SimpleSaveTextFile.ReadFileBase("Data/" + gid + ".dat", SimpleDirRoot.StreamingAssetsPath); }
		UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UseOfflineDataToggle", 0);
		UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.AllowGoogleDataCatchToggle", 1);
		UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UpdateEditedGoogleDataOnlyToggle", 1);
		using (var server = new LoopbackContentServer(srv))
		{
			DataDownloader.url = server.SheetUrl;
			LoadSheets<CommonTextManager>("CommonText");
			// Each pass raises one table's version in the main sheet. On the first pass,
			// "CharaName,0,0" becomes "CharaName,0,1"; on the second, "CharaNameShort,1,0" becomes
			// "CharaNameShort,1,1".
			foreach (var (raised, other, row) in new[] { ("0", "1", "CharaName,0,"), ("1", "0", "CharaNameShort,1,") })
			{
				// The other table's copy is captured before the edits so it can be compared
				// afterwards.
				string kept = copy(other);
				// Both tables change on the server, so only the raised version can decide which
				// one is fetched.
				foreach (string gid in new[] { ".0", ".1" }) File.AppendAllText(sheet(gid), "\nedited,e,e,e");
				File.WriteAllText(sheet(""), File.ReadAllText(sheet("")).Replace(row + "0", row + "1"));
				LoadSheets<CommonTextManager>("CommonText");
				// The raised table's kept copy must equal the encrypted new server content.
				Assert.Equal(DraEncoder.Encrypt(File.ReadAllText(sheet("." + raised))), copy(raised));
				Assert.Equal(kept, copy(other));
			}
		}
	}

	[Fact]
	public void SaveIsWrittenEncryptedAndReadBack()
	{
		SimpleSaveTextFile.ReadSaveData();
		SimpleSaveTextFile.StockTextInMemory("slot1", "{\"hp\":5}");
		SimpleSaveTextFile.StoreSaveData();
		// The store file must not contain the key in plain text.
		Assert.DoesNotContain("slot1", File.ReadAllText(Path.Combine(tmp_, "persist", SimpleSaveTextFile.storeFileName)));
		// With the memory store emptied, the value read next can only come from the file just
		// written.
		SimpleSaveTextFile.saveDataCatcher = new Dictionary<string, string>();
		SimpleSaveTextFile.ReadSaveData();
		Assert.Equal("{\"hp\":5}", SimpleSaveTextFile.ReadTextFromMemory("slot1"));

		// Round-trips a dictionary through JsonUtility. Both a true and a false value are checked,
		// so neither is lost.
		var log = new SimpleJsonConverter<string, bool>(new Dictionary<string, bool> { ["m1"] = true, ["m2"] = false });
		var back = UnityEngine.JsonUtility.FromJson<SimpleJsonConverter<string, bool>>(UnityEngine.JsonUtility.ToJson(log)).ToDictionary();
		Assert.True(back["m1"]);
		Assert.False(back["m2"]);

		// Save, load, delete and existence check on one name, so the last check shows the delete
		// took effect.
		FileSystemWrapper.Instance.SaveString("fw.txt", "abc");
		Assert.Equal("abc", FileSystemWrapper.Instance.LoadString("fw.txt"));
		FileSystemWrapper.Instance.Delete("fw.txt");
		Assert.False(FileSystemWrapper.Instance.IsExist("fw.txt"));
	}

	[Fact]
	public void UserDataIsKeptAcrossARestart()
	{
		SimpleSaveTextFile.ReadSaveData();
		var user = DRAUserData.Instance;
		string uid = user.UID;
		Assert.False(string.IsNullOrEmpty(uid));
		user.BattleData.lastSelectPartyIndex = DraIkuseiEnums.PartyIndex.PARTY_03;
		user.BattleData.SaveLastSelectPartyIndex();
		user.IkuseiData.CharacterInfo.m_ID = 7;
		user.IkuseiData.CurrentHp = 42;
		// DoSave and the party-index save run before StoreSaveData, which writes the store to
		// disk; the restart below rereads only that file.
		user.IkuseiData.DoSave(false);
		SimpleSaveTextFile.StoreSaveData();

		World.Reset();
		UnityEngine.PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher = new Dictionary<string, string>();
		// Emptying the catcher and reloading prefs before ReadSaveData acts as a fresh process, so
		// the UID and party index must come from disk.
		SimpleSaveTextFile.ReadSaveData();
		user = DRAUserData.Instance;
		Assert.Equal(uid, user.UID);
		user.BattleData.LoadLastSelectPartyIndex();
		Assert.Equal(DraIkuseiEnums.PartyIndex.PARTY_03, user.BattleData.lastSelectPartyIndex);
		// the finished character is listed and its save is there (loading it back needs the board's tables)
		user.IkuseiData.CharacterInfo.m_ID = 7;
		// m_ID is set back to 7, as it was when DoSave ran, before the save file name is built.
		// The finished-character list must hold that name followed by "|".
		Assert.Contains(user.IkuseiData.GetSaveFileName() + "|", SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat"));
		// The character's save lives under outgame/character; "42" appears quoted in it, matching
		// CurrentHp.
		Assert.Contains("\"42\"", SimpleSaveTextFile.ReadTextFromMemory(Path.Combine("outgame", "character", user.IkuseiData.GetSaveFileName() + ".dat")));
	}

	/// <summary>The downloaded files' lists (fbx, spc dependencies) and one bundle under chara/, read by the pack manager.</summary>
	PkgResourceManager PackFiles(string fbxList, string dependencies, string bundle)
	{
		// Builds the tree the pack manager reads: map/ lists, static/spc_ignore.txt, and one .ab
		// file under the platform's chara directory. The nest list and the ignore list are empty.
		string root = Path.Combine(tmp_, "files");
		Directory.CreateDirectory(Path.Combine(root, "map"));
		Directory.CreateDirectory(Path.Combine(root, "static"));
		Directory.CreateDirectory(Path.Combine(root, ResourceCache.PlatformDir(), "chara"));
		File.WriteAllText(Path.Combine(root, "map", "fbx_list.txt"), fbxList);
		File.WriteAllText(Path.Combine(root, "map", "spc_dependency.txt"), dependencies);
		File.WriteAllText(Path.Combine(root, "map", "nest_spc_dependency.txt"), "");
		File.WriteAllText(Path.Combine(root, "static", "spc_ignore.txt"), "");
		File.WriteAllText(Path.Combine(root, ResourceCache.PlatformDir(), "chara", bundle + ".ab"), "bundle");
		// The file system has one layer rooted at this tree, and it is set up before the three
		// lists are read below.
		RogueFileSystem.Init(new IFileSystem[] { new DirectFileSystem(root) });
		ResourceCache.EnableLoadDirect = false; // bundles come from the downloaded files, as with the server data
		var pkg = PkgResourceManager.Instance;
		pkg.SetSpcDependencies();
		pkg.SetSpcIgnore();
		pkg.SetFbxList();
		return pkg;
	}

	/// <summary>
	/// Sends one message with an entry per path, all in the same mode, and processes it as the
	/// engine's request would be.
	/// </summary>
	static void Access(Msg.FileAccessList.Types.FileAccessMode mode, params string[] paths)
	{
		var list = new Msg.FileAccessList();
		foreach (var p in paths)
			list.FileAccesses.Add(new Msg.FileAccessList.Types.FileAccessInfo { FilePath = p, FileAccessMode = mode });
		list.Process();
	}

	[Fact]
	public void FileAccessListOpensBundlesAndRepliesThenCloses()
	{
		// The dependency line ties model/chara01 to bundle chara/model01, which is also in the fbx
		// list.
		var pkg = PackFiles("chara/model01\n", "model/chara01=chara/model01\n", "model01");
		var engine = RecordingUnicom.Wire();
		IEnumerable<string> replies() { return engine.Sent.OfType<Msg.FileAccessList.Types.FileAccessInfo>().Select(i => i.FilePath); }

		Access(Msg.FileAccessList.Types.FileAccessMode.FileAccessOpen, "model/chara01.spc", "script/a.txt");
		// Only the non-pack path is answered during Process. The pack's reply comes once its
		// bundle has loaded, hence the Until.
		Assert.Equal(new[] { "script/a.txt" }, replies()); // not a pack: answered at once
		Until(() => replies().Contains("model/chara01.spc"));
		Assert.NotNull(pkg.GetModel("chara01.spc"));
		// One open gives a reference count of 1.
		Assert.Equal(1, ResourceCache.Instance.LoadedResources["chara/model01"].RefCount);

		Access(Msg.FileAccessList.Types.FileAccessMode.FileAccessClose, "model/chara01.spc");
		Assert.Null(pkg.GetModel("chara01.spc"));
		ResourceCache.ReleaseAll(-1);
		// After the close and ReleaseAll(-1), the cache no longer holds the bundle's entry.
		Assert.False(ResourceCache.Instance.LoadedResources.ContainsKey("chara/model01"));
	}

	/// <summary>
	/// The object is inactive while the component is added, so Unity defers Awake until
	/// SetActive(true), and SkipDownload is already set when it runs. One loop step then lets the
	/// component start.
	/// </summary>
	static T Manager<T>() where T : DataConvertBase<T>
	{
		var go = new UnityEngine.GameObject(typeof(T).Name);
		go.SetActive(false);
		go.AddComponent<T>().SkipDownload = true; // the test hands it its table
		go.SetActive(true);
		Loop.Step();
		return go.GetComponent<T>();
	}

	[Fact]
	public void GameConfigIsReadFromTheParameterSheet()
	{
		string srv = Path.Combine(tmp_, "srv");
		Directory.CreateDirectory(Path.Combine(srv, "sheets"));
		// The main sheet lists GameParameter under key PARAM. Each PARAM row gives a key, a type
		// name and a value; the Vector3 "-1/1/-1" reads back as (-1, 1, -1).
		File.WriteAllText(Path.Combine(srv, "sheets", "YOUR_SPREADSHEET_ID.csv"), "name,key,version\r\nGameParameter,PARAM,1");
		File.WriteAllText(Path.Combine(srv, "sheets", "PARAM.csv"), "key,type,value\r\nGameTotalTurn,Integer,30\r\nSpeed,Float,1.5\r\nLives,Integer,3\r\nOffset,Vector3,-1/1/-1\r\nDebug,Bool,True");
		new UnityEngine.GameObject("DataManager").AddComponent<DataManager>();
		var config = new UnityEngine.GameObject("GameMainParameter").AddComponent<GameMainParameter>();
		// One loop step lets both components start before the download runs, so the parameter
		// manager is loaded by it.
		Loop.Step();
		using (var server = new LoopbackContentServer(srv))
		{
			DataDownloader.url = server.SheetUrl;
			UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UseOfflineDataToggle", 0);
			bool done = false;
			RSG.PromiseEx.AsPromise(DataDownloader.DoInitializeDownload()).Done(() => done = true);
			Until(() => done);
		}
		Assert.Equal(30, config.GameTotalTurn);
		Assert.Equal(1.5f, DataParameterConverter.GetMainGameDataByDataKey("Speed", 0f));
		Assert.Equal(3, DataParameterConverter.GetMainGameDataByDataKey("Lives", 0));
		Assert.Equal(new UnityEngine.Vector3(-1, 1, -1), DataParameterConverter.GetMainGameDataByDataKey("Offset", UnityEngine.Vector3.zero));
		Assert.True(DataParameterConverter.GetMainGameDataByDataKey("Debug", false));
		// A key that is not in the sheet returns the supplied default, 7.
		Assert.Equal(7, DataParameterConverter.GetMainGameDataByDataKey("Missing", 7));
	}

	[Fact]
	public void TextsFollowTheLanguageKeptInTheLanguageFile()
	{
		SimpleSaveTextFile.ReadSaveData();
		var texts = Manager<CommonTextManager>();
		// Two tables joined by DetachString, each with jp, us and zh columns. The asserts show
		// that the first fills CharacterName and the second fills CharacterNameShort.
		string table = "key,jp,us,zh\r\nHope,希望,Hope,希望zh" + DataDownloader.DetachString + "key,jp,us,zh\r\nHope,希,H,希zh";
		// The finally block resets the static language to JP, since other tests read it.
		try
		{
			texts.DataProcess(table);
			Assert.Equal(LanguageKey.JP, CommonTextManager.CurrentUseLanguage); // first run: the platform's language
			Assert.Equal("希望", texts.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, "Hope"));
			Assert.Equal("希", texts.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort, "Hope"));
			texts.SaveLanguageSetting(LanguageKey.ZH);
			SimpleSaveTextFile.StoreSaveData();

			World.Reset();
			// The language is forced back to JP before reloading, so the ZH checked below must
			// come from the saved setting.
			CommonTextManager.CurrentUseLanguage = LanguageKey.JP;
			SimpleSaveTextFile.saveDataCatcher = new Dictionary<string, string>();
			SimpleSaveTextFile.ReadSaveData();
			texts = Manager<CommonTextManager>();
			texts.DataProcess(table);
			Assert.Equal(LanguageKey.ZH, CommonTextManager.CurrentUseLanguage);
			Assert.Equal("希望zh", texts.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, "Hope"));
		}
		finally { CommonTextManager.CurrentUseLanguage = LanguageKey.JP; }
	}

	/// <summary>A manager on DataConvertBase's own load, as DataManager: each table fetched by its own key (not a tab of the main sheet).</summary>
	class WholeSheetData : DataConvertBase<WholeSheetData> { public override void DataProcess(string data) { } }

	[Fact]
	public void AFailedSheetRequestLeavesTheKeptCopiesAsTheyWere()
	{
		// ELEM.csv is also served, so a request for the table by its own key succeeds too.
		const string main = "name,key,version\r\nElement,ELEM,1", table = "id,name,lv,key\r\nint,string,int,string\r\n1,Iron,3,IRON";
		string srv = Path.Combine(tmp_, "srv");
		Directory.CreateDirectory(Path.Combine(srv, "sheets"));
		File.WriteAllText(Path.Combine(srv, "sheets", "MAIN.csv"), main);
		File.WriteAllText(Path.Combine(srv, "sheets", "MAIN.ELEM.csv"), table);
		File.WriteAllText(Path.Combine(srv, "sheets", "ELEM.csv"), table);
		// Each load first adds a WholeSheetData on MAIN, so both ways of fetching sheets run.
		ElementDataManager load()
		{
			new UnityEngine.GameObject("WholeSheetData").AddComponent<WholeSheetData>().DataLink = "MAIN";
			return LoadSheets<ElementDataManager>();
		}
		// Joins the persistent copy and the streaming-assets copy with "|", so one compare covers
		// both.
		string kept(string key) { return SimpleSaveTextFile.ReadFileBase("Data/" + key + ".dat") + "|" + SimpleSaveTextFile.ReadFileBase("Data/" + key + ".dat", SimpleDirRoot.StreamingAssetsPath); }
		void toggle(string name, int on) { UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector." + name + "Toggle", on); }
		toggle("UseOfflineData", 0);
		toggle("AllowGoogleDataCatch", 1);
		using (var server = new LoopbackContentServer(srv))
		{
			DataDownloader.url = server.SheetUrl;
			Assert.Equal("Iron", load().GetElementByID(1).element_Name);
		}
		// the server is gone: each request now fails to connect
		string keptMain = kept("MAIN"), keptTable = kept("ELEM");
		// Each update mode is on for a single failed load and then turned off again. Both kept
		// copies must match what the server load left.
		foreach (string mode in new[] { "ForceUpdateGoogleData", "UpdateEditedGoogleDataOnly" })
		{
			toggle(mode, 1);
			load();
			toggle(mode, 0);
			Assert.Equal(keptMain, kept("MAIN"));
			Assert.Equal(keptTable, kept("ELEM"));
		}
		// a table whose kept copy is missing is not kept empty, so the next start with the server fetches it; so is a main
		// sheet whose marker is missing
		File.Delete(Path.Combine(UnityEngine.Application.persistentDataPath, "Data", "ELEM.dat"));
		load();
		// After the failed load, no file is written in place of the deleted copy.
		Assert.False(SimpleSaveTextFile.CheckFileExistBase("Data/ELEM.dat"));
		// Deleting the pref key removes the main sheet's marker, so the next load with the server
		// fetches the main sheet as well.
		UnityEngine.PlayerPrefs.DeleteKey("MAIN");
		using (var server = new LoopbackContentServer(srv))
		{
			DataDownloader.url = server.SheetUrl;
			Assert.Equal("Iron", load().GetElementByID(1).element_Name);
		}
		// After the refetch, both copies equal those from the first server load.
		Assert.Equal(keptMain, kept("MAIN"));
		Assert.Equal(keptTable, kept("ELEM"));
	}

	// Three packs needing one bundle, two opened in one message and the third once it is loaded: each open is answered,
	// and the others' closes leave the bundle, with its cached texture, to the first, whose close releases it.
	[Fact]
	public void BundleSharedByPacksIsReleasedByTheLastClose()
	{
		// All three dependency lines map to chara/tex01, and the fbx list is empty.
		var pkg = PackFiles("", "model/a=chara/tex01\nmodel/b=chara/tex01\nmodel/c=chara/tex01\n", "tex01");
		var engine = RecordingUnicom.Wire();
		int replies() { return engine.Sent.OfType<Msg.FileAccessList.Types.FileAccessInfo>().Count(); }
		Access(Msg.FileAccessList.Types.FileAccessMode.FileAccessOpen, "model/a.spc", "model/b.spc");
		// Two opens in one message give two replies; the third open, sent once they are in, gives
		// a third.
		Until(() => replies() == 2);
		Access(Msg.FileAccessList.Types.FileAccessMode.FileAccessOpen, "model/c.spc");
		Until(() => replies() == 3);

		Access(Msg.FileAccessList.Types.FileAccessMode.FileAccessClose, "model/c.spc", "model/b.spc");
		Assert.NotNull(pkg.GetTexture("model/a.spc", "tex01"));
		Assert.Equal(1, ResourceCache.Instance.LoadedResources["chara/tex01"].RefCount);
		Access(Msg.FileAccessList.Types.FileAccessMode.FileAccessClose, "model/a.spc");
		Assert.Null(pkg.GetTexture("model/a.spc", "tex01"));
		// The count drops to 0 while the cache entry itself stays; only ReleaseAll removes
		// entries.
		Assert.Equal(0, ResourceCache.Instance.LoadedResources["chara/tex01"].RefCount);
	}
}
