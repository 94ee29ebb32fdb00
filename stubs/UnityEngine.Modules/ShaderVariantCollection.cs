// Stand-in for UnityEngine.ShaderVariantCollection: no shaders to compile, so WarmUp does nothing.
namespace UnityEngine
{
	public sealed class ShaderVariantCollection : Object
	{
		ShaderVariantCollection() { }
		public void WarmUp() { }
	}
}
