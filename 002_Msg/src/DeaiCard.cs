using System.Collections;
using System.Linq;

/// <summary>
/// Walks the player to the nearest NPC, along the route found when the NPCs were placed. At the
/// end of the walk DraPlayer stops without asking (the last used card is this one) and meets it.
/// </summary>
public class DeaiCard : CardBase
{
	public override IEnumerator CardAction()
	{
		yield return WaitBackpackClosed();
		var npc = DRAGameMaster.Instance.mapLoader.GetClosestNpcMasu();
		if (npc == null || npc.path == null || npc.path.Count == 0)
		{
			yield return DRAGameMaster.Instance.ShowNothingHappenMessage();
			yield return ReturnControl();
			yield break;
		}
		DRAGameMaster.Instance.canMoveAmount = npc.distanceToPlayer;
		DRAGameMaster.Instance.Player.AutoMovePath = npc.path.ToList();
		DRAGameMaster.Instance.Player.DoGetNextAndMove();
	}
}
