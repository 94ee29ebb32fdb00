using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Takes the player to the nearest equipment shop square.
/// </summary>
public class SyoopueidouCard : CardBase
{
	public override IEnumerator CardAction()
	{
		var player = DRAGameMaster.Instance.Player;
		var shop = MasuSelecter.Instance.GetAllShopMasuList().OrderBy(x => Vector3.Distance(x.GetPosition(), player.GetPosition())).FirstOrDefault();
		return Teleport(shop);
	}
}
