/// <summary>
/// Data shape for a tile image: an image reference plus per-tile animation frames, each pairing a
/// duration with a tile id; SpriteAnimationInfo pairs a duration with a loaded Sprite instead.
/// </summary>
public class MapImageData
{
	[global::System.Serializable]
	public struct SpriteAnimationData
	{
		public float duration;

		public int tileid;
	}

	[global::System.Serializable]
	public struct SpriteAnimationInfo
	{
		public float duration;

		public global::UnityEngine.Sprite tileSprite;
	}

	[global::System.Serializable]
	public struct AnimationTiled
	{
		public SpriteAnimationData[] animation;

		public int id;
	}

	public string image;

	public AnimationTiled[] tiles;
}
