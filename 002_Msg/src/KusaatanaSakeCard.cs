using System.Collections;

/// <summary>
/// A rotten salmon: nothing happens.
/// </summary>
public class KusaatanaSakeCard : CardBase
{
	public override IEnumerator CardAction()
	{
		yield return WaitBackpackClosed();
		yield return DRAGameMaster.Instance.ShowNothingHappenMessage();
		yield return ReturnControl();
	}
}
