using System.Collections;

/// <summary>
/// Kept in the bag, it turns a trap or theft into luck; DraPlayer uses it up and applies it.
/// </summary>
public class KibouCard : CardBase
{
	public override IEnumerator CardAction()
	{
		return ReturnControl();
	}
}
