using System.Collections;

/// <summary>
/// No code reads an effect of this card; using it hands the board back.
/// </summary>
public class KoosucyenjiCard : CardBase
{
	public override IEnumerator CardAction()
	{
		return ReturnControl();
	}
}
