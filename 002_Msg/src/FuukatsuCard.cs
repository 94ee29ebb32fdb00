using System.Collections;

/// <summary>
/// Kept in the bag, it revives the character once in battle (BattleSystemPlayerTurn).
/// </summary>
public class FuukatsuCard : CardBase
{
	public override IEnumerator CardAction()
	{
		return ReturnControl();
	}
}
