/// <summary>
/// Two fade colours: Black is 0 and White is 1.
/// </summary>
public enum SimpleFadeColorType
{
	Black,
	White
}
