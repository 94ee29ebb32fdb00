using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Setting = HidControllerSetting.HidControllerSetting;

public class InputTests : System.IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "input-tests" + System.Guid.NewGuid());

	public InputTests()
	{
		Directory.CreateDirectory(data_);
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		PlayerPrefs.Reload();
		World.Reset();
		InputState.Clear();
		HidController.UseKeyboard = false;
		Hid.Enabled = true;
		// a boot left unfinished by an earlier test leaves its sheet queue behind
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
	}

	public void Dispose()
	{
		Application.Quit(); // ends an engine link the run opened, as the program's quit does
		GameSetting.DrNativeEnabled = false;
		Hid.Enabled = true;
		Directory.Delete(data_, true);
	}

	[Fact]
	public void KeysGiveDownHoldReleaseSticksAndActions()
	{
		Loop.Step();
		InputState.SetKey(KeyCode.Z, true);
		Loop.Step();
		Assert.True(HidController.HidInput.Button.PushedRight && Hid.Enter && Hid.Attack);
		Loop.Step();
		Assert.False(Hid.Down(HidController.PadNameEnum.ButtonRight));
		Assert.True(Hid.Hold(HidController.PadNameEnum.ButtonRight));
		InputState.SetKey(KeyCode.Z, false);
		InputState.SetKey(KeyCode.D, true);
		Loop.Step();
		Assert.True(HidController.HidInput.Button.ReleasedRight);
		Assert.True(Hid.LeftStick.Right && Hid.LeftStick.AxisX == 1f && Hid.Arrow.Right);
		Hid.Enabled = false;
		InputState.SetKey(KeyCode.Z, true);
		Loop.Step();
		Assert.False(Hid.Enter);
		Hid.Enabled = true;
	}

	[Fact]
	public void MappingScreenLearnsSavesLoadsAndDeletesThroughItsButtons()
	{
		string file = Path.Combine(data_, "HidMapping.json");
		Program.Start("HidControllerSetting");
		Program.Command("axis A01 0.05");
		Program.Command("run 2");
		Setting s = Setting.Instance;
		Assert.False(s.IsInitialized);
		Program.Command("click HidControllerSetting/Initialize");
		Assert.True(s.IsInitialized);
		// a target waits for the input that changes, and learns it with its direction and range
		Program.Command("click HidControllerSetting/LeftStick/Right");
		Assert.True(s.IfSelected("LeftStick/Right"));
		Program.Command("axis A01 1");
		Program.Command("run 1");
		Assert.False(s.IfNotSet("LeftStick/Right") || s.IfSelected("LeftStick/Right"));
		Assert.Equal("1.000", Text("A01/Label (1)").Replace("<color=green>", "").Replace("</color>", ""));
		Program.Command("click HidControllerSetting/RightButtons/Right");
		Program.Command("button B01 1");
		Program.Command("run 1");
		Assert.True(s.IsDarty && !s.IfNotSet("RightButtons/Right"));
		Program.Command("click HidControllerSetting/LeftAxis/LeftRight");
		Program.Command("click HidControllerSetting/Save");
		Assert.False(s.IsDarty);
		string json = File.ReadAllText(file);
		Assert.Contains("\"LeftAxisRight\":\"A01\"", json);
		Assert.Contains("\"AxisMaxValue\":[0,1,", json);
		Assert.Contains("\"BoostLeftAxisLeftRight\":3", json);

		// a restart loads it: the learned inputs drive the pad, the boost shows and applies
		World.Reset();
		InputState.Clear();
		Program.Start("HidControllerSetting");
		Program.Command("axis A01 0.05");
		Program.Command("run 2");
		s = Setting.Instance;
		Assert.True(s.IsInitialized);
		Assert.False(s.IfNotSet("LeftStick/Right"));
		Assert.True(s.IfNotSet("LeftStick/Up"));
		Assert.True(GameObject.Find("HidControllerSetting/LeftAxis/LeftRight").GetComponent<Toggle>().isOn);
		Assert.False(Hid.Enter);
		Program.Command("axis A01 1");
		Program.Command("button B01 1");
		Assert.True(s.IfDown("LeftStick/Right") && Hid.Enter);
		Assert.Equal(1f, Hid.LeftStick.AxisX); // 0.95 from the centre, boosted
		Program.Command("click HidControllerSetting/Delete");
		Assert.False(File.Exists(file));
	}

	// With the engine link, a tap on the game's touch area during an event drama is the talk's next: the drama view
	// passes it on in the next frame's pad data and the engine stand-in ends the event (else it runs 30 frames).
	[Fact]
	public void TapOnTheTouchAreaTakesTheEventDramaOn()
	{
		PlayerPrefs.SetInt("InitializeTitleSelector.UseDLL", 1);
		BootTests.FirstRunToTitle();
		Program.Command("key Return");
		for (int i = 0; i < 600 && !DraEventDramaView.IsRunEvent; i++) Loop.Step();
		Program.Command("run 3");
		Assert.False(EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.BeginningOfTrainingCamp));
		Program.Command("press DataManager/GameManager/TouchArea");
		Program.Command("release DataManager/GameManager/TouchArea");
		Program.Command("run 5");
		Assert.True(EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.BeginningOfTrainingCamp));
		// The run goes on to its tutorial battle, won, so that no event is left running for the next start.
		BootTests.WinTutorialBattle();
	}

	static string Text(string path)
	{
		return GameObject.Find("HidControllerSetting/" + path).GetComponent<Text>().text;
	}
}
