/*
 * Runs the drama-event and casino views against a FakeEngine. Each test feeds UpdateFrames through
 * engine_.Frame and reads what the client sends back. The constructor sets the view list before
 * GameManager.Init, then accepts the link and turns on DrNativeEnabled. Event requests go through
 * DraEventDramaView.PlayEventRequest, whose Done callback gets the outcome. Dispose puts back the
 * flag and the view list, since both are static.
 */
using System;
using System.IO;
using System.Linq;
using Msg;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using D = Msg.DraEventDrama.Types;

public class MessageViewTests : IDisposable
{
	readonly FakeEngine engine_;

	public MessageViewTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "view-tests"));
		World.Reset();
		UnicomBase.TimeoutMilliseconds = 10000;
		engine_ = new FakeEngine();
		GameManager.GameViewList = new[] { "DraEventDramaView", "CasinoTitleView" };
		GameManager.Instance.Init();
		engine_.Accept();
		// The engine over TCP answers event requests as the native one does.
		GameSetting.DrNativeEnabled = true;
	}

	public void Dispose()
	{
		Application.Quit();
		engine_.Dispose();
		GameSetting.DrNativeEnabled = false;
		GameManager.GameViewList = new[] { "DraEventDramaView" };
	}

	// The event tables the drama view's Ready frame loads: one tutorial event.
	static void LoadTutorialEvent()
	{
		// Each table is a CSV string whose first row is its header. The friend and danran tables
		// have headers only, and the tutorial table maps flag 1 to tut000.
		var events = MonoSingleton<EventManager>.Instance;
		events.FriendTable = events.DanranTable = "Flag,Id";
		events.HappenPropertyTable = "Rank,Prob,Add,Max\nA,1,0,1\nB,1,0,1\nC,1,0,1\nEaster,1,0,1";
		events.TutorialTable = "Flag,Id\n1,tut000";
	}

	/// <summary>
	/// Builds a frame whose drama block has the given mode. The optional callback fills in the
	/// rest.
	/// </summary>
	static UpdateFrame Drama(D.Mode mode, Action<DraEventDrama> set = null)
	{
		var frame = new UpdateFrame();
		frame.DraEventDrama.Mode = mode;
		set?.Invoke(frame.DraEventDrama);
		return frame;
	}

	/// <summary>
	/// Stores each character as its UTF-16 code, so "tut000" becomes 116, 117, 116, 48, 48, 48.
	/// </summary>
	static UnicodeString Text(string s)
	{
		var u = new UnicodeString();
		u.Codes.AddRange(s.Select(c => (int)c));
		return u;
	}

	[Fact]
	public void DramaEventIsRequestedSendsPadDataWhileRunningAndResolvesWithItsResults()
	{
		LoadTutorialEvent();
		// The Ready frame lists tut000 under hash 77, which is what lets the request below find
		// it.
		engine_.Frame(Drama(D.Mode.Ready, d => d.EventsData.Add(new D.EventPair { Hash = 77, DraEvent = new DraEvent { Name = Text("tut000") } })));
		Assert.True(DraEventDramaView.IsActive);
		DraEventDramaView.RequestResult result = DraEventDramaView.RequestResult.None;
		DraEventDramaView.PlayEventRequest("tut000").Done(r => result = r);
		Assert.True(DraEventDramaView.IsRunEvent);

		var sent = engine_.Frame(Drama(D.Mode.RunEvent));
		// The play request carries the hash, not the name, and one pad-data frame goes out while
		// the event runs.
		Assert.Equal(77, sent.OfType<DraEventDramaRequest>().Single(r => r.EventPlayReq != 0).EventPlayReq);
		Assert.Single(sent.OfType<UpdateFrameData>());

		engine_.Frame(Drama(D.Mode.Ready, d =>
		{
			d.EventResult = D.Result.Fail;
			d.PlayedEventName = Text("tut000");
			d.Parameters.Add(new D.ParamPair { Param = D.Param.ParamStr, Value = 5 });
		}));
		Assert.False(DraEventDramaView.IsRunEvent);
		Assert.Empty(engine_.Frame(Drama(D.Mode.Ready)).OfType<UpdateFrameData>());
		// The request reports Success because the event ran to its end. The engine's own Fail is
		// kept separately in Result.
		Assert.Equal(DraEventDramaView.RequestResult.Success, result);
		Assert.Equal(D.Result.Fail, DraEventDramaView.Result);
	}

	[Fact]
	public void RequestsWaitForTheEngineNeedAKnownEventAndABattlePausesTheEvent()
	{
		LoadTutorialEvent();
		// With the drama mode at None, the request resolves at once as EngineNotReady.
		engine_.Frame(Drama(D.Mode.None));
		DraEventDramaView.RequestResult result = DraEventDramaView.RequestResult.None;
		DraEventDramaView.PlayEventRequest("tut000").Done(r => result = r);
		Assert.Equal(DraEventDramaView.RequestResult.EngineNotReady, result);

		engine_.Frame(Drama(D.Mode.Ready, d => d.EventsData.Add(new D.EventPair { Hash = 9, DraEvent = new DraEvent { Name = Text("tut000") } })));
		// A name missing from the last Ready list resolves as HashNotFound.
		DraEventDramaView.PlayEventRequest("other").Done(r => result = r);
		Assert.Equal(DraEventDramaView.RequestResult.HashNotFound, result);

		DraEventDramaView.PlayEventRequest("tut000").Done(r => result = r);
		// StartBattle during a running event pauses it. The request resolves as Pause and no pad
		// data is sent until Resume.
		engine_.Frame(Drama(D.Mode.RunEvent, d => d.StartBattle = true));
		Assert.True(DraEventDramaView.IsPaused);
		var paused = engine_.Frame(Drama(D.Mode.RunEvent));
		Assert.Equal(DraEventDramaView.RequestResult.Pause, result);
		Assert.Empty(paused.OfType<UpdateFrameData>());
		DraEventDramaView.Resume();
		Assert.False(DraEventDramaView.IsPaused);
		Assert.Single(engine_.Frame(Drama(D.Mode.RunEvent)).OfType<UpdateFrameData>());
		engine_.Frame(Drama(D.Mode.Ready, d => d.PlayedEventName = Text("tut000")));
		Assert.False(DraEventDramaView.IsRunEvent);
	}

	[Fact]
	public void CasinoViewFollowsTheActiveMinigameAndShowsTheCurtainWhileActive()
	{
		var view = GameManager.Instance.GetGameView<CasinoTitleView>();
		var contents = view.transform.GetChild(0).gameObject;
		var frame = new UpdateFrame();
		// With Monolith at Ready and TowaRun at LoadStart, the view takes LoadStart, turns active,
		// shows its first child and raises the curtain.
		frame.Monolith.CasinoTitle.Mode = CasinoTitle.Types.Mode.EStatusReady;
		frame.TowaRun.CasinoTitle.Mode = CasinoTitle.Types.Mode.EStatusLoadStart;
		engine_.Frame(frame);
		Assert.Equal(CasinoTitle.Types.Mode.EStatusLoadStart, view.GetMode());
		Assert.True(view.GetState().Active && contents.activeSelf);
		Assert.True(view.GetState().AppBrowserState.ShowCurtain.Value);

		// A frame with no casino block returns the view to Non and hides it.
		engine_.Frame(new UpdateFrame { IsRpg = true });
		Assert.Equal(CasinoTitle.Types.Mode.EStatusNon, view.GetMode());
		Assert.False(view.GetState().Active || contents.activeSelf);
	}
}
