using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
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
		World.Reset();
		InputState.Clear();
		HidController.UseKeyboard = false;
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

	static GameObject Row(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<Toggle>();
		new GameObject("Label", typeof(Text)).transform.SetParent(go.transform, false);
		new GameObject("Label (1)", typeof(Text)).transform.SetParent(go.transform, false);
		go.AddComponent<HidControllerSetting.InputInfo>();
		return go;
	}

	[Fact]
	public void MappingScreenLearnsSavesAndLoadsBack()
	{
		string file = Path.Combine(data_, "HidMapping.json");
		File.Delete(file);
		SceneManager.LoadScene("HidControllerSetting");
		Row("A01");
		Row("B01");
		var init = new GameObject("Initialize").AddComponent<HidControllerSetting.InitializeButton>();
		var save = new GameObject("Save").AddComponent<HidControllerSetting.SaveButton>();
		InputState.SetAxis("A01", 0.05f);
		Loop.Step();
		Setting s = Setting.Instance;
		Assert.False(s.IsInitialized);
		init.GetComponent<Button>().onClick.Invoke();
		Loop.Step();
		Assert.True(s.IsInitialized);
		s.OnClick("LeftStick/Right");
		InputState.SetAxis("A01", 1f);
		Loop.Step();
		Assert.False(s.IfNotSet("LeftStick/Right"));
		InputState.SetAxis("A01", 0.05f);
		Loop.Step();
		s.OnClick("RightButtons/Right");
		InputState.SetButton("B01", true);
		Loop.Step();
		Assert.True(s.IsChecked("B01") && s.IsDarty);
		save.GetComponent<Button>().onClick.Invoke();
		Loop.Step();
		Assert.True(File.Exists(file));
		Assert.False(s.IsDarty);

		World.Reset();
		SceneManager.LoadScene("HidControllerSetting");
		Loop.Step();
		s = Setting.Instance;
		Assert.True(s.IsInitialized && !s.IfNotSet("RightButtons/Right") && s.IfNotSet("LeftStick/Up"));
		HidController.Instance.ReloadSetting();
		InputState.SetButton("B01", false);
		Loop.Step();
		InputState.SetButton("B01", true);
		Loop.Step();
		Assert.True(Hid.Enter);
		s.OnDelete();
		Assert.False(File.Exists(file));
	}
}
