using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Google.ProtocolBuffers;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Plays the engine's side of UnicomTcp on loopback: the test writes the engine's records and reads Unity's replies.
sealed class FakeEngine : IDisposable
{
	readonly TcpListener listener_ = new TcpListener(IPAddress.Loopback, 12000);
	TcpClient client_;
	BinaryReader reader_;
	int pending_;

	public FakeEngine() { listener_.Start(); }

	public void Accept()
	{
		client_ = listener_.AcceptTcpClient();
		reader_ = new BinaryReader(client_.GetStream());
	}

	// One record per message; UnicomTcp answers each one with a batch.
	public void Send(params Message[] messages)
	{
		var s = client_.GetStream();
		foreach (var m in messages)
		{
			var body = new byte[m.SerializedSize];
			m.WriteTo(body, 0, body.Length);
			var name = Encoding.UTF8.GetBytes(m.GetType().FullName);
			var w = new BinaryWriter(s);
			w.Write(4 + name.Length + 4 + body.Length);
			w.Write(name.Length);
			w.Write(name);
			w.Write(body.Length);
			w.Write(body);
			pending_++;
		}
	}

	// Unity's replies to everything sent so far (and `unasked` batches more), in order.
	public List<Message> Replies(int unasked = 0)
	{
		pending_ += unasked;
		var list = new List<Message>();
		for (; pending_ > 0; pending_--)
		{
			var batch = new BinaryReader(new MemoryStream(reader_.ReadBytes(reader_.ReadInt32())));
			while (batch.BaseStream.Position < batch.BaseStream.Length)
			{
				batch.ReadInt32();
				var type = typeof(GameManager).Assembly.GetType(Encoding.UTF8.GetString(batch.ReadBytes(batch.ReadInt32())));
				var m = (Message)type.GetMethod("CreateInstance").Invoke(null, null);
				m.MergeFrom(batch.ReadBytes(batch.ReadInt32()));
				list.Add(m);
			}
		}
		return list;
	}

	// A frame as the engine sends it: the update, then FrameStart, which ends UnicomTcp.OnUpdate.
	public List<Message> Frame(Msg.UpdateFrame update)
	{
		Send(update, new Msg.FrameInfo { Type = Msg.FrameInfo.Types.Type.FrameStart, Name = "frame" });
		Loop.Step();
		return Replies();
	}

	public void Dispose()
	{
		client_?.Close();
		listener_.Stop();
	}
}

// Counts the frames that reach the views.
class ViewProbe : IGameView
{
	public readonly List<Msg.UpdateFrame> Frames = new List<Msg.UpdateFrame>();
	public GameViewState GetState() { return new GameViewState(); }
	public void UpdateView(Msg.UpdateFrame mes) { Frames.Add(mes); }
}

class RecordingMemory : UnicomMemory
{
	public readonly List<Message> Sent = new List<Message>();
	public override void WriteMessage(Message msg) { Sent.Add(msg); base.WriteMessage(msg); }
}

public class LinkTests : IDisposable
{
	[DllImport("Dangan3Win")] static extern int StartTcp(int port, int frames);
	[DllImport("Dangan3Win")] static extern void StopTcp();

