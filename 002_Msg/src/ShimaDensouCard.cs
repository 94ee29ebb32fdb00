using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Takes the player to the island in its name, on the square nearest the island's centre.
/// </summary>
public class ShimaDensouCard : CardBase
{
	public override IEnumerator CardAction()
	{
		if (DRAGameMaster.Instance.mapLoader.CurrentMapName != MapName.MainMap)
			return Teleport(null);
		var center = DRAGameMaster.Instance.mapLoader.GetIslandCenterPoint(int.Parse(Suffix));
		var masu = MasuSelecter.Instance.GetIslandMasus((DraIkuseiEnums.MainIslands)int.Parse(Suffix)).OrderBy(x => Vector3.Distance(x.GetPosition(), center)).FirstOrDefault();
		return Teleport(masu);
	}
}
