/*
 * Drives Browser and AppBrowser through the frame loop. GoTo takes a query string and a
 * PageOption; Back and ClearHistory act on the kept history; ShowModal's promise receives the
 * modal's answer or an error. The back button follows the page history until a ScreenLocker modal
 * is open, and then it closes that modal. Each test starts from World.Reset with its own
 * persistent-data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// pages and modals through Browser (a page's query and history, a modal's answer to its caller), and the back button
// AppBrowser's header shows by the page history and ScreenLocker's modal.
public class BrowserTests
{
	public BrowserTests()
	{
		World.Reset();
		// The Guid gives every test instance its own folder, so saves never carry over between
		// tests.
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "browser-tests-" + Guid.NewGuid().ToString("N")));
	}

	[Fact]
	public void GoToPassesQueryKeepsHistoryAndBackReturns()
	{
		var done = false;
		Browser.GoTo("EmptyPage?n=1&name=a");
		// With Fade the promise resolves only once the fade ends, so after 5 frames done is still
		// false and after 90 more it is true.
		Browser.GoTo("EmptyPage?n=2", new PageOption { Fade = true }).Then(() => done = true);
		Loop.Run(5);
		Assert.False(done);
		Loop.Run(90);
		Assert.True(done);
		var history = Browser.Instance.GetHistory();
		Assert.Equal(2, history.Count);
		Assert.Equal(1, history[0].Option.GetIntParam("n"));
		Assert.Equal("a", history[0].Option.GetStringParam("name"));
		Assert.Null(history[1].Option.GetStringParam("name"));
		Assert.Equal(2, history[1].Option.GetIntParam("n"));
		Assert.True(Browser.ExistPage("EmptyPage"));
		Assert.False(Browser.Instance.Fader.IsFading);

		// The first Back removes the n=2 entry, leaving one history entry and one page under
		// PageRoot; a second Back with a single entry keeps that entry.
		Browser.Back();
		Loop.Run(3);
		Assert.Single(Browser.Instance.GetHistory());
		Assert.Equal(1, Browser.Instance.PageRoot.transform.childCount);
		Browser.Back();
		Loop.Run(3);
		Assert.Single(Browser.Instance.GetHistory());

		// ClearHistory drops the earlier entries, so only the new n=3 entry remains.
		Browser.GoTo("EmptyPage?n=3", new PageOption { ClearHistory = true });
		Loop.Run(3);
		Assert.Single(Browser.Instance.GetHistory());
		Assert.Equal(3, Browser.Instance.GetHistory()[0].Option.GetIntParam("n"));
	}

	[Fact]
	public void ModalResultReachesTheCallersPromise()
	{
		bool? answer = null;
		var option = new ModalOption { Param = new YesNoDialogueOption { yesNoWindowType = YesNoWindowType.Square, Message = "?" } };
		Browser.ShowModal<bool>("YesNoDialogueModal", option).Then(yes => answer = yes);
		Loop.Step();
		Assert.True(Browser.ExistModal("YesNoDialogueModal"));
		var modal = UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>();
		modal.Square.YesButton.onClick.Invoke();
		Loop.Run(90); // the button's listener and the closing animation's end, as Data/Prefabs/YesNoDialogueModal.txt wires them
		Assert.True(answer);
		Assert.False(Browser.ExistModal("YesNoDialogueModal"));

		// An unknown modal name rejects the promise without a frame being stepped, so error is
		// already set by the next line.
		Exception error = null;
		Browser.ShowModal("NoSuchModal").Catch(e => error = e);
		Assert.NotNull(error);
	}

	[Fact]
	public void BackButtonFollowsPageHistoryThenTheScreenLockerModal()
	{
		Browser.GoTo("EmptyPage?n=1");
		Browser.GoTo("EmptyPage?n=2");
		Loop.Run(3);
		var app = MonoSingleton<AppBrowser>.Instance;
		Assert.False(app.IsBackButton()); // EmptyPage hides it on the top layer
		// Each IsBackButton check that follows a change is preceded by ReleaseBackButton and Start
		// on the AppBrowser.
		app.ReleaseBackButton();
		app.Start();
		Assert.True(app.IsBackButton()); // the page layer: history and ShowBackButton
		app.OnBackButtonClick();
		Loop.Run(3);
		Assert.Single(Browser.Instance.GetHistory());
		app.ReleaseBackButton();
		app.Start();
		Assert.False(app.IsBackButton()); // no earlier page

		var target = new GameObject("locked");
		GameObject closed = null;
		ScreenLocker.Modal(target, ScreenLocker.Option.Modal).Then(go => closed = go);
		ScreenLocker.Lock();
		app.Start();
		Assert.True(MonoSingleton<ScreenLocker>.Instance.HasModal());
		Assert.True(app.IsBackButton()); // the modal layer: back closes the modal
		// On the modal layer, back closes the ScreenLocker modal and resolves its promise with the
		// target object, while the Lock stays in place until Unlock.
		app.OnBackButtonClick();
		Assert.Same(target, closed);
		Assert.False(MonoSingleton<ScreenLocker>.Instance.HasModal());
		Assert.True(MonoSingleton<ScreenLocker>.Instance.Blocker.activeSelf); // still locked
		ScreenLocker.Unlock();
		Assert.False(MonoSingleton<ScreenLocker>.Instance.Blocker.activeSelf);

		ScreenLocker.Modal(new GameObject("noback"), new ScreenLocker.Option { ShowBackButton = false });
		app.Start();
		Assert.False(app.IsBackButton());
	}
}