	readonly List<string> log_ = new List<string>();

	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "link-tests-" + Guid.NewGuid().ToString("N"));

	public LinkTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", tmp_);
		World.Reset();
		PlayerPrefs.Reload();
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
		UnicomBase.TimeoutMilliseconds = 10000;
		GameSetting.UseNativeDataFromLocal = true; // as the selector leaves it without server data
		Environment.SetEnvironmentVariable("V3OUT", tmp_); // where LoadEnvConfig finds the engine's data
		Application.logMessageReceived += OnLog;
	}

	void OnLog(string message, string stack, LogType type) { lock (log_) log_.Add(message); }

	public void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		GameSetting.DrNativeEnabled = GameSetting.EnableDownload = false;
		Hid.Enabled = true;
		AudioManager.LogEnabled = PkgResourceManager.LogEnabled = CameraCaptureManager.LogEnabled = Msg.DebugLog.LogEnabled = false;
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		Environment.SetEnvironmentVariable("V3OUT", null);
		PlayerPrefs.Reload();
		if (Directory.Exists(tmp_)) Directory.Delete(tmp_, true);
	}

	bool Logged(string text, int waitMs = 5000)
	{
		for (int t = 0; ; t += 20)
		{
			lock (log_) if (log_.Contains(text)) return true;
			if (t >= waitMs) return false;
			Thread.Sleep(20);
		}
	}

	// From the boot with the selector's UseDLL and server data on: the title asks the engine for the drama view, the first
	// run's story and tutorial events are requested, played (the tutorial battle pauses one) and ended by the engine
	// stand-in; each event's file opens its art (the shipped map lists, blank bundles) and its lists reach the renderers,
	// audio, video and screen capture.
	bool LoggedPart(string text) { lock (log_) return log_.Any(m => m.Contains(text)); }

	// A first start with the engine link and server data, up to the title with the engine's drama view.
	internal static void StartToTheTitleWithTheEngine()
	{
		PlayerPrefs.SetInt("InitializeTitleSelector.UseDLL", 1);
		FilesAndDataTests.StartWithDownload();
		Program.Command("run 30");
		Program.Command("click FullScreenButton");
		Assert.True(Program.Command("wait ApplyingBtn 2000"));
		Program.Command("click ApplyingBtn");
		Assert.True(Program.Command("wait StartBtnImg 5000"));
		Program.Command("run 300"); // the title waits for the engine's drama view
	}

	[Fact]
	public void FirstRunStoryPlaysThroughTheEngineAndItsListsReachTheParts()
	{
		AudioManager.LogEnabled = PkgResourceManager.LogEnabled = CameraCaptureManager.LogEnabled = true;
		StartToTheTitleWithTheEngine();
		Program.Command("key Return");
		// The tutorial battle, won as the boot test wins it, resumes the paused event.
		BootTests.WinTutorialBattle();

		// Each event is recorded under the name the engine ended it with.
		var events = EventManager.Instance;
		foreach (var title in new[] { StoryEvent.Titles.BeginningOfTrainingCamp, StoryEvent.Titles.WelcomeToJabberwockIsland, StoryEvent.Titles.MonokumasSteak, StoryEvent.Titles.ChangeIntoSwimsuits })
			Assert.True(events.HasPlayedStoryEvent(title), title.ToString());
		Assert.True(events.HasPlayedTutorialEvent(TutorialEvent.Titles.EventBattle));
		Assert.True(events.HasPlayedTutorialEvent(TutorialEvent.Titles.TrainMode));
		Assert.False(DraEventDramaView.IsRunEvent);
		// The last event's lists: drawn objects, its BGM and movie, its file opened, the capture taken.
		Assert.Single(SpriteManager.Instance.ObjectPlaces.GetComponentsInChildren<SpriteInfo>());
		Assert.Single(Sprite3dManager.Instance.ObjectPlaces.GetComponentsInChildren<Sprite3dInfo>());
		Assert.Single(SpriteBurstManager.Instance.breakRootObject.GetComponentsInChildren<SpriteInfo>());
		Assert.Single(SpriteMojiManager.Instance.ObjectPlaces.GetComponentsInChildren<SpriteTextInfo>());
		Assert.Equal(6, SpriteTextManager.Instance.ObjectPlaces.GetComponentsInChildren<SpriteTextInfo>().Length); // "tut001"
		Assert.Equal(6, TextManager.Instance.ObjectPlaces.GetComponentsInChildren<TextInfo>().Length);
		Assert.Equal("tut001.spc/tut001", Assert.Single(ModelManager.Instance.ObjectPlaces.GetComponentsInChildren<ModelInfo>()).name);
		Assert.NotNull(GameObject.Find("RscMapSpriteManager(Clone)/m_root/RscMapSprite:0x1"));
		Assert.Single(LineManager.Instance.ObjectPlaces.GetComponentsInChildren<LineInfo>());
		Assert.True(LoggedPart("[AudioManager] cmd:MediaItemCommandPlay channel:0 filePath:`bgm_tut001`"));
		Assert.True(LoggedPart("[AudioManager] cmd:MediaItemCommandPlay channel:35 filePath:`tut001_voice`"));
		Assert.True(LoggedPart("[VideoManager] cmd:MediaItemCommandPlay filePath:`tut001.mp4`"));
		Assert.True(Logged("[FileAccessOpen] `tut001.spc`", 0));
		Assert.True(Logged("[ResvMessage][ScreenCaptureRequest] type:2 mode:0", 0));
		Assert.NotNull(CameraCaptureManager.Instance.ScreenCaptureTexture3D());
		// At its end the event closed its file, so its bundles left the HUD's list, and stopped its BGM, voice and movie.
		Assert.True(Logged("[CloseFile] filePath:`tut001.spc`\n", 0));
		Assert.DoesNotContain(ResourceCache.Instance.LoadedResources.Values, r => r is ResourceCache.AssetBundleResource && r.RefCount > 0 && r.Name.EndsWith("/tut001"));
		Assert.True(LoggedPart("[AudioManager] cmd:MediaItemCommandStop channel:0 "));
		Assert.True(LoggedPart("[AudioManager] cmd:MediaItemCommandStop channel:35 "));
		Assert.True(LoggedPart("[VideoManager] cmd:MediaItemCommandStop"));

		// A season event waits for its choice, which a tap on the drama view's button picks.
		var em = EventManager.Instance;
		var result = DraEventDramaView.RequestResult.None;
		DraEventDramaView.PlayEventRequest(em.SeasonEvents.Keys.First()).Done(r => result = r);
		Program.Command("run 40");
		Assert.True(result == DraEventDramaView.RequestResult.None);
		Program.Command("click AppBrowser(Clone)/ViewHolder/DraEventDramaView(Clone)/SuccessScriptAdvChoiceFull/CanvasGroup/Choice:3");
		Program.Command("run 40");
		Assert.Equal(3, em.CurrentChoice);
		Assert.True(result == DraEventDramaView.RequestResult.Success);
		Application.Quit();
		Assert.True(Logged("Release DLL"));
	}

	[Fact]
	public void StartRequestsAreAnsweredWithTheGamesPaths()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		var link = new RecordingMemory();
		link.Start();
		link.OnUpdate();
		link.OnUpdate();
		var env = link.Sent.OfType<Msg.LoadEnvConfigResponse>().Single();
		var cfg = link.Sent.OfType<Msg.LoadConfigResponse>().Single();
		Assert.Equal(Path.Combine(tmp_, "project"), env.HostPath); // the game's own data (UseNativeDataFromLocal) under V3OUT
		Assert.Equal(Application.persistentDataPath, cfg.SaveDataPath);
		Assert.Equal(AudioSystem.VoiceLangs.Jp, AudioSystem.VoiceLang);
		link.Dispose();
		Assert.True(Logged("Release DLL"));
		link.OnUpdate();
	}

	[Fact]
	public void RestartWithoutNativeUsesTcpAndTheEngineComesBack()
	{
		Assert.Equal(12000, StartTcp(0, 0));
		try
		{
			var gm = GameManager.Instance;
			gm.Init();
			var probe = new ViewProbe();
			gm.GameViews.Add(probe);
			Loop.Run(2);
			gm.Restart();
			Loop.Run(2);
			Assert.Equal(4, probe.Frames.Count);
			Application.Quit();
		}
		finally { StopTcp(); }
	}

	[Fact]
	public void EachRecordIsDispatchedAndAnsweredInOrder()
	{
		using var engine = new FakeEngine();
		GameManager.Instance.Init();
		engine.Accept();
		engine.Send(new Msg.LoadEnvConfig { HostPathRequest = 1 }, new Msg.LoadConfigResponse { IsAlphaVersion = true }, new Msg.LoadConfig { VoiceLanguage = 1 });
		var replies = engine.Frame(new Msg.UpdateFrame { IsRpg = true });
		Assert.Equal(new[] { "DraEventDramaRequest", "LoadEnvConfigResponse", "LoadConfigResponse" }, replies.Select(r => r.GetType().Name));
		Assert.True(Logged("Msg.LoadConfigResponse is not IMessageProcessor/IResponseMessageProcessor", 0));
		Assert.Equal(AudioSystem.VoiceLangs.En, AudioSystem.VoiceLang);
		Application.Quit();
	}
}
