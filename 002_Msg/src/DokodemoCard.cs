/*
 * Teleports at once when not on the main map. On the main map it unlocks the gamepad with a
 * one-shot enter action. That action raycasts the clicked point or the screen centre into the
 * world and picks the nearest moveable square. It clears itself and the card flag before
 * teleporting there.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Lets the player pick any square of the open islands and goes there. A click on a square
/// reaches the enter action through DRAGameMaster.DoMoveCheck, which needs a move left.
/// </summary>
public class DokodemoCard : CardBase
{
	public override IEnumerator CardAction()
	{
		var gameMaster = DRAGameMaster.Instance;
		if (gameMaster.mapLoader.CurrentMapName != MapName.MainMap)
		{
			yield return Teleport(null);
			yield break;
		}
		yield return WaitBackpackClosed();
		gameMaster.isOnDokodemoCard = true;
		gameMaster.isCardEffectExecuted = false;
		gameMaster.canMoveAmount = 1;
		CharacterMoveDirectionHint.Instance.RemoveAllHint();
		CharacterMoveDirectionHint.Instance.ClearMoveableMasuList();
		// The moveable list is emptied and refilled with the unlocked islands' squares, which the
		// enter action chooses from.
		CharacterMoveDirectionHint.Instance.SetUnlockIslandMasuMoveable();
		if (OffScreenArrowMarker.Instance)
		{
			OffScreenArrowMarker.Instance.ForceMarkVisable();
			OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(true);
		}
		SimpleGuideController.Instance.ShowGudieByPageOrModalChange("ThrowDiceModal");
		gameMaster.SGPC.Enter_ButtonDownAction = () =>
		{
			// A mouse release aims at the cursor against hitWorkableLayer; otherwise the screen
			// centre is aimed against RaycastWorkableLayer. With no hit, the camera target's
			// position is used.
			var point = Input.GetMouseButtonUp(0) ? Input.mousePosition : new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			var hitPosition = gameMaster.CameraFollowAndAimTarget.position;
			if (Physics.Raycast(gameMaster.mainCamera.ScreenPointToRay(point), out var hit, Mathf.Infinity, Input.GetMouseButtonUp(0) ? gameMaster.hitWorkableLayer : gameMaster.RaycastWorkableLayer))
				hitPosition = hit.point;
			var masu = CharacterMoveDirectionHint.Instance.GetMoveableMasuList().OrderBy(x => Vector3.Distance(x.masu.GetPosition(), hitPosition)).First().masu;
			gameMaster.SGPC.Enter_ButtonDownAction = null;
			gameMaster.isOnDokodemoCard = false;
			if (OffScreenArrowMarker.Instance)
				OffScreenArrowMarker.Instance.StopForceMarkVisable();
			gameMaster.UseTeleportationCard(masu);
		};
		gameMaster.SGPC.UnlockGamePadInput();
	}
}
