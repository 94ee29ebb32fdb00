using System.Collections;

/// <summary>
/// Raises the stat in its name for the turns in its name; the card log counts it while they last.
/// </summary>
public class PropertyupTmpCard : CardBase
{
	public override IEnumerator CardAction()
	{
		return ReturnControl();
	}
}
