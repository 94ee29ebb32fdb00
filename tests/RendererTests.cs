using System;
using System.IO;
using System.Linq;
using Msg;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class RendererTests : IDisposable
{
	readonly FakeEngine engine_;

	public RendererTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "renderer-tests"));
		World.Reset();
		UnicomBase.TimeoutMilliseconds = 10000;
		engine_ = new FakeEngine();
		GameManager.Instance.Init();
		engine_.Accept();
	}

	public void Dispose()
	{
		Application.Quit();
		engine_.Dispose();
	}

	// A manager as the scene holds it: its references set, the rest filled, then woken.
	static T SceneObject<T>(Action<T> set) where T : Component
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		var component = go.AddComponent<T>();
		set(component);
		Placeholders.Fill(component, 0);
		go.SetActive(true);
		return component;
	}

	void Frames(params Google.ProtocolBuffers.Message[] messages)
	{
		engine_.Send(messages);
		for (int i = 0; i < 3; i++) engine_.Frame(new UpdateFrame { IsRpg = true });
	}

	[Fact]
	public void EngineTextListBuildsOneGlyphObjectPerDrawnCharacter()
	{
		var places = new GameObject("TextPlaces");
		FontManager.Instance.DummyTextMeshPro.font.characterLookupTable['A'] = new TMPro.TMP_Character { glyph = new UnityEngine.TextCore.Glyph() };
		SceneObject<TextManager>(m => m.ObjectPlaces = places);
		var text = new TextList.Types.TextInfo { FontNo = 0, Scolor = -1 };
		text.Codes.AddRange(new int[] { 'A', 'B', 'A' });  // B is missing from the font: skipped
		text.Pos.AddRange(new float[] { 0, 0, 40, 40, 40, 0, 80, 40, 80, 0, 120, 40 });
		text.Vcolor.AddRange(new[] { -1, -1, -1, -1, -1 });
		var list = new TextList();
		list.Texts.Add(text);
		Frames(list);
		var glyphs = places.GetComponentsInChildren<TextInfo>();
		Assert.Equal(2, glyphs.Length);
		Assert.All(glyphs, g => Assert.True(g.gameObject.activeSelf));
	}

	[Fact]
	public void PostEffectFillCommandSetsTheCameraMaterialAndStateZeroRemovesIt()
	{
		var cam = new GameObject("Camera3D").AddComponent<Camera>();
		var effect = cam.gameObject.AddComponent<CameraPostEffect>();
		SceneObject<CameraManager>(m => { m.Camera3D = new[] { cam }; m.Camera2D = new GameObject("Camera2D").AddComponent<Camera>(); });
		var fill = new PostEffectFilter.Types.PostEffectFilterInfo { Command = PostProcessCommand.PostProcessFill, CameraNo = 0, State = 1, Id = 7 };
		fill.F.AddRange(new[] { 1f, 0f, 0f, 1f });
		var on = new PostEffectFilter();
		on.Filters.Add(fill);
		Frames(on);
		var material = effect.GetPostEffectMaterial(7);
		Assert.Contains("_FILL_COLOR", material.shaderKeywords);
		var off = new PostEffectFilter();
		off.Filters.Add(new PostEffectFilter.Types.PostEffectFilterInfo { Command = PostProcessCommand.PostProcessFill, State = 0, Id = 7 });
		Frames(off);
		Assert.True(material == null);
		Assert.DoesNotContain("_FILL_COLOR", effect.GetPostEffectMaterial(7).shaderKeywords);
	}

	[Fact]
	public void EngineModelListPlacesTheOpenedPacksModelAndHidesItWhenGone()
	{
		// The pack's model bundle, opened by the engine first as the game does.
		string root = Path.Combine(Path.GetTempPath(), "renderer-tests", "files");
		Directory.CreateDirectory(Path.Combine(root, "map"));
		Directory.CreateDirectory(Path.Combine(root, "static"));
		Directory.CreateDirectory(Path.Combine(root, ResourceCache.PlatformDir(), "chara"));
		File.WriteAllText(Path.Combine(root, "map", "fbx_list.txt"), "chara/model01\n");
		File.WriteAllText(Path.Combine(root, "map", "spc_dependency.txt"), "model/chara01=chara/model01\n");
		File.WriteAllText(Path.Combine(root, "map", "nest_spc_dependency.txt"), "");
		File.WriteAllText(Path.Combine(root, "static", "spc_ignore.txt"), "");
		File.WriteAllText(Path.Combine(root, ResourceCache.PlatformDir(), "chara", "model01.ab"), "bundle");
		RogueFileSystem.Init(new Game.IFileSystem[] { new DirectFileSystem(root) });
		ResourceCache.EnableLoadDirect = false; // bundles come from the downloaded files
		var pkg = PkgResourceManager.Instance;
		pkg.SetSpcDependencies();
		pkg.SetSpcIgnore();
		pkg.SetFbxList();
		var open = new FileAccessList();
		open.FileAccesses.Add(new FileAccessList.Types.FileAccessInfo { FilePath = "model/chara01.spc", FileAccessMode = FileAccessList.Types.FileAccessMode.FileAccessOpen });
		engine_.Send(open);
		for (int i = 0; i < 50 && !engine_.Frame(new UpdateFrame { IsRpg = true }).OfType<FileAccessList.Types.FileAccessInfo>().Any(); i++) { }

		var places = new GameObject("ModelPlaces");
		SceneObject<ModelManager>(m => m.ObjectPlaces = places);
		var list = new ModelList();
		list.Models.Add(new ModelList.Types.ModelInfo { SrdPath = "model/chara01.spc", FilePath = "model", Visible = true,
			Position = new DrsVector3 { X = 1, Y = 2, Z = 3 }, Scale = new DrsVector3 { X = 1, Y = 1, Z = 1 } });
		Frames(list);
		var model = places.GetComponentsInChildren<ModelInfo>().Single();
		Assert.Equal("model/chara01.spc/model", model.name);
		Assert.Equal(new Vector3(1, 2, 3), model.transform.localPosition);
		Assert.True(model.gameObject.activeSelf);

		var other = new ModelList();
		other.Models.Add(new ModelList.Types.ModelInfo { SrdPath = "model/none.spc", FilePath = "model", Visible = true });
		Frames(other);
		Assert.False(model.gameObject.activeSelf);
	}
}
