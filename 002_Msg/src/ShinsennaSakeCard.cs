using System.Collections;

/// <summary>
/// A fresh salmon restores HP to full; left 15 turns in the bag it rots (CardBag.TurnCost).
/// </summary>
public class ShinsennaSakeCard : CardBase
{
	public override IEnumerator CardAction()
	{
		MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();
		return ReturnControl();
	}
}
