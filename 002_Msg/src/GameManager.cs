/*
 * Drives the game's per-frame loop as a singleton. Init picks a memory or TCP connection from
 * GameSetting.DrNativeEnabled, loads each named view under the browser's view holder, and sets
 * language and fonts before marking itself initialized. Each Update after that packs controller,
 * virtual pad, joystick and touch input into an UpdateFrameData and writes it to the connection
 * while the drama event runs, then lets the connection process its own traffic. Incoming frames
 * reach UpdateFrame, which passes them to the AppBrowser and then to each loaded view in load
 * order. Restart and the quit and dispose paths close the connection, and Restart reconnects
 * without reloading views.
 */
using Game;
using Google.ProtocolBuffers;
using Master;
using Msg;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.SceneManagement;

public class GameManager : SerializedMonoSingleton<GameManager> {
	// Default game view list
	public static String[] GameViewList = { "DraEventDramaView" };

	public TouchArea TouchArea;
	public ETCJoystick Joystick;

	public GameObject ObjectFolder;
	/// <summary>
	/// Created once by the first Init and kept across Restart; CreateUpdateFrameData reads and
	/// clears it every frame it builds.
	/// </summary>
	[HideInInspector]
	public VirtualInputManager VirtualInputManager;

	static public bool LogEnabled = false;
	static public bool ModeLogEnabled = false;
	static public bool ShowFrameApi = false;
	static public bool ShowMessageApi = false;
	/// <summary>
	/// When set, getProcessFrameCount returns 2 whatever time has passed.
	/// </summary>
	static public bool ForceFrameSkip = false;
	static public bool MemoryUsageLogEnabled = false;

	/// <summary>
	/// When false, Update hides and clears Unity's developer console every frame.
	/// </summary>
	static public bool unityDebugConsole = true;

	/// <summary>
	/// Takes effect only with DrNativeEnabled, where OnApplicationQuit then kills the current
	/// process.
	/// </summary>
	static public bool ForceEditorClose = false;

	/// <summary>
	/// Real-time stamp of the last statistics read; showConnectionStat waits at least one second
	/// past it.
	/// </summary>
	float lastReceiveLogAt_;

	// Update 呼出し間隔(1/60 s)
	const float SecondPerFrame = 1f / 60f;

	/// <summary>
	/// Upper bound on the steps getProcessFrameCount reports for one call; a longer gap is dropped
	/// rather than caught up.
	/// </summary>
	static public int MaxProcessFrame = 4;
	float lastProcessAt_;

	/// <summary>
	/// Null before Init and after any dispose; every use checks for null, so writes and updates are
	/// skipped while disconnected.
	/// </summary>
	UnicomBase unicom_;


	/// <summary>
	/// Copied unchanged into every UpdateFrameData; it stays -1 until something sets it.
	/// </summary>
	public int SelectNo = -1;


	/// <summary>
	/// Keyed by the names in GameViewList. GetGameView&lt;T&gt;() looks up typeof(T).Name, so it
	/// finds a view only when the component's class name equals its view name, and otherwise throws
	/// KeyNotFoundException.
	/// </summary>
	Dictionary<String, GameObject> gameViews_ = new Dictionary<string, GameObject>();
	/// <summary>
	/// Same views as gameViews_, in load order; UpdateFrame passes frames to them in this order.
	/// </summary>
	List<IGameView> gameViewList_ = new List<IGameView>();

	/// <summary>
	/// Caps rendering at 60 fps, the same rate as SecondPerFrame, and keeps ObjectFolder alive
	/// across scene loads.
	/// </summary>
	protected override void Awake() {
		base.Awake();
		Application.targetFrameRate = 60;
		DontDestroyOnLoad(ObjectFolder);
	}

	/// <summary>
	/// Disposes the current connection before Init(true) opens a new one; views and
	/// VirtualInputManager stay as they are.
	/// </summary>
	public void Restart() {
		if (unicom_ != null) {
			Debug.Log("Send ApplicationQuit");
			unicom_.Dispose();
			unicom_ = null;
		}
		Init(true);
	}

