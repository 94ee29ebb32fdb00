// Stand-in for UnityEngine.U2D.SpriteAtlas: sprites found by name; a missing one is a blank sprite of that name, made once.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object
	{
		readonly Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();

		public Sprite GetSprite(string name)
		{
			if (!m_Sprites.TryGetValue(name, out Sprite sprite) || sprite == null) m_Sprites[name] = sprite = Resources.Load<Sprite>(name);
			return sprite;
		}
	}
}
