/// <summary>
/// Serializable data shape for a tile map: tile and grid sizes, layers that each hold a flat int
/// array over their width and height, and tilesets keyed by a first id.
/// </summary>
public class MapData
{
	[global::System.Serializable]
	public struct MapLayer
	{
		public int id;

		public string name;

		public string type;

		public int height;

		public int width;

		public float x;

		public float y;

		public int[] data;
	}

	[global::System.Serializable]
	public struct Tileset
	{
		public int firstgid;

		public string source;
	}

	public int tileheight;

	public int tilewidth;

	public int height;

	public int width;

	public MapLayer[] layers;

	public Tileset[] tilesets;
}
