using System.Collections;

/// <summary>
/// Kept in the bag, it is used up when a check succeeds (DraPlayer).
/// </summary>
public class SeikouCard : CardBase
{
	public override IEnumerator CardAction()
	{
		return ReturnControl();
	}
}
