/// <summary>
/// Sprite dictionary layouts; the single member Sprite4_x_4 is 0, which is also the default.
/// </summary>
public enum SpriteDictionaryTypes
{
	Sprite4_x_4
}
