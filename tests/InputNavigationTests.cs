/*
 * Drives the game's input paths under xunit: a test screen's history rows, a player slot counter
 * kept across a restart, the first-time options page moved by arrow keys, held-direction repeat in
 * the custom input module, SimpleGamePadCatcher's callbacks and default selection, and virtual pad
 * bits reaching the engine. Some tests run scripted scenes through Program.Start and
 * Program.Command, and others step Loop directly with keys set on InputState. The constructor
 * gives each test a fresh temp folder as persistent data and clears World, InputState and the
 * static gamepad lock so no test sees another's state.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class InputNavigationTests : System.IDisposable
{
	/// <summary>
	/// xunit builds one instance per test, so the Guid gives every test its own empty folder.
	/// </summary>
	readonly string data_ = Path.Combine(Path.GetTempPath(), "input-navigation-tests" + System.Guid.NewGuid());

	public InputNavigationTests()
	{
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		// Reload follows the path change, so prefs are read from this test's empty folder.
		PlayerPrefs.Reload();
		World.Reset();
		InputState.Clear();
		// The lock is static, so a test that locks the catcher would otherwise leave it set for
		// the next one.
		SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = false;
		Hid.Enabled = true;
		// a boot left unfinished by an earlier test leaves its sheet queue behind
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
	}

	public void Dispose()
	{
		// Puts back the platform cache that the catcher test replaces with Application.platform.
		GameSetting.CurrentPlatformCache = RuntimePlatform.Android;
		Hid.Enabled = true;
		PlayerPrefs.Reload();
		Directory.Delete(data_, true);
	}

	static string Row(Text text, string head)
	{
		foreach (var line in text.text.Split('\n'))
			if (line.StartsWith(head)) return line.Substring(head.Length).TrimEnd('\r');
		return null;
	}

	[Fact]
	public void TestScreenRecordsHistoryRows()
	{
		Program.Start("TestHidController");
		Program.Command("run 1");
		Program.Command("down Z");
		Program.Command("down D");
		var text = GameObject.Find("TestHidController").GetComponent<Text>();
		// The history row holds 32 cells. The newest cell is at the end: Z shows as 〇 on BR, D as
		// → on LS, and BD stays a full-width blank.
		Assert.Equal(32, Row(text, "BR:").Length);
		Assert.EndsWith("〇", Row(text, "BR:"));
		Assert.EndsWith("→", Row(text, "LS:"));
		Assert.EndsWith("　", Row(text, "BD:"));
		Program.Command("up Z");
		Program.Command("up D");
		// Once both keys are released, the row is the same after 30 frames and has moved one cell
		// left, with a blank pushed in, within 70.
		string idle = Row(text, "BR:");
		Program.Command("run 30");
		Assert.Equal(idle, Row(text, "BR:"));
		Program.Command("run 40");
		Assert.Equal(idle.Substring(1) + "　", Row(text, "BR:"));
	}

	[Fact]
	public void PlayerSlotCounterIsKeptAcrossRestartAndStartDeletesIt()
	{
		// Deleting the slot file first makes the count start from zero.
		PlayerSlot.DeleteFile();
		Program.Start("TestPlayerSlot");
		Program.Command("run 1");
		foreach (string key in new[] { "Z", "Z", "Z", "Tab", "Z" }) Program.Command("key " + key);
		var text = GameObject.Find("TestPlayerSlot").GetComponent<Text>();
		// Three Zs, Tab and one more Z give count:4, so Tab does not add to the counter.
		Assert.StartsWith("count:4", text.text);

		// Resetting World and reloading prefs before starting the scene again stands for an app
		// restart.
		World.Reset();
		PlayerPrefs.Reload();
		Program.Start("TestPlayerSlot");
		Program.Command("run 1");
		text = GameObject.Find("TestPlayerSlot").GetComponent<Text>();
		// The count comes back as 3, one below the 4 shown before, so the restored value is not
		// the live count from the final Z.
		Assert.StartsWith("count:3", text.text);
		Program.Command("key Space");
		// Space clears the count, and after a reload the counter key is gone, so GetInt falls back
		// to its default of -1.
		Assert.StartsWith("count:0", text.text);
		PlayerPrefs.Reload();
		Assert.Equal(-1, PrefsFormatter.GetInt("counter", -1));
	}

	[Fact]
	public void FirstOptionsAreMovedByArrowsAndAppliedByReturn()
	{
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120", "click StartButton" }) Program.Command(line); // the boot selector as it comes: the shipped sheet copies
		// wait returns false when the object doesn't show up within the given budget, which is why
		// each wait is asserted.
		Assert.True(Program.Command("wait Browser(Clone)/PageTop/YesNoDialogueModal(Clone) 3000000"));
		Program.Command("run 60");
		Program.Command("key Return");
		Assert.True(Program.Command("wait Browser(Clone)/PageRoot/DraFirstTimeOption(Clone) 600"));
		Program.Command("run 30");
		var page = Object.FindObjectOfType<DraFirstTimeOption>();
		// Only the option rows are named SelectableBtnList. The first row gets the selection when
		// the page opens.
		var rows = page.GetComponentsInChildren<Button>().Where(b => b.name == "SelectableBtnList").ToArray();
		Assert.Same(rows[0].gameObject, EventSystem.current.currentSelectedGameObject);
		// the voice language row is hidden with only Japanese voices: down goes to the announcer's voice
		Program.Command("key DownArrow");
		Assert.Same(rows[1].gameObject, EventSystem.current.currentSelectedGameObject);
		Program.Command("run 10");
		// Left on the announcer row changes its value, which the Ohyama check at the end confirms
		// once the change is applied.
		Program.Command("key LeftArrow");
		Program.Command("run 10");
		Program.Command("key DownArrow");
		// With the language row hidden, a single Down from the announcer row reaches the apply
		// button.
		Assert.Equal("ApplyingBtn", EventSystem.current.currentSelectedGameObject.name);
		Program.Command("run 10");
		Program.Command("key Return");
		Assert.True(Program.Command("wait Browser(Clone)/PageRoot/DraTitle(Clone) 600"));
		// Return applies the options and opens the title, and the chosen voice is then stored in
		// DRAOptionDataManager.
		Assert.Equal((int)AudioSystem.MonokumaVoiceTypes.Ohyama, DRAOptionDataManager.Instance.GetInt("MonokumaVoiceType", -1));
	}

	/// <summary>
	/// Builds a button at height y that records its name on click. Navigation picks neighbours by
	/// position, so the heights set the order of the buttons.
	/// </summary>
	static AppButton Button(string name, float y, List<string> clicks)
	{
		var b = new GameObject(name, typeof(RectTransform)).AddComponent<AppButton>();
		b.transform.position = new Vector3(0, y, 0);
		b.onClick.AddListener(() => clicks.Add(name));
		return b;
	}

	[Fact]
	public void HeldDirectionWaitsRepeatDelayThenRepeats()
	{
		var es = new GameObject("EventSystem").AddComponent<EventSystem>();
		// The input module is given its UiManager before the first step.
		es.gameObject.AddComponent<CustomStandaloneInputModule>().UiManager = es.gameObject.AddComponent<AppUiManager>();
		var buttons = new List<AppButton>();
		// Each button is 10 units below the one before, so holding down (S) walks B0, B1, B2 in
		// order.
		for (int i = 0; i < 10; i++) buttons.Add(Button("B" + i, -i * 10, new List<string>()));
		es.SetSelectedGameObject(buttons[0].gameObject);
		// One step with the first button selected, before S is held, so the first move falls on
		// frame 0.
		Loop.Step();
		InputState.SetKey(KeyCode.S, true);
		var moves = new List<int>();
		GameObject last = es.currentSelectedGameObject;
		for (int frame = 0; frame < 50; frame++)
		{
			Loop.Step();
			if (es.currentSelectedGameObject != last) moves.Add(frame);
			last = es.currentSelectedGameObject;
		}
		// The first move comes at once, then a delay of 30 to 32 frames, then repeats every 6 or 7
		// frames.
		Assert.Equal(0, moves[0]);
		Assert.InRange(moves[1] - moves[0], 30, 32);
		Assert.InRange(moves[2] - moves[1], 6, 7);
		Assert.InRange(moves[3] - moves[2], 6, 7);
		// Each move goes one button down; for example, moves at frames 0, 31, 37 and 44 make four
		// moves and end on B4.
		Assert.Same(buttons[moves.Count].gameObject, last);
	}

	[Fact]
	public void CatcherFiresOneButtonCallbackPerWindowAndSelectsDefault()
	{
		GameSetting.CurrentPlatformCache = Application.platform;
		var es = new GameObject("EventSystem").AddComponent<EventSystem>();
		var other = new GameObject("Other", typeof(RectTransform)).AddComponent<Button>();
		var ok = new GameObject("Ok", typeof(RectTransform)).AddComponent<Button>();
		var sgpc = new GameObject("Catcher").AddComponent<SimpleGamePadCatcher>();
		int enters = 0, cancels = 0, options = 0;
		sgpc.Enter_ButtonDownAction = () => enters++;
		sgpc.Cancel_ButtonDownAction = () => cancels++;
		sgpc.Option_Start_ButtonDownUpAction = () => options++;
		Loop.Step();
		// With a zero delay, the bound default button is selected after one step.
		sgpc.BindDefaultButtonAndAutoSelect(ok, 0f);
		Loop.Step();
		Assert.Same(ok.gameObject, es.currentSelectedGameObject);

		// Ten frames pass before the first press, so the catcher's spacing window is already over.
		Loop.Run(10);
		InputState.SetKey(KeyCode.Space, true);
		InputState.SetKey(KeyCode.Z, true);
		Loop.Step();
		// Space and Z pressed on the same frame fire only the options callback, and Enter stays at
		// 0.
		Assert.Equal((1, 0), (options, enters));
		InputState.SetKey(KeyCode.Space, false);
		InputState.SetKey(KeyCode.Z, false);
		Loop.Step();
		InputState.Press(KeyCode.Z);
		// A Z press right after that callback is dropped, but the same press counts after ten more
		// frames.
		Assert.Equal(0, enters);
		Loop.Run(10);
		InputState.Press(KeyCode.Z);
		Assert.Equal(1, enters);

		// Locking clears the selection and drops Cancel (X) until the catcher is unlocked.
		sgpc.LockGamePadInputAndClearSelect(clearEvent: false);
		Assert.Null(es.currentSelectedGameObject);
		Loop.Run(10);
		InputState.Press(KeyCode.X);
		Assert.Equal(0, cancels);
		es.SetSelectedGameObject(other.gameObject);
		sgpc.UnlockGamePadInput(0f);
		Loop.Step();
		// Unlocking selects the bound default again, even though Other was selected while the
		// catcher was locked.
		Assert.Same(ok.gameObject, es.currentSelectedGameObject);
		Loop.Run(10);
		InputState.Press(KeyCode.X);
		Assert.Equal(1, cancels);
	}

	/// <summary>
	/// Stands in for the engine link and records every message GameManager writes, with no
	/// connection.
	/// </summary>
	class Engine : UnicomBase
	{
		public readonly List<Google.ProtocolBuffers.Message> Sent = new List<Google.ProtocolBuffers.Message>();
		public override void Start() { }
		public override void WriteMessage(Google.ProtocolBuffers.Message msg) { Sent.Add(msg); }
		public override void OnUpdate() { }
		public override System.Tuple<int, int> GetStatistics() { return System.Tuple.Create(0, 0); }
		public override void Dispose() { }
	}

	[Fact]
	public void VirtualPadBitsReachTheEngine()
	{
		var gm = SerializedMonoSingleton<GameManager>.Instance;
		var engine = new Engine();
		// GameManager writes through its private unicom_ field, so the recording engine is set
		// there by reflection.
		typeof(GameManager).GetField("unicom_", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gm, engine);
		gm.Joystick = null;
		gm.TouchArea = new GameObject("Touch", typeof(RectTransform)).AddComponent<TouchArea>();
		gm.VirtualInputManager = new VirtualInputManager();
		var vim = gm.VirtualInputManager;

		// Each push request is sent at once as its own ControlPadRequest with only its flag set,
		// in order: Return, then Left.
		vim.PushReturnRequest();
		vim.PushLeftRequest();
		var pad = Assert.IsType<Msg.ControlPadRequest>(engine.Sent[0]);
		Assert.True(pad.PadReturn && !pad.PadLeft);
		Assert.True(((Msg.ControlPadRequest)engine.Sent[1]).PadLeft);

		vim.PushCircle();
		vim.PushA();
		vim.PushTalkMessageNext();
		vim.PushCancel();
		vim.SetPadLeftAxisX(3f);
		// Button pushes and the axis are held until the next frame is built, so the private
		// builder is invoked directly.
		var frame = (Msg.UpdateFrameData)typeof(GameManager).GetMethod("CreateUpdateFrameData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gm, null);
		uint circle = 1u << (int)Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton2;
		uint cross = 1u << (int)Msg.UpdateFrameData.Types.SpPadKeyIndex.SpPadKeyidxButton3;
		// The four pushes come out as only the Button2 and Button3 bits, each set as 1 shifted
		// left by its key index.
		Assert.Equal(circle | cross, (uint)frame.PadData);
		// An axis value of 3 is sent as 1.
		Assert.Equal(1f, frame.PadLeftAxisX);
		// Building the frame clears the pending buttons and the axis.
		Assert.Equal(0u, vim.GameUpdatePad(0));
		Assert.Equal(0f, vim.PadLeftAxisX);
	}
}
