// Stand-in for TMPro.ShaderUtilities: the ids of the TextMeshPro shader properties and the names of its keywords.
using UnityEngine;

namespace TMPro
{
	public static class ShaderUtilities
	{
		public static int ID_FaceColor = Shader.PropertyToID("_FaceColor");
		public static int ID_FaceDilate = Shader.PropertyToID("_FaceDilate");
		public static int ID_OutlineColor = Shader.PropertyToID("_OutlineColor");
		public static int ID_OutlineWidth = Shader.PropertyToID("_OutlineWidth");
		public static int ID_OutlineSoftness = Shader.PropertyToID("_OutlineSoftness");
		public static int ID_UnderlayColor = Shader.PropertyToID("_UnderlayColor");
		public static int ID_UnderlayOffsetX = Shader.PropertyToID("_UnderlayOffsetX");
		public static int ID_UnderlayOffsetY = Shader.PropertyToID("_UnderlayOffsetY");
		public static int ID_UnderlayDilate = Shader.PropertyToID("_UnderlayDilate");
		public static int ID_UnderlaySoftness = Shader.PropertyToID("_UnderlaySoftness");

		public static string Keyword_Outline = "OUTLINE_ON";
		public static string Keyword_Underlay = "UNDERLAY_ON";
	}
}
