using System.Collections;

/// <summary>
/// Takes the player to the NPC that sent the challenge letter.
/// </summary>
public class HatasichoCard : CardBase
{
	public override IEnumerator CardAction()
	{
		var npc = DRAGameMaster.Instance.mapLoader.ChallengeCardNPC;
		return Teleport(npc == null ? null : npc.NPC.currentStopMasu);
	}
}
