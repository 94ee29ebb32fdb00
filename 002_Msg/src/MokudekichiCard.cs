using System.Collections;

/// <summary>
/// Takes the player to a random square of the open islands.
/// </summary>
public class MokudekichiCard : CardBase
{
	public override IEnumerator CardAction()
	{
		if (DRAGameMaster.Instance.mapLoader.CurrentMapName != MapName.MainMap)
			return Teleport(null);
		var masus = MasuSelecter.Instance.GetUnlockIslandMasu();
		return Teleport(masus[UnityEngine.Random.Range(0, masus.Count)]);
	}
}
