/// <summary>
/// The names are save keys, and 0 to 2 are the gacha coins in screen order.
/// </summary>
public enum CoinType
{
	Monokuma,
	GoldMonokuma,
	Monomi,
	Kibou,
	Ikusei
}
