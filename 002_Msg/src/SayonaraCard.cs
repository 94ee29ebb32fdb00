using System.Collections;

/// <summary>
/// Sends the NPCs on the board away.
/// </summary>
public class SayonaraCard : CardBase
{
	public override IEnumerator CardAction()
	{
		yield return WaitBackpackClosed();
		yield return DRAGameMaster.Instance.Player.DoNpcLeave();
		yield return ReturnControl();
	}
}
