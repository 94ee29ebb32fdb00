using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;
using Setting = HidControllerSetting.HidControllerSetting;

public class InputTests
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "input-tests");

	public InputTests()
	{
		System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		Directory.CreateDirectory(data_);
		File.Delete(Path.Combine(data_, "HidMapping.json"));
		World.Reset();
		InputState.Clear();
		HidController.UseKeyboard = false;
		Hid.Enabled = true;
		// a boot left unfinished by an earlier test leaves its sheet queue behind
		DataDownloader.InitializeDownloadQueue.Clear();
		DataDownloader.InitializeDownloadQueueName.Clear();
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

	[Fact]
	public void TouchGesturesReachTheGameTouchArea()
	{
		const string Area = "DataManager/GameManager/TouchArea";
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120", "click UseOfflineDataToggle", "click StartButton" }) Program.Command(line); // the boot selector: online sheets
		Program.Command("run 3");
		TouchArea area = SerializedMonoSingleton<GameManager>.Instance.TouchArea;
		Program.Command("move 10 20");
		Program.Command("press " + Area);
		Assert.True(area.Pushing && area.Pushed);
		Program.Command("release " + Area);
		Assert.True(area.Taped && area.Released);
		// a quick swipe right is a drag and a flick
		Program.Command("run 5");
		Program.Command("press " + Area);
		Program.Command("move 40 20");
		Program.Command("move 90 20");
		Assert.True(area.Dragging && area.IsSlideRight);
		Program.Command("release " + Area);
		Assert.True(area.Flicked && area.IsFlickedRight && area.Dragged);
		// a long press is no tap
		Program.Command("run 5");
		Program.Command("press " + Area);
		Program.Command("run 15");
		Assert.True(area.LongTaped);
		Program.Command("release " + Area);
		Assert.False(area.Taped);
	}

	static string Text(string path)
	{
		return GameObject.Find("HidControllerSetting/" + path).GetComponent<Text>().text;
	}
}
