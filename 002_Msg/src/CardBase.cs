using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Base of the card actions that DRAGameMaster, CardItemBackpackModal and IkuseiCardList build by
/// name ("IKUSEI_CARD_Susumu_3" gives SusumuCard). The action starts while the backpack is still
/// closing, and the backpack leaves the pad locked for it.
/// </summary>
public abstract class CardBase
{
	protected DraIkuseiEnums.Card card_;

	private bool fromBackpack_;

	public void SetInit(DraIkuseiEnums.Card card)
	{
		card_ = card;
		fromBackpack_ = Browser.ExistModal("CardItemBackpackModal");
	}

	public abstract IEnumerator CardAction();

	/// <summary>
	/// The part of the card name after its kind, "3" for IKUSEI_CARD_Susumu_3.
	/// </summary>
	protected string Suffix
	{
		get { return card_.ToString().Split('_').Last(); }
	}

	protected IEnumerator WaitBackpackClosed()
	{
		yield return new WaitUntil(() => !Browser.ExistModal("CardItemBackpackModal"));
	}

	/// <summary>
	/// Gives the board its input back; cards used up automatically (battle, events) leave it alone.
	/// </summary>
	protected IEnumerator ReturnControl()
	{
		if (!fromBackpack_)
			yield break;
		yield return WaitBackpackClosed();
		TalentPlanGame.Instance.UpdateAllUi();
		TalentPlanGame.Instance.SGPC.UnlockGamePadInput();
		TalentPlanGame.Instance.ShowGuide();
	}

	protected IEnumerator ThrowDice()
	{
		yield return WaitBackpackClosed();
		TalentPlanGame.Instance.GoThrowDice();
	}

	protected IEnumerator Teleport(Masu masu, bool useJump = false)
	{
		yield return WaitBackpackClosed();
		if (masu == null)
		{
			yield return DRAGameMaster.Instance.ShowNothingHappenMessage();
			yield return ReturnControl();
			yield break;
		}
		DRAGameMaster.Instance.UseTeleportationCard(masu, useJump);
	}

	/// <summary>
	/// Shows the stats the card log gives once the pending card is added, then adds it.
	/// </summary>
	protected IEnumerator ShowPropertyChange()
	{
		var ikuseiData = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		if (ikuseiData.CardLog.WaitForUseCard != null)
		{
			var data = new StatusChangeData();
			ikuseiData.CardLog.totalUsedCard.Add(new IkuseiCardList.CardLogInfo().Set(ikuseiData.CardLog.WaitForUseCard));
			data.NewProperty.Set(ikuseiData.GetFullPropertyWithoutEquipment(true));
			ikuseiData.CardLog.totalUsedCard.RemoveAt(ikuseiData.CardLog.totalUsedCard.Count - 1);
			data.NewProperty.CheckLimit(ikuseiData.CharacterWakuwakuEffect.MaxProperty);
			yield return WaitBackpackClosed();
			Browser.ShowModal("CharacterStatusChangeModal", new ModalOption { Param = data });
			yield return new WaitUntil(() => !Browser.ExistModal("CharacterStatusChangeModal"));
			ikuseiData.CardLog.CheckWaitForUseCard();
		}
		yield return ReturnControl();
	}
}
