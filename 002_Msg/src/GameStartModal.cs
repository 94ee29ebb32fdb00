/// <summary>
/// A modal holding an animation player, with a method that closes it.
/// </summary>
public class GameStartModal : Modal
{
	public SimpleAnimplayer Sa;

	public void DoClose()
	{
		Close(null);
	}
}