	/// <summary>
	/// With restart set, creating VirtualInputManager and loading views are skipped because both
	/// survive from the first call. Calling with false a second time would load the views again and
	/// append duplicates to gameViewList_.
	/// </summary>
	public void Init(bool restart = false) {
		if (!restart) {
			VirtualInputManager = new VirtualInputManager();
		}

		// Dependency and package lists load only when downloads are enabled, before any resource
		// is created below.
		if (GameSetting.EnableDownload) {
			AppUtil.GetTitleDir();
			ResourceCache.SetDependencies(RogueFileSystem.Instance.ReadAllText("static/dependency.txt"));
			PkgResourceManager.Instance.SetSpcDependencies();
			PkgResourceManager.Instance.SetSpcIgnore();
			PkgResourceManager.Instance.SetFbxList();
		}

		// The connection type is chosen on every Init, so a Restart picks it up again from the
		// current setting.
		if (GameSetting.DrNativeEnabled) {
			unicom_ = new UnicomMemory();
		}
		else {
			unicom_ = new UnicomTcp();
		}
		unicom_.Start();

		if (!restart) {
			var browser = AppBrowser.Instance;
			foreach (var viewName in GameManager.GameViewList) {
				GameObject view = null;
				// view is set only if Done has already run the callback when the check below
				// executes; otherwise Init throws for this view name.
				ResourceCache.Create<GameObject>(viewName).Done(v => view = v);
				if (view == null) {
					throw new Exception("cannot load GameView " + viewName);
				}
				view.transform.SetParent(browser.ViewHolder.transform, false);
				view.transform.localPosition = Vector3.zero;
				view.SetActive(true);
				var gameView = view.GetComponent<IGameView>();
				gameView.GetState();
				gameViews_[viewName] = view;
				gameViewList_.Add(gameView);

				// With touch disabled the view stays registered and still receives UpdateView; it
				// is only deactivated.
				if (!GameSetting.TouchEnabled) {
					view.gameObject.SetActive(false);
				}
			}
		}

		// Both language settings come from the same key. Any key other than JP, US or ZH throws
		// here and leaves initialized_ false, so Update never sends frame data.
		GameSetting.Lang = LanguageKeyToLangType(CommonTextManager.CurrentUseLanguage);
		GameSetting.TextLang = LanguageKeyToLangType(CommonTextManager.CurrentUseLanguage);
		FontManager.Instance.SetProFont(GameSetting.Lang);

		DraEventDramaView.ChangeEventLangDramaRequest(DraEventDramaView.WrapToEngineLangEnum(CommonTextManager.CurrentUseLanguage));

		// Set last so Update skips input and connection work until every step above has succeeded.
		initialized_ = true;
	}

	/// <summary>
	/// Maps each supported LanguageKey to its LangType, with ZH going to ZhTw; any other key
	/// throws.
	/// </summary>
	public static Master.LangType LanguageKeyToLangType(LanguageKey langKey) {
		switch (langKey) {
			case LanguageKey.JP: return global::Master.LangType.Ja;
			case LanguageKey.US: return global::Master.LangType.Us;
			case LanguageKey.ZH: return global::Master.LangType.ZhTw;
			default: throw new Exception("LangType Not found.");
		}
	}

	public T GetGameView<T>() where T : UnityEngine.Component {
		return gameViews_[typeof(T).Name].GetComponent<T>();
	}

	/// <summary>
	/// name must be a key taken from GameViewList; a missing name throws KeyNotFoundException.
	/// </summary>
	public T GetGameView<T>(string name) where T : UnityEngine.Component {
		return gameViews_[name].GetComponent<T>();
	}

	public List<IGameView> GameViews => gameViewList_;

