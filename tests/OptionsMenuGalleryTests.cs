using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class OptionsMenuGalleryTests : IDisposable
{
	readonly string data_ = Path.Combine(Path.GetTempPath(), "options-tests-" + Guid.NewGuid().ToString("N"));
	readonly RuntimePlatform platform_ = GameSetting.CurrentPlatformCache;
	readonly bool native_ = GameSetting.DrNativeEnabled;

	public OptionsMenuGalleryTests()
	{
		World.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", data_);
		SimpleSaveTextFile.saveDataCatcher.Clear();
		PlayerPrefs.DeleteAll();
		GameSetting.CurrentPlatformCache = Application.platform;
		new GameObject("CommonTextManager").AddComponent<CommonTextManager>();
		new GameObject("DraGuideDataManager").AddComponent<DraGuideDataManager>();
	}

	public void Dispose()
	{
		GameSetting.CurrentPlatformCache = platform_;
		GameSetting.DrNativeEnabled = native_;
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		if (Directory.Exists(data_)) Directory.Delete(data_, true);
	}

	static void Answer(bool yes)
	{
		Assert.True(Loop.RunUntil(() => Browser.ExistModal("YesNoDialogueModal"), 300));
		UnityEngine.Object.FindObjectOfType<YesNoDialogueModal>().ModalResult = yes;
		Browser.CloseModal("YesNoDialogueModal");
	}

	static System.Reflection.FieldInfo Field(object o, string name) => o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

	[Fact]
	public void OptionsAreAppliedSavedAndReset()
	{
		var store = MonoSingleton<DRAOptionDataManager>.Instance;
		store.DoInit();
		MonoSingleton<AudioSystem>.Instance.mainBGMVolume = 0.25f;
		Loop.Step();
		// The prefab's wiring: the voice and move-speed buttons animate.
		var prefab = Placeholders.Prefab("DraOption").GetComponent<DraOption>();
		foreach (var name in new[] { "monokumaVoiceBtnV12", "monokumaVoiceBtnV3", "ikuseiMoveSpeedHigh", "ikuseiMoveSpeedNormal" })
		{
			var button = (Component)Field(prefab, name).GetValue(prefab);
			button.gameObject.AddComponent<UnityEngine.UI.Button>();
			button.gameObject.AddComponent<UIPlayable>();
		}
		Func<UnityEngine.UI.Button> btn = () => new GameObject("btn").AddComponent<UnityEngine.UI.Button>();
		Field(prefab, "resolutionBtns").SetValue(prefab, new[] { new DraOption.ResolutionBtn { btn = btn(), resolutionValue = 720 }, new DraOption.ResolutionBtn { btn = btn(), resolutionValue = 1080 } });
		Field(prefab, "frameRateBtns").SetValue(prefab, new[] { new DraOption.FrameRateBtn { btn = btn(), frameRateValue = 30 }, new DraOption.FrameRateBtn { btn = btn(), frameRateValue = 60 } });
		Field(prefab, "SelectableBtnList").SetValue(prefab, Enumerable.Range(0, 9).Select(i => btn()).ToArray());
		Browser.ShowModal("DraOption");
		var option = DraOption.Instance;
		option.PanelAdd("BGM");
		option.PanelAdd("BGM");
		option.ApplySetting(false);
		Loop.Run(5);
		float volume = MonoSingleton<AudioSystem>.Instance.mainBGMVolume;
		Assert.Equal(0.625f, volume);
		Assert.Equal(volume, store.GetFloat("mainBGMVolume"));

		var reloaded = new GameObject("DRAOptionDataManager").AddComponent<DRAOptionDataManager>();
		reloaded.LoadDataFile();
		Assert.Equal(volume, reloaded.GetFloat("mainBGMVolume"));

		option.Initiallizing();
		Answer(true);
		Loop.Run(5);
		Assert.Equal(0.25f, MonoSingleton<AudioSystem>.Instance.mainBGMVolume);
		Assert.Equal(0.25f, store.GetFloat("mainBGMVolume"));
	}

	[Fact]
	public void GalleryListsCharactersEventsAndReplaysOne()
	{
		GameSetting.DrNativeEnabled = false;
		var chara = new GameObject("CharacterDataManager").AddComponent<CharacterDataManager>();
		chara.DataProcess("id,name,short,type,grow,card,tag,sprite,faces,p1,p2,p3,p4\n1,A,A,,,,1,7,0,,,,\n2,B,B,,,,1,8,0,,,,");
		var events = MonoSingleton<EventManager>.Instance;
		events.FriendTable = "flag,id,title,chara\n1,F_007_008,t1,007\n1,F_008_009,t2,008\n1,F_007_010,t3,007";
		events.DanranTable = "flag,id,title,chara";
		events.InitializeFriendEvent();

		EventGalleryManager.Instance.Search(chara.GetCharacterById(1));
		var list = EventGalleryManager.Instance.SearchedData;
		Assert.Equal(new[] { "F_007_008", "F_007_010" }, list.Select(e => e.scriptNumber));
		Assert.All(list, e => Assert.False(e.CanView));

		bool done = false;
		DraEventDramaView.PlayEventRequest("F_007_010").Then(r => done = r == DraEventDramaView.RequestResult.DrNativeDisabled);
		Assert.True(done);
		EventGalleryManager.Instance.Search(chara.GetCharacterById(1));
		Assert.Equal(new[] { false, true }, EventGalleryManager.Instance.SearchedData.Select(e => e.CanView));
	}

	static void Until(Func<bool> done) { Assert.True(Loop.RunUntil(done, 600)); }

	[Fact]
	public void MainMenuRoutesToGalleryUnlessBugWorldLocksIt()
	{
		new GameObject("DRACoinManager").AddComponent<DRACoinManager>().DoInit();
		new GameObject("CharacterDataManager").AddComponent<CharacterDataManager>().DataProcess("id,name,short,type,grow,card,tag,sprite,faces,p1,p2,p3,p4\n1,A,A,,,,1,7,0,,,,");
		new GameObject("GachaCardAndPresentManager").AddComponent<GachaCardAndPresentManager>().DoInit();
		new GameObject("DraVellalixDataManager").AddComponent<DraVellalixDataManager>();
		new GameObject("BugWorldEffectManager").AddComponent<BugWorldEffectManager>();
		Browser.GoTo("DraMenu");
		Until(() => Browser.ExistPage("DraMenu") && DraMenu.Instance != null);

		MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode = true;
		DraMenu.Instance.GoToEventGallery();
		Loop.Run(120);
		Assert.True(Browser.ExistPage("DraMenu"));

		MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode = false;
		DraMenu.Instance.GoToEventGallery();
		Until(() => Browser.ExistPage("DraEventGalleryMenu"));
	}
}
