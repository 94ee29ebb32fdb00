#define ENABLE_LOG
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Game;
using DG.Tweening;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Cysharp.Text;
using RSG;
using Assets.UrlSchemeReceiver;


// 起動時最初の読込シーンで使うクラス
public class InitializeScene : MonoBehaviour {
	// 外部
	public InitializeDebugView DebugView;

	public static string StartUrl = null;

	public static int DataVersion = 0;
	public static string DataCommitId = "        ";

	public static int DataVersionBcat = 0;
	public static string DataCommitIdBcat = "        ";

	public static bool IsImportDemoSaveData = false;

	public CanvasGroup Root;

	public GameObject WaitForTapText;
	public GameObject ProgressPanel;
	public Slider ProgressSlider;
	public Text ProgressText;

	public AppVideoPlayer VideoPlayer;
	public GameObject BackgroundGray;

	public static bool BootLockerEnabled = false;
	public static bool TitleSelectorEnabled = true;
	public static bool SkipTitleMovie = false;
	public Font MainFont;

	public InitializeDownloadPanel DownloadPanel;
	public InitializeBootLocker BootLocker;
	public InitializeTitleSelector TitleSelector;

	public SimpleAnimplayer Loading;
	public Text loadingProgressText;
	public Slider loadingProgressSlider;

	public static string OverrideLanguage;

	private int progressTotal = 2;

	private int credrawCounter = 0;
	public void redrawGauge(string desc, int downloaded, int total)
	{
		total = Math.Max(1, total);
		var progressValue = 1.0f * downloaded / total;
		ProgressSlider.value = progressValue;
		loadingProgressSlider.value = progressValue;
		var progressTextValue = $"{desc}";
		ProgressText.text = progressTextValue;
		loadingProgressText.text = progressTextValue;
		loadingProgressText.transform.parent.gameObject.SetActiveEx(true);
		ProgressText.gameObject.SetActive(GameSetting.DebugMenuEnabled);
		credrawCounter++;
		if (credrawCounter >= 60 || downloaded == total)
		{
			credrawCounter = 0;
			Debug.Log($"progress: {progressTextValue}");
		}
	}

	void Awake()
	{
		Screen.SetResolution(1280, 720, FullScreenMode.Windowed, 60);
		ProgressText.gameObject.SetActive(false);
		var cg = Util.GetComponentSafe<CanvasGroup>(ProgressPanel);
		cg.alpha = 0.0f;
		BootLocker.gameObject.SetActive(true);
	}

