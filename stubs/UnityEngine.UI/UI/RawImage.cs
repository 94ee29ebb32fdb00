// Stand-in for UnityEngine.UI.RawImage: the texture kept as data.
namespace UnityEngine.UI
{
	public class RawImage : MaskableGraphic
	{
		[SerializeField] Texture m_Texture;

		protected RawImage() { }

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
	}
}
