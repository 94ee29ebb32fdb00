using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// S1 the boot scene, S2 its title and server selectors.
public class BootTests : IDisposable
{
	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));

	public BootTests()
	{
		World.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", tmp_);
		PlayerPrefs.Reload();
		InitializeScene.TitleSelectorEnabled = true;
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
	}

	public void Dispose()
	{
		InitializeScene.TitleSelectorEnabled = true;
		GameSetting.DrNativeEnabled = false;
		Hid.Enabled = true;
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		PlayerPrefs.Reload();
		if (Directory.Exists(tmp_)) Directory.Delete(tmp_, true);
	}

	[Fact]
	public void BootRunsSettingsSaveDataTablesAndManagersThenTheFirstRunOptionsToTheTitle()
	{
		string url = DataDownloader.url;
		// The sheets the boot reads, shipped in Data/sheets at the repo root, served as host/Program.cs serves them.
		using var server = new StandIn.ContentServer.LoopbackContentServer(Path.Combine(AppContext.BaseDirectory, "../../../../Data"));
		try
		{
			DataDownloader.url = server.SheetUrl;
			InitializeScene.TitleSelectorEnabled = false;
			SceneManager.LoadScene("InitializeScene");
			// The boot scene's other objects, as host/Program.cs makes them.
			foreach (string name in new[] { "UiLoading", "BugWorldEffectManager", "GameManager", "DRACoinManager", "GachaCardAndPresentManager", "CommonTextManager", "DataManager", "GameMainParameter" })
				UnityEngine.Object.Instantiate(Resources.Load<GameObject>(name));
			UnityEngine.Object.Instantiate(Resources.Load<GameVideoPlayer>("GameVideoPlayer")).VideoPlayer.gameObject.AddComponent<CanvasGroup>();
			CommonTextManager.Instance.DataLink = "CommonText";
			Loop.Run(300);
			Assert.False(Hid.Enabled); // the boot keeps input off until its end
			Assert.True(File.Exists(Path.Combine(tmp_, "DraSaveData.dat")));
			Assert.True(DRAOptionDataManager.Instance.IsInitFinished);
			Assert.True(GameVideoPlayer.Instance == null); // the intro movie player is gone
			// The sheet requests take real time on a worker thread, however many frames pass meanwhile.
			for (var clock = System.Diagnostics.Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 60 && !Browser.ExistModal("YesNoDialogueModal");) Loop.Step();
			Assert.Empty(DataDownloader.InitializeDownloadQueue);
			Assert.NotNull(DataManager.Instance.GetDataByKey(MasterSubDataKeys.AudioRenamer));
			Assert.True(Hid.Enabled);
			// A first run asks "first_start" on the empty page before the first options.
			Assert.True(Browser.ExistPage("EmptyPage"));
			Assert.True(Browser.ExistModal("YesNoDialogueModal"));

			// A tap anywhere answers; the first options page follows, and applying it saves them and goes to the title.
			Loop.Run(30); // the dialog's opening frames
			UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().FullScreenButton.onClick.Invoke();
			for (int i = 0; i < 600 && !Browser.ExistPage("DraFirstTimeOption"); i++) Loop.Step();
			Assert.True(Browser.ExistPage("DraFirstTimeOption"));
			UnityEngine.Object.FindObjectOfType<DraFirstTimeOption>().GetComponentsInChildren<Button>(true).First(b => b.name == "ApplyingBtn").onClick.Invoke();
			for (int i = 0; i < 600 && !Browser.ExistPage("DraTitle"); i++) Loop.Step();
			Assert.True(SimpleSaveTextFile.CheckStockTextExists("FirstOptionSettings.dat", SimpleDirRoot.PersistentDataPath));
			Assert.True(Browser.ExistPage("DraTitle"));
		}
		finally { DataDownloader.url = url; }
	}

	[Fact]
	public void TitleSelectorAutostartsFromPrefsAndSavesItsToggles()
	{
		PlayerPrefs.SetInt("InitializeTitleSelector.Autostart", 1);
		PlayerPrefs.SetInt("InitializeTitleSelector.UseDLL", 1);
		var selector = TitleSelector();
		Loop.Run(90); // past InitializeTitleSelector.Timeout
		Assert.True(selector.AutostartToggle.isOn);
		Assert.False(selector.Locked);
		Assert.False(selector.gameObject.activeSelf);
		Assert.True(GameSetting.DrNativeEnabled);

		World.Reset();
		PlayerPrefs.SetInt("InitializeTitleSelector.Autostart", 0);
		selector = TitleSelector();
		Loop.Run(120);
		Assert.True(selector.Locked);
		selector.UsePadToggle.isOn = true;
		selector.UseDLLToggle.isOn = false;
		selector.OnStartButtonClick();
		Assert.False(selector.Locked);
		Assert.Equal(1, PlayerPrefs.GetInt("InitializeTitleSelector.UsePad"));
		Assert.False(GameSetting.DrNativeEnabled);
		Assert.False(GameSetting.HidePadUi);
	}

	[Fact]
	public void ServerSelectorStoresTheChosenTagAsCfsTag()
	{
		string list = Path.Combine(tmp_, "host_list_drs3.txt");
		Directory.CreateDirectory(tmp_);
		File.WriteAllText(list, "first,a\n\nsecond,b\n");
		string url = GameSetting.HostListUrl;
		GameSetting.HostListUrl = new Uri(list).AbsoluteUri;
		try
		{
			var go = new GameObject("ServerSelector");
			go.SetActive(false);
			var selector = go.AddComponent<InitializeServerSelector>();
			Placeholders.Fill(selector, 0);
			selector.ScrollList.Owner = go;
			selector.ScrollList.ScrollRect.content = new GameObject("Content", typeof(RectTransform)).GetComponent<RectTransform>();
			// The scene's list item: an image with a text.
			selector.ItemPool.gameObject.AddComponent<Image>();
			new GameObject("Text").AddComponent<TMPro.TextMeshProUGUI>().transform.SetParent(selector.ItemPool.transform, false);
			go.SetActive(true);
			Assert.False(go.activeSelf);
			selector.Init();
			for (var clock = System.Diagnostics.Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 10 && selector.ScrollList.Items.Count == 0;) { Loop.Step(); System.Threading.Thread.Sleep(1); }
			Assert.Equal(3, selector.ScrollList.Items.Count);
			selector.OnItemClick(new GameObject("Item:2"));
			Assert.Equal("drs3-b", PrefsFormatter.GetString("CfsTag.2", null));
			selector.OnItemClick(new GameObject("Item:0"));
			Assert.Equal("", PrefsFormatter.GetString("CfsTag.2", null));
		}
		finally { GameSetting.HostListUrl = url; }
	}

	static InitializeTitleSelector TitleSelector()
	{
		var go = new GameObject("TitleSelector");
		go.SetActive(false);
		var selector = go.AddComponent<InitializeTitleSelector>();
		Placeholders.Fill(selector, 0);
		// The scene's region, resolution and platform choices.
		selector.RegionToggles = new[] { new GameObject("Region:0").AddComponent<Toggle>() };
		selector.ResolutionToggles = new[] { new GameObject("Resolution:0").AddComponent<Toggle>() };
		selector.PlatformToggles = new[] { new GameObject("Platform:0").AddComponent<Toggle>() };
		go.SetActive(true);
		return selector;
	}
}
