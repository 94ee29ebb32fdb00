using System.Collections;

/// <summary>
/// Doubles what the squares give while its turn lasts: CardLog.SetCard raises IsDoubleEffect.
/// </summary>
public class MasubaiCard : CardBase
{
	public override IEnumerator CardAction()
	{
		return ReturnControl();
	}
}