	IEnumerator Start()
	{
		progressTotal = 3;
		if (SimpleSaveTextFile.CheckFileExistBase(SimpleSaveTextFile.storeFileName, SimpleDirRoot.PersistentDataPath))
		{
			progressTotal = 2;
		}
		GameSetting.CurrentPlatformCache = Application.platform;
		DontDestroyOnLoad(this.gameObject);
		Hid.Enabled = false;

		DependencyResolver.ResolveConfig();

		// debug log
		DebugMenu.PutTMPLog(string.Format("init resolution value {0}",Screen.currentResolution.height));

		InitializeDebugMenu.Init();

		if (GameSetting.RomType == 2)
		{
			Browser.FadeOut(0.0f, new Fader.Option { Color = Color.black });
			Root.alpha = 0.0f;
			TitleSelector.canvasGroup.alpha = 0.0f;
			TitleSelector.canvasGroup.interactable = false;
		}
		// エンジンデバッグメニュー
		DebugMenu.Instance.Show(GameSetting.DebugMenuEnabled);

		// Debug
		DebugView.Redraw();
#if !UNITY_EDITOR
		if (BootLockerEnabled && !BootLocker.IsUnlockedByLastPlay())
		{
			while (BootLocker.Locked)
			{
				if (GameSetting.RomType == 2)
				{
					BootLocker.Unlock();
				}
				yield return null;
			}
		}
		else
		{
			BootLocker.Unlock();
		}
		if (TitleSelectorEnabled)
		{
			while (TitleSelector.Locked) yield return null;
		}
		else
		{
			TitleSelector.Unlock();
		}
#else
		BootLocker.Unlock();
		TitleSelector.Unlock();
#endif

		if (!PrefsFormatter.Initialized)
		{
			yield return 0;
		}
		// ゲームサーバーなどなどの初期化、ここでは起動時に読み込みが必要なconfig系を取得しresolve

		yield return DependencyResolver.ResolveConfigCoroutine();

		// Debug
		DebugView.Redraw();
		yield return new WaitForSeconds(0.1f);


		// GameVideoPlayer playermove

		GameVideoPlayer.Instance.FadeIn();
		yield return new WaitForSeconds(1);

		yield return new WaitUntil(() =>
		{
			return !GameVideoPlayer.Instance.IsPlaying();
		});

		GameVideoPlayer.Instance.HideVideo();
		Destroy(GameVideoPlayer.Instance.gameObject);


		const int ini = 30;

		if (SimpleGuideController.Instance)
		{
			// ガイドコース
			SimpleGuideController.Instance.CheckPlatform();
		}

		SimpleSaveTextFile.ReadSaveData();

		DRAUserData.Instance.CheckDataAndLoad();

		DRACoinManager.Instance.DoInit();

		GachaCardAndPresentManager.Instance.DoInit();

		DRAOptionDataManager.Instance.DoInit();

		EffectSpawnManager.Instance.DoInit();

		if (!SimpleSaveTextFile.CheckStockTextExists("FirstOptionSettings.dat", SimpleDirRoot.PersistentDataPath))
		{
			GameSetting.Lang = GameManager.LanguageKeyToLangType(GameSetting.PlatformSystemLanguageKey);
			GameSetting.TextLang = GameManager.LanguageKeyToLangType(GameSetting.PlatformSystemLanguageKey);
		}

		Browser.FadeIn(1, new Fader.Option { Color = Color.black });

		Loading.gameObject.SetActive(true);

		UiLoading.SetEnable(false);

		Root.gameObject.SetActive(false);
		Root.alpha = 0.0f;
		TitleSelector.canvasGroup.alpha = 0.0f;
		TitleSelector.canvasGroup.interactable = false;

		var cg = Util.GetComponentSafe<CanvasGroup>(ProgressPanel);
		DOTween.To(() => cg.alpha, v => cg.alpha = v, 1, 0.5f).SetDelay(1);

		yield return preloadAssetsGamePage();

		if (GameSetting.EnableDownload)
		{
			yield return DownloadPanel.DownloadInitialPack();
			yield return DownloadPanel.DownloadCfs();
			// reset CFS 
			Game.G.FileSystem = RogueFileSystem.Instance;
			Game.G.LoadAll();
			InitializeDebugMenu.Init();
			DebugMenu.Instance.Show(GameSetting.DebugMenuEnabled);
			DebugView.Redraw();
		}

		Singleton<EventGallerySaveData>.Instance.Init();

		yield return DataDownloader.DoInitializeDownload(
			redrawGauge, 
			progressTotal);

		DataConvertBase<CommonTextManager>.Instance.CheckLocationId();

		AudioSystem.Instance.InitAudioFileNameDictionary();

		if (GameSetting.UseSceneAssetbundle)
		{
			GameSetting.IsOnUseSceneAssetbundle = true;
			ResourceCache.UseSceneBundle = true;
			yield return initializeAssetbunldeUI();
		}


		yield return preloadAssets();

		if (GameSetting.EnableDownload)
		{
			// セーブデータ作成
			yield return CreateNativeData();
			redrawGauge($"{progressTotal}/{progressTotal}", ini, ini);
			yield return null;
		}

		Hid.Enabled = true;
		setupDebugFunction();
		PlatformSpecial.ShowDialogFunc = dialog;
		PlatformSpecial.ShowConfirmFunc = confirm;
		PlatformSpecial.CreateInstance();

		BackgroundGray.SetActive(true);
		ProgressPanel.SetActive(false);
		UiLoading.SetEnable(false);

		if (Loading.gameObject.activeSelf)
		{
			Loading.SetBool_True("Out");
			yield return Browser.FadeOut(0.5f, new Fader.Option { Color = Color.black }).AsCoroutine();
		}
		else
		{
			// 何故か普通にシーンロードするとデフォルトで見えていCanvasGroupが見えてしまうのでフェード入らない時は見えないように再設定
			Browser.FadeOut(0.0f).AsCoroutine();
			yield return DOTween.To(() => Root.alpha, v => Root.alpha = v, 0, 0.5f / GameSetting.FadeSpeed).AsPromise().AsCoroutine();
		}

		if (!SkipTitleMovie)
		{
			// タイトルブラックは警告的な画面を表示する
			Browser.ShowModal("TitleWarningModal");
			// 表示
			yield return new WaitForSeconds(2.0f);
			yield return TitleWarningModal.Instance.DoClose();
			// 閉じるのがアニメーションがあるので、終了まで待つ
			yield return new WaitUntil(() =>
			{
				return !Browser.ExistModal("TitleWarningModal");
			});
		}

		Browser.SetFaderParent(CurtainView.Instance.gameObject.transform);

		var aaa = getStartUrl();

		if (GameSetting.RomType == 2)
		{
			DebugMenu.Instance.Show(GameSetting.DebugMenuEnabled);
			DebugMenu.Instance.ShowButton.gameObject.SetActive(false);
		}

		// モバイルの追加処理
		if (GameSetting.IsTouchMode)
		{
			SettingDefaultFPS();
			SettingDefaultResolution();
		}

		// 初回起動ならオプション設定

		if (!SimpleSaveTextFile.CheckStockTextExists("FirstOptionSettings.dat", SimpleDirRoot.PersistentDataPath))
		{
			yield return new WaitUntil(() =>
			{
				return GameManager.HasInstance;
			});

			Browser.FadeIn(fadeTime: 0);

			Browser.GoTo("EmptyPage", new PageOption { Fade = false });
			var uiCamera = BugWorldEffectManager.Instance.GetComponent<Camera>();
			if(uiCamera != null)
			{
				uiCamera.clearFlags = CameraClearFlags.SolidColor;
			}

			var yntModalOp = new YesNoDialogueOption();
			yntModalOp.yesNoWindowType = YesNoWindowType.Square;
			yntModalOp.UesSizeMockup = YesNoSzieType.X1000_Y360;
			yntModalOp.OnlyYes = true;
			yntModalOp.UseBackGround = true;
			yntModalOp.UseFullScreenButton = true;
			yntModalOp.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "first_start");

			Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = yntModalOp })
				.Then((_) =>
				{
					if (uiCamera != null)
					{
						uiCamera.clearFlags = CameraClearFlags.Depth;
					}
					Browser.GoTo("DraFirstTimeOption", new PageOption { ClearHistory = true });
				});
		}
		else
		{
#if !UNITY_EDITOR
			if (GameSetting.DrNativeEnabled)
			{
				// GameManager側のAwakeで全て取り終えれるようにする
				GameManager.Instance.Init(false);
			}
#endif
			Browser.GoTo(aaa, new PageOption { Fade = false, Param = aaa });
		}

		Destroy(this.gameObject);
	}

	private IPromise dialog(string message)
	{
		var modalOption = new ModalOption();

		YesNoDialogueOption ynowp = new YesNoDialogueOption();

		ynowp.Message = message;
		ynowp.yesNoWindowType = YesNoWindowType.Square;
		ynowp.OnlyYes = true;

		modalOption.Param = ynowp;

		return Browser.ShowModal<bool>("YesNoDialogueModal", modalOption).Then(_ => PromiseEx.Resolved());
	}

	private IPromise<bool> confirm(string message)
	{
		var modalOption = new ModalOption();

		YesNoDialogueOption ynowp = new YesNoDialogueOption();

		ynowp.Message = message;
		ynowp.yesNoWindowType = YesNoWindowType.Square;

		modalOption.Param = ynowp;

		return Browser.ShowModal<bool>("YesNoDialogueModal", modalOption);
	}

	IEnumerator preloadAssetsGamePage()
	{
		var sceneNames = new[]
		{
			"GamePages"
		};

		foreach (var sceneName in sceneNames)
		{
			var loadSceneParameters = new LoadSceneParameters(LoadSceneMode.Additive);
			var asyncOperation = SceneManager.LoadSceneAsync(sceneName, loadSceneParameters);

			yield return asyncOperation;
			var loadScene = SceneManager.GetSceneByName(sceneName);
			if (loadScene.IsValid())
			{
				//事前にアンロード
				yield return SceneManager.UnloadSceneAsync(loadScene);
			}
		}
	}

	IEnumerator preloadAssets()
	{
		var sceneNames = new[]
		{
			"DraCommonViews",
			"DraInGameViews",
			"DraOutGameViews",
			"DraOutGameBattleViews",
			"DraVendingViews",
			"DraHelpViews",
			"DraViews",
		};

		float ss = 28;
		float d = ss / sceneNames.Length;
		var c = 0;
		foreach (var sceneName in sceneNames)
		{
			redrawGauge($"2/{progressTotal}", (int)(2 + c * d), 30);
			var loadSceneParameters = new LoadSceneParameters(LoadSceneMode.Additive);
			var asyncOperation = SceneManager.LoadSceneAsync(sceneName, loadSceneParameters);

			yield return asyncOperation;
			var loadScene = SceneManager.GetSceneByName(sceneName);
			if (loadScene.IsValid())
			{
				//事前にアンロード
				yield return SceneManager.UnloadSceneAsync(loadScene);
			}

			c++;
		}
	}

	IEnumerator CreateNativeData() {

		var rfs = RogueFileSystem.Instance;

		string versionFilePath = Path.Combine(Application.persistentDataPath, "drv3_data_version");
		if (File.Exists(versionFilePath) && File.ReadAllText(versionFilePath) == rfs.ReadAllText("drv3_data/version"))
		{
			yield break;
		}

		// drv3_data_hash というファイルにリストを保存する。
		// 改行区切りでファイルごとに分かれていて、[ファイル名]:[HASH値]という形式で保存
		string hashListPath = Path.Combine(Application.persistentDataPath, "drv3_data_hash");
		// drv3_dataのキャッシュファイルを調べ、hashが一致しない場合、ファイルを書き換える
		var hashList = new Dictionary<string, string>();
		if (File.Exists(hashListPath))
		{
			var a = File.ReadAllText(hashListPath).Split('\n');
			foreach (var line in a)
			{
				if (!string.IsNullOrEmpty(line))
				{
					var val = line.Trim().Split(':');
					hashList.Add(val[0], val[1]);
				}
			}
		}
		var UnwriteFiles =
			rfs
			.GetFiles()
			.Where(path => 
			Regex.IsMatch(path, "drv3_data")
			)
			.ToDictionary(path => path, path => path.Replace("drv3_data/", ""))
			.Where(kv =>
					!hashList.ContainsKey(kv.Value) ||
					hashList[kv.Value] != rfs.GetFileInfo(kv.Key).Hash.ToString()
				);

		float cnt = 1;
		int total = 30;
		int fileCount = UnwriteFiles.Count();
		int updateInterval = fileCount / total;
		var sw = new System.Diagnostics.Stopwatch();
		int writeCounter = 0;
		var writeTasks = new List<Task>();
		var failedFiles = new System.Collections.Concurrent.ConcurrentBag<string>();
		sw.Start();
		foreach (var kv in UnwriteFiles)
		{
			if (kv.Key == "drv3_data/version")
			{
				continue;
			}
			var splitPath = kv.Value.Split('/');
			var dirPath = Path.Combine(Application.persistentDataPath, splitPath[0]);
			for (int i = 1; i < splitPath.Length; i++)
			{
				if (!Directory.Exists(dirPath))
				{
					Directory.CreateDirectory(dirPath);
				}
				dirPath += "/" + splitPath[i];
			}
			var filePath = Path.Combine(Application.persistentDataPath, kv.Value);
			var infomation = rfs.GetFileInfo(kv.Key).Hash.ToString();
			if (!hashList.ContainsKey(kv.Value))
			{
				hashList.Add(kv.Value, infomation);
			}
			else
			{
				hashList[kv.Value] = infomation;
			}

			while (writeCounter > 8)
			{
				yield return null;
			}

			writeTasks.Add(Task.Run(() =>
			{
				Interlocked.Increment(ref writeCounter);
				try
				{
					File.WriteAllBytes(filePath, rfs.ReadAllBytes(kv.Key));
				}
				catch (Exception e)
				{
					Debug.Log("Write All Byte Fail :" + e.Message);
					Debug.LogException(e);
					failedFiles.Add(kv.Value);
				}
				Interlocked.Decrement(ref writeCounter);
			}));

			if (++cnt % updateInterval == 0)
			{
				redrawGauge($"3/{progressTotal}", (int)(cnt / fileCount * total), total);
				yield return null;
			}
		}

		while (writeTasks.Any(t => !t.IsCompleted))
		{
			yield return null;
		}

		sw.Stop();
		Debug.Log($"DataSetup: {sw.ElapsedMilliseconds / 1000f}s");

		foreach (var failed in failedFiles)
		{
			hashList.Remove(failed);
		}

		// hash一覧の情報を記録する
		File.WriteAllLines(hashListPath, hashList.Select(kv => ZString.Format("{0}:{1}", kv.Key, kv.Value)));
		if (failedFiles.IsEmpty)
		{
			File.WriteAllBytes(versionFilePath, rfs.ReadAllBytes("drv3_data/version"));
		}
	}

	// urlスキームで指定されたURLがもしあれば、そこから始める
	private string getStartUrl()
	{
		string url = null;
		if (!string.IsNullOrEmpty(StartUrl))
		{
			url = StartUrl;
		}

		if (UrlSchemeReceiver.HasUrlScheme())
		{
			url = UrlSchemeReceiver.GetUrlScheme();
		}

		if (Assets.UrlSchemeReceiver.UrlSchemeReceiver.OpenFromUrlScheme)
		{
			url = Assets.UrlSchemeReceiver.UrlSchemeReceiver.OpenUrl;
		}

		if (url != null)
		{
			TextMarker marker = Marker.D("URLが指定されました, url={0}");
			marker = marker.Format(url);
			Debug.Log(marker.Text);
		}
		else
		{
			url = "TitlePage?omake=success";
		}
		return url;
	}

	private void setupDebugFunction()
	{
	}


	private IEnumerator initializeAssetbunldeUI()
	{
		Debug.Log(ResourceCache.PlatformDir());
		var assetbundlePaths = new[]
		{
			$"maingamescene/common.ab",
			$"maingamescene/2dscenes.ab",
		};

		foreach (var abPath in assetbundlePaths)
		{
			var path = string.Format("{0}/{1}", ResourceCache.PlatformDir(), abPath);
			var file = RogueFileSystem.Instance.GetFileInfo(path);

			if (file != null)
			{
				Debug.Log(file.PackFilePath);
				var loadTask = AssetBundle.LoadFromFileAsync(file.PackFilePath, 0, (ulong)file.Position);
				yield return loadTask;
				if (abPath.Contains("common"))
				{
					loadTask.assetBundle.LoadAsset<ShaderVariantCollection>("DraShaderVariants").WarmUp();
				}
			}
			else
			{
				Debug.LogError($"{abPath} ファイルが見つからなかった");
			}
		}
	}

	// 下記の関数はモバイルで使用

	// FPSの設定
	private void SettingDefaultFPS()
	{
		if(DRAOptionDataManager.Instance.HasKey("FPS"))
		{
			var nowFPS = DRAOptionDataManager.Instance.GetInt("FPS", 0);
			GameSetting.SettingFrameRate(nowFPS);
		}
	}

	// 解像度の設定
	private void SettingDefaultResolution()
	{
		CamScaler.Instance.SetDefaultResolution();	// 解像度比率
		GameSetting.SettingDefaultResolution(); // 解像度の設定
	}

	public enum Mode
	{
		Initializing,
		WaitForTap,
	}
}