	/// <summary>
	/// In native mode with ForceEditorClose set, the process is killed first; otherwise the
	/// connection is disposed and cleared.
	/// </summary>
	private void OnApplicationQuit() {
		if (GameSetting.DrNativeEnabled && ForceEditorClose) {
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
		if (unicom_ != null) {
			Debug.Log("Send ApplicationQuit");
			unicom_.Dispose();
			unicom_ = null;
		}
	}

	/// <summary>
	/// Repeated calls do nothing once unicom_ is null; after this, WriteMessage drops messages
	/// until Restart.
	/// </summary>
	public void UnicomDispose() {

		if (unicom_ == null) {
			return;
		}

		Debug.Log("Force unicom dispose");
		unicom_.Dispose();
		unicom_ = null;
	}

	/// <summary>
	/// The memory log, the delayed asset release and the debug time-scale keys run even before
	/// Init, while frame input, connection updates and statistics wait for initialized_.
	/// </summary>
	void Update() {
		LogMemoryUsage();

		// Fires once, three game seconds after releaseUnusedAssetsAt_, while
		// isReleaseUnusedAssets_ is set; clearing the flag stops it repeating.
		if (isReleaseUnusedAssets_ && releaseUnusedAssetsAt_ + 3f < Time.time) {
			Debug.Log("Release all");
			ResourceCache.ReleaseAll(10);
			isReleaseUnusedAssets_ = false;
		}

		// H, or G or Fire held, runs time at 10x, and H also ORs 2 into the raw HID buttons.
		// timescaleChanged_ limits the reset to 1 to a single frame, so a time scale set elsewhere
		// is not overwritten every frame.
		if (GameSetting.DebugSpeedUpEnabled) {
			if (Input.GetKey(KeyCode.H)) {
				Time.timeScale = 10;
				timescaleChanged_ = true;
				var button = HidControllerBase<HidController>.HidInput.Button;
				button.SetRawButtons(button.GetRawButtons() | 2);
			}
			else if (Input.GetKey(KeyCode.G) || Hid.Hold(Hid.Code.Fire)) {
				Time.timeScale = 10;
				timescaleChanged_ = true;
			}
			else if (timescaleChanged_) {
				Time.timeScale = 1;
				timescaleChanged_ = false;
			}
		}

		if (!initialized_) {
			return;
		}

		// Input goes out only while the drama event is active, running, unpaused and not fading;
		// the connection is still updated otherwise.
		if (DraEventDramaView.IsActive && DraEventDramaView.IsRunEvent && !DraEventDramaView.IsPaused && !DraEventDramaView.IsFading) {
			// START
			WriteMessage(CreateUpdateFrameData());
		}
		if (unicom_ != null) {
			unicom_.OnUpdate();
		}
		showConnectionStat();

		// One-shot debug requests: each runs once and clears its own setting.
		if (GameSetting.ILoggerEnabled) {
			GameDebugMenuListener.EnableLogging();
			GameSetting.ILoggerEnabled = false;
		}
		if (GameSetting.ITouchableEnabled) {
			GameDebugMenuListener.ShowRaycast();
			GameSetting.ITouchableEnabled = false;
		}

		if (!unityDebugConsole) {
			Debug.developerConsoleVisible = false;
			Debug.ClearDeveloperConsole();
		}
	}

	/// <summary>
	/// Runs at most once per real-time second, using realtimeSinceStartup so the time scale has no
	/// effect on it. The average uses integer division: 10 messages totalling 1005 bytes log avg
	/// size=100.
	/// </summary>
	void showConnectionStat() {
		if (unicom_ == null || Time.realtimeSinceStartup < lastReceiveLogAt_+1) {
			return;
		}
		var recv = unicom_.GetStatistics();
		int receiveCount = recv.Item1;
		int receiveSize = recv.Item2;
		lastReceiveLogAt_ = Time.realtimeSinceStartup;
		if (receiveCount > 0) {
			
			if (LogEnabled) {
				Debug.LogFormat("Receive count={0}, size={1}, avg size={2}",
					receiveCount, receiveSize, receiveSize / receiveCount);
			}
			receiveCount = 0;
			receiveSize = 0;
			lastReceiveLogAt_ = Time.realtimeSinceStartup;
		}
	}


	/// <summary>
	/// Turns elapsed time into 60 Hz steps and advances lastTime by whole steps so the remainder
	/// carries over. A 0.05 s gap gives 3 steps and lastTime advances 0.05. A 0.2 s gap rounds to
	/// 12, above a maxProcessFrame of 4, so 4 is returned and lastTime jumps to now, dropping the
	/// backlog. A 0.005 s gap rounds to 0, so lastTime stays put but 1 is returned.
	/// </summary>
	static private int getProcessFrameCount(float now, ref float lastTime, int maxProcessFrame) {
		var r = Mathf.RoundToInt((now - lastTime) / SecondPerFrame);
		if (r > maxProcessFrame) {
			r = maxProcessFrame;
			lastTime = now;
		}
		else {
			lastTime = lastTime + r * SecondPerFrame;
		}
		if (r < 1) r = 1;
		if (ForceFrameSkip) r = 2;
		return r;
	}

	/// <summary>
	/// A null message throws; with no connection the message is dropped without notice.
	/// </summary>
	public void WriteMessage(Google.ProtocolBuffers.Message msg) {
		if (msg == null) {
			throw new NullReferenceException("WriteMessage cant send null message");
		}
		unicom_?.WriteMessage(msg);
	}

	public void DrawFrame(DrawFrame mes) {
		return;
	}

	/// <summary>
	/// Logs only FrameStart entries, and only when ShowFrameApi is set.
	/// </summary>
	public void FrameInfo(FrameInfo.Types.Type type, string name) {
		if (!ShowFrameApi) return;

		if (type == Msg.FrameInfo.Types.Type.FrameStart) {
			Debug.LogFormat("[FrameInfo]{0}", name);
		}
	}

	public UpdateFrame LastUpdateFrame { get; private set; }
	/// <summary>
	/// The AppBrowser receives each frame before the views do.
	/// </summary>
	public void UpdateFrame(UpdateFrame mes) {
		MonoSingleton<AppBrowser>.Instance.GameUpdate(mes);
		foreach (var gameView in gameViewList_) {
			gameView.UpdateView(mes);
		}
	}

	/// <summary>
	/// Packs held inputs into one bit mask: Up 1, Down 2, Left 4, Right 8, Attack 16, l1 32, l2 64,
	/// Dash 128, Jump 512, Fire 1024, stick directions from 4096 to 524288, and l3, TouchPad, r4
	/// and r3 from 1048576 to 8388608; 256 and 2048 are not set here. Each source adds its own
	/// power of two, so sums never carry: Up with Attack held gives 17.
	/// </summary>
	UpdateFrameData CreateUpdateFrameData() {
		var inputData = new UpdateFrameData();
		uint keyUserInput = 0;
		if (Hid.Arrow.Up) {
			keyUserInput++;
		}
		if (Hid.Arrow.Down) {
			keyUserInput += 2;
		}
		if (Hid.Arrow.Left) {
			keyUserInput += 4;
		}
		if (Hid.Arrow.Right) {
			keyUserInput += 8;
		}
		if (Hid.Hold(Hid.Code.Attack)) {
			keyUserInput += 16;
		}
		if (Hid.Hold(Hid.Code.l1)) {
			keyUserInput += 32;
		}
		if (Hid.Hold(Hid.Code.l2)) {
			keyUserInput += 64;
		}
		if (Hid.Hold(Hid.Code.Dash)) {
			keyUserInput += 128;
		}
		if (Hid.Hold(Hid.Code.Jump)) {
			keyUserInput += 512;
		}
		if (Hid.Hold(Hid.Code.Fire)) {
			keyUserInput += 1024;
		}
		if (Hid.LeftStick.Up) {
			keyUserInput += 4096;
		}
		if (Hid.LeftStick.Down) {
			keyUserInput += 8192;
		}
		if (Hid.LeftStick.Left) {
			keyUserInput += 16384;
		}
		if (Hid.LeftStick.Right) {
			keyUserInput += 32768;
		}
		if (Hid.RightStick.Up) {
			keyUserInput += 65536;
		}
		if (Hid.RightStick.Down) {
			keyUserInput += 131072;
		}
		if (Hid.RightStick.Left) {
			keyUserInput += 262144;
		}
		if (Hid.RightStick.Right) {
			keyUserInput += 524288;
		}
		if (Hid.Hold(Hid.Code.l3)) {
			keyUserInput += 1048576;
		}
		if (Hid.Hold(Hid.Code.TouchPad)) {
			keyUserInput += 2097152;
		}
		if (Hid.Hold(Hid.Code.r4)) {
			keyUserInput += 4194304;
		}
		if (Hid.Hold(Hid.Code.r3)) {
			keyUserInput += 8388608;
		}
		inputData.PadLeftAxisX = Hid.LeftStick.AxisX;
		// Both stick Y axes are sent with the sign flipped.
		inputData.PadLeftAxisY = -Hid.LeftStick.AxisY;
		inputData.PadRightAxisX = Hid.RightStick.AxisX;
		inputData.PadRightAxisY = -Hid.RightStick.AxisY;

		// padButton info.
		uint keyUserInputForPadStateEffect = 0;

		// True only on the frame F9 goes down, not while it is held.
		inputData.DebugShowStatus = Input.GetKeyDown(KeyCode.F9);

		// Get Virtual Input
		inputData.PadData = (int)VirtualInputManager.GameUpdatePad(keyUserInput);
		// The virtual pad is added to left X but is subtracted from left Y, matching the negated
		// sign above.
		inputData.PadLeftAxisX += VirtualInputManager.PadLeftAxisX;
		inputData.PadLeftAxisY -= VirtualInputManager.PadLeftAxisY;

		var mouseInput = keyUserInputForPadStateEffect;

		// Get X-Z Mouse Action movement.
		inputData.MouseButtonData = (int)VirtualInputManager.GameUpdateMouse(mouseInput);

		// タッチパッドなし端末
		if (Joystick && Joystick.gameObject.activeInHierarchy) {
			// バーチャルパッド
			if (Joystick.isActiveAndEnabled) {
				// An active on-screen joystick replaces the left axis outright, discarding the HID
				// and virtual pad values summed above, with Y negated the same way.
				inputData.PadLeftAxisX = Joystick.axisX.axisValue;
				inputData.PadLeftAxisY = -Joystick.axisY.axisValue;
			}

			// カメラドラッグ
			if (TouchArea.Pushing && !TouchArea.Pushed) {
				// Offset from the touch's start position, not from the previous frame.
				inputData.MouseMoveX =
					TouchArea.CurrentPosition.x - TouchArea.StartPosition.x;
				inputData.MouseMoveY =
					TouchArea.CurrentPosition.y - TouchArea.StartPosition.y;
			}
		}
		// タッチパッドあり端末
		else {
			// Without the joystick, the absolute native cursor position is sent instead of a drag
			// offset.
			inputData.MousePosX = TouchArea.CurrentNativeCursorPositon.x;
			inputData.MousePosY = TouchArea.CurrentNativeCursorPositon.y;
		}

		if (TouchArea.Pushing) {
			inputData.CameraTouch = true;
			// Camera movement is the per-frame change from PrevPosition with Y inverted;
			// CameraTouch is false whenever nothing is pushed.
			inputData.CameraMoveX = TouchArea.CurrentPosition.x - TouchArea.PrevPosition.x;
			inputData.CameraMoveY = -(TouchArea.CurrentPosition.y - TouchArea.PrevPosition.y);
		}
		else {
			inputData.CameraTouch = false;
		}

		inputData.SelectNo = SelectNo;

		// TrialClearOnce sets AutoAnswer for a single frame and is then cleared, while TrialClear
		// keeps it set every frame.
		if (GameSetting.TrialClearOnce || GameSetting.TrialClear) {
			inputData.AutoAnswer = true;
			GameSetting.TrialClearOnce = false;
		}

		// clearInputData
		VirtualInputManager.ClearInputData();

		return inputData;
	}

	float lastReleaseAt_;
	/// <summary>
	/// Calls ReleaseAll(-1) at most once per 600 game seconds; earlier calls return at once.
	/// </summary>
	void releaseMemory() {
		if (Time.time < lastReleaseAt_ + (60 * 10)) {
			return;
		}
		lastReleaseAt_ = Time.time;
		ResourceCache.ReleaseAll(-1);
	}

	float lastMemoryUsageLogAt_;
	/// <summary>
	/// When enabled, logs at most every 10 game seconds. Byte counts are divided by 1048576 and
	/// printed zero-padded, so 12.34 MB shows as 0012.3.
	/// </summary>
	public void LogMemoryUsage() {
		if (!MemoryUsageLogEnabled) {
			return;
		}
		if (Time.time < lastMemoryUsageLogAt_ + 10) {
			return;
		}
		lastMemoryUsageLogAt_ = Time.time;
		var toMB = 1024.0 * 1024.0;
		double reserved = Profiler.GetTotalReservedMemoryLong() / toMB;
		double allocated = Profiler.GetTotalAllocatedMemoryLong() / toMB;
		double unused = Profiler.GetTotalUnusedReservedMemoryLong() / toMB;
		double mono = Profiler.GetMonoHeapSizeLong() / toMB;
		double monoUsed = Profiler.GetMonoUsedSizeLong() / toMB;
		double graphic = Profiler.GetAllocatedMemoryForGraphicsDriver() / toMB;
		double abtotal = logMemoryUsageAssetList() / toMB;
		Debug.LogFormat("MemoryUsageLog: {0:0000.0}, mem={1:0000.0}/{2:0000.0}, mono={3:0000.0}/{4:0000.0}, graphic={5:0000.0} ab={6:0000.0}",
			Time.time, allocated, reserved, monoUsed, mono, graphic, abtotal);
	}

	/// <summary>
	/// Writes each loaded asset bundle's name, reference count and load time to the console and
	/// returns the sum of their FileSize in bytes; other resource types are skipped.
	/// </summary>
	long logMemoryUsageAssetList() {
		long totalSize = 0;
		foreach (var each in ResourceCache.Instance.LoadedResources.Values) {
			if (each is ResourceCache.AssetBundleResource) {
				var value = each as ResourceCache.AssetBundleResource;
				Console.WriteLine(string.Format("ResourceAB:{0}:({1})@{2}", value.Name, value.RefCount, value.LastLoadTime));
				totalSize += value.FileSize;
			}
		}
		return totalSize;
	}

	bool isReleaseUnusedAssets_;
	float releaseUnusedAssetsAt_;
	/// <summary>
	/// Releases right away with ReleaseAll(30) rather than through the timed path in Update.
	/// </summary>
	public void ReleaseUnusedAssetDelay() {
		Debug.Log("Release all imediate");
		ResourceCache.ReleaseAll(30);
	}

	bool initialized_;

	bool timescaleChanged_;

	/// <summary>
	/// Only native mode forwards pause changes.
	/// </summary>
	private void OnApplicationPause(bool pause) {
		if (GameSetting.DrNativeEnabled) {
			Debug.Log($"OnApplicationPause: pause = {pause}");
			Dangan3Win.OnApplicationPause(pause);
		}
	}

}

/// <summary>
/// Serializable snapshot of a view: whether it is active, plus its browser state, which starts as a
/// new AppBrowserState.
/// </summary>
[Serializable]
public class GameViewState {
	public bool Active;
	public AppBrowserState AppBrowserState = new AppBrowserState();
}
