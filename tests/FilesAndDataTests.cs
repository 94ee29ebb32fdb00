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

public class FilesAndDataTests : IDisposable
{
	/// <summary>Stands in for the engine link: keeps what the game writes to the engine.</summary>
	class RecordingUnicom : UnicomBase
	{
		public readonly List<Google.ProtocolBuffers.Message> Sent = new List<Google.ProtocolBuffers.Message>();
		public override void Start() { }
		public override void WriteMessage(Google.ProtocolBuffers.Message msg) { Sent.Add(msg); }
		public override void OnUpdate() { }
		public override Tuple<int, int> GetStatistics() { return Tuple.Create(0, 0); }
		public override void Dispose() { }

		/// <summary>Puts the recorder where GameManager keeps its engine link.</summary>
		public static RecordingUnicom Wire()
		{
			var r = new RecordingUnicom();
			typeof(GameManager).GetField("unicom_", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(GameManager.Instance, r);
			return r;
		}
	}

	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "files-data-tests-" + Guid.NewGuid().ToString("N"));

	public FilesAndDataTests()
	{
		World.Reset();
		Directory.CreateDirectory(tmp_);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(tmp_, "persist"));
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(tmp_, "data"));
		UnityEngine.PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher = new Dictionary<string, string>();
		ClearDownloadQueue(); // only this test's managers load
	}

	static void ClearDownloadQueue()
	{
		DataDownloader.InitializeDownloadQueueName = new Queue<string>();
		DataDownloader.InitializeDownloadQueue = new Queue<System.Collections.IEnumerator>();
	}

	readonly string cfsUrl_ = GameSetting.CfsUrl, sheetUrl_ = DataDownloader.url;

	public void Dispose()
	{
		GameSetting.CfsUrl = cfsUrl_;
		DataDownloader.url = sheetUrl_;
		ClearDownloadQueue();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
		UnityEngine.PlayerPrefs.Reload();
		Directory.Delete(tmp_, true);
	}

	static byte[] Md5(byte[] d) { return MD5.HashData(d); }
	static string Hex(byte[] d) { return Convert.ToHexString(d).ToLowerInvariant(); }

	static void Until(Func<bool> done)
	{
		var sw = System.Diagnostics.Stopwatch.StartNew();
		while (!done() && sw.ElapsedMilliseconds < 10000) { Loop.Step(); System.Threading.Thread.Sleep(1); }
		Assert.True(done());
	}

	/// <summary>A "TP" archive as PackFileSystem reads it.</summary>
	static byte[] Tp(Dictionary<string, byte[]> files)
	{
		var ms = new MemoryStream();
		var w = new BinaryWriter(ms);
		w.Write((byte)'T'); w.Write((byte)'P'); w.Write((byte)1); w.Write(0); w.Write(files.Count);
		int pos = 11 + files.Sum(f => 1 + Encoding.UTF8.GetByteCount(f.Key) + 24);
		foreach (var f in files)
		{
			var n = Encoding.UTF8.GetBytes(f.Key);
			w.Write((byte)n.Length); w.Write(n); w.Write(pos); w.Write(f.Value.Length); w.Write(Md5(f.Value));
			pos += f.Value.Length;
		}
		foreach (var f in files) w.Write(f.Value);
		return ms.ToArray();
	}

	/// <summary>A .pb file as PbFile reads it: each message as field 1.</summary>
	static byte[] Pb(params Google.ProtocolBuffers.Message[] msgs)
	{
		var ms = new MemoryStream();
		foreach (var m in msgs)
		{
			int size = m.SerializedSize;
			var b = new byte[size];
			m.WriteTo(b, 0, size);
			ms.WriteByte(10);
			uint v = (uint)size;
			while (v >= 0x80) { ms.WriteByte((byte)(v | 0x80)); v >>= 7; }
			ms.WriteByte((byte)v);
			ms.Write(b, 0, size);
		}
		return ms.ToArray();
	}

	static string IndexLine(string name, string content, int attr = 0)
	{
		var h = Hex(Md5(Encoding.UTF8.GetBytes(content)));
		return h + "\t" + name + "\t" + content.Length + "\t" + name + "\t" + h + "\t" + content.Length + "\t" + attr + "\n";
	}

	[Fact]
	public void BucketParsesFiltersAndMerges()
	{
		var b1 = new Cfs.Bucket(IndexLine("a.txt", "A") + IndexLine("b.txt", "BB") + IndexLine("skip.txt", "S"), n => n != "skip.txt");
		Assert.Equal(new[] { "a.txt", "b.txt" }, b1.Files.Keys.OrderBy(k => k));
		Assert.Equal(Hex(Md5(Encoding.UTF8.GetBytes("A"))), b1.Files["a.txt"].Hash.ToString());
		b1.Merge(new Cfs.Bucket(IndexLine("b.txt", "CCC") + IndexLine("c.txt", "C", 1)));
		Assert.Equal(3, b1.Files["b.txt"].Size);
		Assert.Equal(Cfs.ContentAttr.Compressed, b1.Files["c.txt"].Attr);
	}

	[Fact]
	public void TpPackIsReadThroughTheUnionAndMasterDataLoads()
	{
		var pack = Tp(new Dictionary<string, byte[]>
		{
			["data/hello.txt"] = Encoding.UTF8.GetBytes("hello pack"),
			["master/m_Character.pb"] = Pb(new Master.Character { Id = 1, Name = "Alpha" }, new Master.Character { Id = 2, Name = "Beta" }),
		});
		var path = Path.Combine(tmp_, "test.tp");
		File.WriteAllBytes(path, pack);
		Directory.CreateDirectory(Path.Combine(tmp_, "direct"));
		File.WriteAllText(Path.Combine(tmp_, "direct", "loose.txt"), "direct");

		RogueFileSystem.Init(new IFileSystem[] { new PackFileSystem(path), new PackFileSystem(pack), new DirectFileSystem(Path.Combine(tmp_, "direct")) });
		var fs = RogueFileSystem.Instance;
		Assert.Equal("hello pack", fs.ReadAllText("data/hello.txt"));
		Assert.Equal("hello pack", Encoding.UTF8.GetString(fs.ReadAllBytes("data/hello.txt")));
		Assert.Equal("direct", fs.ReadAllText("loose.txt"));
		Assert.Equal(new Cfs.Hash128(Md5(Encoding.UTF8.GetBytes("hello pack")), 0, 16), fs.GetFileInfo("data/hello.txt").Hash);
		Assert.Null(fs.GetFileInfo("none"));
		Assert.Equal(fs.GetFiles().Distinct().Count(), fs.GetFiles().Count());

		G.FileSystem = fs;
		G.LoadAll();
		Assert.Equal(2, G.Characters.Count);
		Assert.Equal("Beta", G.FindCharacterById(2).Name);
	}

	[Fact]
	public void CfsDownloadsFromTheStandInAndSkipsWhatIsThere()
	{
		string srv = Path.Combine(tmp_, "srv");
		Directory.CreateDirectory(Path.Combine(srv, "cfs", "test", "sub"));
		File.WriteAllBytes(Path.Combine(srv, "cfs", "test", "common-t-all.tp"), Tp(new Dictionary<string, byte[]> { ["x.txt"] = Encoding.UTF8.GetBytes("in pack") }));
		File.WriteAllText(Path.Combine(srv, "cfs", "test", "sub", "x.txt"), "xx");
		File.WriteAllText(Path.Combine(srv, "cfs", "test", "other.txt"), "filtered out");
		using (var server = new LoopbackContentServer(srv))
		{
			GameSetting.CfsUrl = server.CfsUrl;
			Cfs.CfsDownloader make() => new Cfs.CfsDownloader(new Cfs.CfsDownloader.DownloadParam
			{
				LocalRoot = Path.Combine(tmp_, "local"),
				Tag = "test",
				BaseUrl = GameSetting.CfsUrl,
				FilenameFilter = f => f != "other.txt",
				Downloader = MonoSingleton<Cfs.Downloader>.Instance,
			});
			var progress = new List<string>();
			bool done = false;
			var first = make();
			RSG.PromiseEx.AsPromise(first.Run((c, t, p, s, o) => progress.Add(c + "/" + t + ":" + p))).Done(() => done = true);
			Until(() => done);
			Assert.Contains("2/2:1", progress);
			Assert.Equal("xx", File.ReadAllText(first.Cfs.LocalPathFromFile("sub/x.txt")));
			Assert.False(first.Cfs.Bucket.Files.ContainsKey("other.txt"));
			Assert.Equal("xx", Encoding.UTF8.GetString(new CfsFileSystem(first.Cfs).ReadAllBytes("sub/x.txt")));
			Assert.Equal("in pack", new PackFileSystem(first.Cfs.LocalPathFromFile("common-t-all.tp")).ReadAllText("x.txt"));

			int before = server.Requests;
			done = false;
			RSG.PromiseEx.AsPromise(make().Run()).Done(() => done = true);
			Until(() => done);
			Assert.Equal(1, server.Requests - before); // the tag only: the index and the files are there
		}
	}

	[Fact]
	public void SheetTableIsDownloadedOnlineAndReadOffline()
	{
		const string main = "name,key,version\r\nElement,ELEM,1", table = "id,name,lv,key\r\nint,string,int,string\r\n1,Iron,3,IRON\r\n2,Gold,5,GOLD";
		string srv = Path.Combine(tmp_, "srv");
		Directory.CreateDirectory(Path.Combine(srv, "sheets"));
		File.WriteAllText(Path.Combine(srv, "sheets", "MAIN.csv"), main);
		File.WriteAllText(Path.Combine(srv, "sheets", "MAIN.ELEM.csv"), table);
		ElementDataManager load()
		{
			var m = new UnityEngine.GameObject("ElementDataManager").AddComponent<ElementDataManager>();
			m.DataLink = "MAIN";
			bool done = false;
			RSG.PromiseEx.AsPromise(DataDownloader.DoInitializeDownload()).Done(() => done = true);
			Until(() => done);
			return m;
		}
		using (var server = new LoopbackContentServer(srv))
		{
			DataDownloader.url = server.SheetUrl;
			UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UseOfflineDataToggle", 0);
			var online = load();
			Assert.Equal("Iron", online.GetElementByID(1).element_Name);
			Assert.Equal("GOLD", online.GetElementByID(2).name_Key);
		}
		SimpleSaveTextFile.SaveFileBase("Data/MAIN.dat", DraEncoder.Encrypt(main), SimpleDirRoot.StreamingAssetsPath);
		SimpleSaveTextFile.SaveFileBase("Data/ELEM.dat", DraEncoder.Encrypt(table), SimpleDirRoot.StreamingAssetsPath);
		UnityEngine.PlayerPrefs.SetInt("InitializeTitleSelector.UseOfflineDataToggle", 1);
		var offline = load();
		Assert.Equal(5, offline.GetElementByID(2).appear_Level);
		Assert.Equal(2, offline.GetElementLists().Count);
	}

	[Fact]
	public void SaveIsWrittenEncryptedAndReadBack()
	{
		SimpleSaveTextFile.ReadSaveData();
		SimpleSaveTextFile.StockTextInMemory("slot1", "{\"hp\":5}");
		SimpleSaveTextFile.StoreSaveData();
		Assert.DoesNotContain("slot1", File.ReadAllText(Path.Combine(tmp_, "persist", SimpleSaveTextFile.storeFileName)));
		SimpleSaveTextFile.saveDataCatcher = new Dictionary<string, string>();
		SimpleSaveTextFile.ReadSaveData();
		Assert.Equal("{\"hp\":5}", SimpleSaveTextFile.ReadTextFromMemory("slot1"));

		var log = new SimpleJsonConverter<string, bool>(new Dictionary<string, bool> { ["m1"] = true, ["m2"] = false });
		var back = UnityEngine.JsonUtility.FromJson<SimpleJsonConverter<string, bool>>(UnityEngine.JsonUtility.ToJson(log)).ToDictionary();
		Assert.True(back["m1"]);
		Assert.False(back["m2"]);

		FileSystemWrapper.Instance.SaveString("fw.txt", "abc");
		Assert.Equal("abc", FileSystemWrapper.Instance.LoadString("fw.txt"));
		FileSystemWrapper.Instance.Delete("fw.txt");
		Assert.False(FileSystemWrapper.Instance.IsExist("fw.txt"));
	}

	[Fact]
	public void InitialPackIsDownloadedThroughTheDialogAndJoinsTheFileSystem()
	{
		string srv = Path.Combine(tmp_, "srv");
		Directory.CreateDirectory(Path.Combine(srv, "cfs", "-initialpack"));
		Directory.CreateDirectory(Path.Combine(srv, "cfs", "-dra-windows", "data"));
		Directory.CreateDirectory(Path.Combine(srv, "cfs", "-dra-windows", "jp", "movie"));
		var packFiles = new PackDownloadHelper(PackDownloadHelper.PackageType.Initialpack).Files;
		foreach (var f in packFiles)
			File.WriteAllBytes(Path.Combine(srv, "cfs", "-initialpack", f), Tp(new Dictionary<string, byte[]> { ["packs/" + f] = Encoding.UTF8.GetBytes(f) }));
		File.WriteAllBytes(Path.Combine(srv, "cfs", "-initialpack", packFiles[0]), Tp(new Dictionary<string, byte[]> { ["data/same.txt"] = Encoding.UTF8.GetBytes("same") }));
		File.WriteAllText(Path.Combine(srv, "cfs", "-dra-windows", "data", "same.txt"), "same");
		File.WriteAllText(Path.Combine(srv, "cfs", "-dra-windows", "data", "loose.txt"), "loose");
		File.WriteAllText(Path.Combine(srv, "cfs", "-dra-windows", "jp", "movie", "op.mp4"), "movie");
		var large = UnityEngine.Object.Instantiate(Placeholders.Prefab("Popup"));
		ResourceCache.PreloadResource.Register("PopupLarge", large);

		var sceneObject = new UnityEngine.GameObject("InitializeScene");
		sceneObject.SetActive(false);
		var scene = sceneObject.AddComponent<InitializeScene>();
		scene.ProgressPanel = new UnityEngine.GameObject("ProgressPanel");
		var panel = new UnityEngine.GameObject("InitializeDownloadPanel").AddComponent<InitializeDownloadPanel>();
		panel.InitializeScene = scene;
		using (var server = new LoopbackContentServer(srv))
		{
			GameSetting.CfsUrl = server.CfsUrl;
			bool done = false;
			RSG.PromiseEx.AsPromise(panel.DownloadInitialPack()).Done(() => done = true);
			Until(() => UnityEngine.Object.FindObjectOfType<Popup>() != null);
			UnityEngine.Object.FindObjectOfType<Popup>().OnButtonClick(new UnityEngine.GameObject("Button:true"));
			Until(() => done);
			Assert.True(new PackDownloadHelper(PackDownloadHelper.PackageType.Initialpack).IsDownloaded);
			Assert.False(DownloadDialog.Opend);

			done = false;
			RSG.PromiseEx.AsPromise(panel.DownloadCfs()).Done(() => done = true);
			Until(() => done);
		}
		var fs = RogueFileSystem.Instance;
		Assert.Equal("loose", fs.ReadAllText("data/loose.txt"));
		Assert.Null(fs.GetFileInfo(packFiles[1])); // the main tag holds no packs
		Assert.Equal(packFiles[1], fs.ReadAllText("packs/" + packFiles[1]));
		Assert.Equal("same", fs.ReadAllText("data/same.txt"));
		var cfs = ((CfsFileSystem)fs.FileSystems[0]).Cfs;
		Assert.False(cfs.Exists("data/same.txt")); // the pack holds it with the same hash
		Assert.False(cfs.Exists("jp/movie/op.mp4")); // no additional pack: movies stay on the server

		InitializeDownloadPanel.InitialPackVersion++;
		try
		{
			var helper = new PackDownloadHelper(PackDownloadHelper.PackageType.Initialpack);
			Assert.False(helper.IsDownloaded); // an older version mark clears the pack
			Assert.False(Directory.Exists(Path.Combine(tmp_, "persist", "initialpack-dra")));
			helper.DeletePack();
			Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(tmp_, "persist"), "initialpack-dra*"));
		}
		finally { InitializeDownloadPanel.InitialPackVersion--; }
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
		user.IkuseiData.DoSave(false);
		SimpleSaveTextFile.StoreSaveData();

		World.Reset();
		UnityEngine.PlayerPrefs.Reload();
		SimpleSaveTextFile.saveDataCatcher = new Dictionary<string, string>();
		SimpleSaveTextFile.ReadSaveData();
		user = DRAUserData.Instance;
		Assert.Equal(uid, user.UID);
		user.BattleData.LoadLastSelectPartyIndex();
		Assert.Equal(DraIkuseiEnums.PartyIndex.PARTY_03, user.BattleData.lastSelectPartyIndex);
		// the finished character is listed and its save is there (loading it back needs the board's tables)
		user.IkuseiData.CharacterInfo.m_ID = 7;
		Assert.Contains(user.IkuseiData.GetSaveFileName() + "|", SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat"));
		Assert.Contains("\"42\"", SimpleSaveTextFile.ReadTextFromMemory(Path.Combine("outgame", "character", user.IkuseiData.GetSaveFileName() + ".dat")));
	}

	[Fact]
	public void SaveDataManagerKeepsTheCabinetAndAsksForAnAutosave()
	{
		var manager = SaveDataManager.Instance;
		manager.Init();
		manager.Cabinet.Set(SaveDataManager.KeyGen.SaveDataKey(3), new byte[] { 1, 2 });
		manager.Cabinet.Set((ToydeaCabinet.CabinetKey)"SYS", new byte[] { 9 });
		manager.Cabinet.Commit();

		World.Reset();
		manager = SaveDataManager.Instance;
		manager.Init();
		var saved = manager.Cabinet.GetPrefixed(SaveDataManager.KeyGen.SaveDataPrefix());
		Assert.Equal(3, SaveDataManager.KeyGen.ParseSaveDataKey(saved.Single().Key));
		Assert.Equal(new byte[] { 1, 2 }, saved.Single().Value);
		Assert.Throws<ArgumentException>(() => SaveDataManager.KeyGen.ParseSaveDataKey((ToydeaCabinet.CabinetKey)"SYS"));
		manager.DeleteAllSaveDate();
		manager.Init();
		Assert.Empty(manager.Cabinet.GetPrefixed((ToydeaCabinet.CabinetKey)"S"));

		var engine = RecordingUnicom.Wire();
		Loop.Broadcast("OnApplicationFocus", true);
		Assert.Empty(engine.Sent.OfType<Msg.AutoSaveRequest>());
		Loop.Broadcast("OnApplicationFocus", false);
		Assert.Single(engine.Sent.OfType<Msg.AutoSaveRequest>());
	}

	[Fact]
	public void FileAccessListOpensBundlesAndRepliesThenCloses()
	{
		string root = Path.Combine(tmp_, "files");
		Directory.CreateDirectory(Path.Combine(root, "map"));
		Directory.CreateDirectory(Path.Combine(root, "static"));
		Directory.CreateDirectory(Path.Combine(root, ResourceCache.PlatformDir(), "chara"));
		File.WriteAllText(Path.Combine(root, "map", "fbx_list.txt"), "chara/model01\n");
		File.WriteAllText(Path.Combine(root, "map", "spc_dependency.txt"), "model/chara01=chara/model01\n");
		File.WriteAllText(Path.Combine(root, "map", "nest_spc_dependency.txt"), "");
		File.WriteAllText(Path.Combine(root, "static", "spc_ignore.txt"), "");
		File.WriteAllText(Path.Combine(root, ResourceCache.PlatformDir(), "chara", "model01.ab"), "bundle");
		RogueFileSystem.Init(new IFileSystem[] { new DirectFileSystem(root) });
		ResourceCache.EnableLoadDirect = false; // bundles come from the downloaded files, as with the server data
		var pkg = PkgResourceManager.Instance;
		pkg.SetSpcDependencies();
		pkg.SetSpcIgnore();
		pkg.SetFbxList();
		var engine = RecordingUnicom.Wire();
		Msg.FileAccessList access(Msg.FileAccessList.Types.FileAccessMode mode, params string[] paths)
		{
			var list = new Msg.FileAccessList();
			foreach (var p in paths)
				list.FileAccesses.Add(new Msg.FileAccessList.Types.FileAccessInfo { FilePath = p, FileAccessMode = mode });
			return list;
		}
		IEnumerable<string> replies() { return engine.Sent.OfType<Msg.FileAccessList.Types.FileAccessInfo>().Select(i => i.FilePath); }

		access(Msg.FileAccessList.Types.FileAccessMode.FileAccessOpen, "model/chara01.spc", "script/a.txt").Process();
		Assert.Equal(new[] { "script/a.txt" }, replies()); // not a pack: answered at once
		Until(() => replies().Contains("model/chara01.spc"));
		Assert.NotNull(pkg.GetModel("chara01.spc"));
		Assert.Equal(1, ResourceCache.Instance.LoadedResources["chara/model01"].RefCount);

		access(Msg.FileAccessList.Types.FileAccessMode.FileAccessClose, "model/chara01.spc").Process();
		Assert.Null(pkg.GetModel("chara01.spc"));
		ResourceCache.ReleaseAll(-1);
		Assert.False(ResourceCache.Instance.LoadedResources.ContainsKey("chara/model01"));
	}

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
		File.WriteAllText(Path.Combine(srv, "sheets", "YOUR_SPREADSHEET_ID.csv"), "name,key,version\r\nGameParameter,PARAM,1");
		File.WriteAllText(Path.Combine(srv, "sheets", "PARAM.csv"), "key,type,value\r\nGameTotalTurn,Integer,30\r\nSpeed,Float,1.5\r\nLives,Integer,3\r\nOffset,Vector3,-1/1/-1\r\nDebug,Bool,True");
		new UnityEngine.GameObject("DataManager").AddComponent<DataManager>();
		var config = new UnityEngine.GameObject("GameMainParameter").AddComponent<GameMainParameter>();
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
		Assert.Equal(7, DataParameterConverter.GetMainGameDataByDataKey("Missing", 7));
	}

	[Fact]
	public void TextsFollowTheLanguageKeptInTheLanguageFile()
	{
		SimpleSaveTextFile.ReadSaveData();
		var texts = Manager<CommonTextManager>();
		string table = "key,jp,us,zh\r\nHope,希望,Hope,希望zh" + DataDownloader.DetachString + "key,jp,us,zh\r\nHope,希,H,希zh";
		try
		{
			texts.DataProcess(table);
			Assert.Equal(LanguageKey.JP, CommonTextManager.CurrentUseLanguage); // first run: the platform's language
			Assert.Equal("希望", texts.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, "Hope"));
			Assert.Equal("希", texts.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort, "Hope"));
			texts.SaveLanguageSetting(LanguageKey.ZH);
			SimpleSaveTextFile.StoreSaveData();

			World.Reset();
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
}
