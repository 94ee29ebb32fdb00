/*
 * Each test drives one renderer object through a FakeEngine on loopback. The constructor starts
 * the game's link and accepts its connection; a test then builds a manager or effect, sends engine
 * records and steps frames so they are handled, and checks the objects, meshes, colours or states
 * they leave. SceneObject wires a component up before it wakes, and Frames both sends records and
 * steps frames. Dispose quits the application before it closes the fake engine.
 */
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
		// The FakeEngine constructor starts its listener before Init runs, and Accept then blocks
		// until the link connects, so these three steps must stay in this order.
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
		// Inactive while it is set up, so Unity does not wake the component until the caller's
		// references and Fill's placeholders are in place.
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
		// Send counts each record as pending, so the first Frame's Replies also reads the batches
		// answering these messages. That keeps the reader in step for the frames that follow.
		for (int i = 0; i < 3; i++) engine_.Frame(new UpdateFrame { IsRpg = true });
	}

	[Fact]
	public void EngineTextListBuildsOneGlyphObjectPerDrawnCharacter()
	{
		var places = new GameObject("TextPlaces");
		FontManager.Instance.DummyTextMeshPro.font.characterLookupTable['A'] = new TMPro.TMP_Character { glyph = new UnityEngine.TextCore.Glyph() };
		SceneObject<TextManager>(m => m.ObjectPlaces = places);
		var text = new TextList.Types.TextInfo { FontNo = 0, Scolor = -1 };
		// Pos carries four floats per character, 12 for these three, and Vcolor carries two
		// colours per character.
		text.Codes.AddRange(new int[] { 'A', 'B', 'A' });  // B is missing from the font: skipped
		text.Pos.AddRange(new float[] { 0, 0, 40, 40, 40, 0, 80, 40, 80, 0, 120, 40 });
		text.Vcolor.AddRange(new[] { -1, -1, -1, -1, -1, -1 });  // two a character, as the engine sends
		var list = new TextList();
		list.Texts.Add(text);
		Frames(list);
		var glyphs = places.GetComponentsInChildren<TextInfo>();
		// The two glyphs are for the two A's, since B has no entry in the font.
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
		// Unity's overloaded equality reports a destroyed material as null, so the earlier
		// reference now tests equal to null.
		Assert.True(material == null);
		// The effect hands out a fresh material for the same id, and that one has no fill keyword.
		Assert.DoesNotContain("_FILL_COLOR", effect.GetPostEffectMaterial(7).shaderKeywords);
	}

	[Fact]
	public void GlyphAfterOneTheFontLacksTakesItsOwnTwoColours()
	{
		var places = new GameObject("TextPlaces");
		FontManager.Instance.DummyTextMeshPro.font.characterLookupTable['A'] = new TMPro.TMP_Character { glyph = new UnityEngine.TextCore.Glyph() };
		SceneObject<TextManager>(m => m.ObjectPlaces = places);
		var text = new TextList.Types.TextInfo { FontNo = 0, Scolor = -1 };
		text.Codes.AddRange(new int[] { 'B', 'A' });  // B is missing from the font
		text.Pos.AddRange(new float[] { 0, 0, 40, 40, 40, 0, 80, 40 });
		text.Vcolor.AddRange(new[] { 0x101010FF, 0x202020FF, 0x303030FF, 0x404040FF });
		var list = new TextList();
		list.Texts.Add(text);
		Frames(list);
		Color grey(int c) => new Color(c / 255f, c / 255f, c / 255f, 1f);
		// B's colours, 0x10 and 0x20, are skipped with it. A takes 0x30 and 0x40, each on two of
		// its four vertices.
		Assert.Equal(new[] { grey(0x30), grey(0x30), grey(0x40), grey(0x40) }, Assert.Single(places.GetComponentsInChildren<TextInfo>()).MeshFilter.mesh.colors);
	}

	[Fact]
	public void ThreeVertexSpriteDrawsItsTriangleAndTheFrameGoesOn()
	{
		var places = new GameObject("SpritePlaces");
		SceneObject<SpriteManager>(m => m.ObjectPlaces = places);
		var list = new SpriteList();
		foreach (int count in new[] { 12, 16 })
		{
			var spr = new SpriteList.Types.SpriteInfo { SrdPath = "ui/tri" + count + ".srd", FilePath = "tex", Hash = count };
			// Take(12) keeps three vertices of four floats each, and Take(16) keeps all four.
			spr.Pos.AddRange(new float[] { 0, 0, 0, 0, 0, 40, 0, 1, 40, 0, 1, 0, 40, 40, 1, 1 }.Take(count));
			spr.Shader.Scissor2d.AddRange(new float[] { 0, 0, 1, 1 });  // no scissor
			list.Sprites.Add(spr);
		}
		Frames(list);
		// The meshes are ordered by index count so that the triangle's three indices come before
		// the quad's six.
		var triangles = places.GetComponentsInChildren<SpriteInfo>().Select(s => s.MeshFilter.mesh.triangles).OrderBy(t => t.Length).ToArray();
		Assert.Equal(new[] { new[] { 0, 1, 2 }, new[] { 3, 0, 1, 3, 2, 0 } }, triangles);
	}

	class Glow : MonoBehaviour { }

	[Fact]
	public void RepeatingEffectThatLeavesTheListWhenStoppedKeepsPlayingPastItsRepeats()
	{
		var manager = new GameObject("BugWorld").AddComponent<BugWorldEffectManager>();
		// The effect repeats every second and leaves the play list when stopped. The test checks
		// that it is still playing after its repeats.
		var effect = new BugWorldEffectManager.Effects { TargetComponent = new GameObject("Glow").AddComponent<Glow>(), autoRepeatTime = 1f,
			startObjectActiveState = true, startComponentActiveState = true, autoRemoveFromPlayListWhenStop = true };
		effect.Init();
		manager.allEffects.Add(effect);
		manager.PlayEffect("Glow");
		for (int i = 0; i < 150; i++) engine_.Frame(new UpdateFrame { IsRpg = true });  // 2.5 s: past two repeats
		Assert.True(manager.CheckIsPlaying("Glow"));
		Assert.True(effect.TargetComponent.gameObject.activeSelf);
	}

	[Fact]
	public void OneGroupsNormalOutFadesItsTopContainerOut()
	{
		var top = new GameObject("Top").AddComponent<UIPlayable>();
		var spsc = new GameObject("SPSC").AddComponent<SimplePlatformSubUiController>();
		spsc.topLevelCatch.Add("Main", new SimplePlatformSubUiController.TopLevelUiPlayableContainer { GroupKeyName = "Main", Container = top });
		bool called = false;
		// No frame is stepped, so the fade-out state and the callback must both be set before this
		// call returns.
		spsc.TopLevelDoNormalOut("Main", () => called = true);
		Assert.Equal("fl_out", top.currentState.name);
		Assert.True(called);
	}
}
