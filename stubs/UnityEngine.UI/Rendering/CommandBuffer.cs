// Stand-in for UnityEngine.Rendering.CommandBuffer and the types it takes (here because Camera takes command buffers): commands are recorded by name only.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
	public enum CameraEvent { BeforeDepthTexture, AfterDepthTexture, BeforeDepthNormalsTexture, AfterDepthNormalsTexture, BeforeGBuffer, AfterGBuffer, BeforeLighting, AfterLighting, BeforeFinalPass, AfterFinalPass, BeforeForwardOpaque, AfterForwardOpaque, BeforeImageEffectsOpaque, AfterImageEffectsOpaque, BeforeSkybox, AfterSkybox, BeforeForwardAlpha, AfterForwardAlpha, BeforeImageEffects, AfterImageEffects, AfterEverything }
	public enum BuiltinRenderTextureType { CurrentActive = 1, CameraTarget = 2 }

	public struct RenderTargetIdentifier
	{
		readonly object m_Target;
		RenderTargetIdentifier(object target) { m_Target = target; }
		public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type) { return new RenderTargetIdentifier(type); }
		public static implicit operator RenderTargetIdentifier(int nameID) { return new RenderTargetIdentifier(Shader.IDToName(nameID)); }
		public static implicit operator RenderTargetIdentifier(Texture tex) { return new RenderTargetIdentifier(tex); }
		public override string ToString() { return m_Target?.ToString() ?? "null"; }
	}

	public class CommandBuffer
	{
		readonly List<string> m_Commands = new List<string>();

		public string name { get; set; } = "";

		/// <summary>
		/// Only the name is recorded and the width and height are dropped, whereas Unity's command
		/// allocates a temporary render texture of that size when the buffer runs.
		/// </summary>
		public void GetTemporaryRT(int nameID, int width, int height) { m_Commands.Add("GetTemporaryRT " + Shader.IDToName(nameID)); }
		public void ReleaseTemporaryRT(int nameID) { m_Commands.Add("ReleaseTemporaryRT " + Shader.IDToName(nameID)); }
		public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest) { m_Commands.Add("Blit " + source + " " + dest); }
		public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat) { Blit(source, dest, mat, -1); }
		public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat, int pass) { m_Commands.Add("Blit " + source + " " + dest + " " + mat?.name + " " + pass); }
	}
}
