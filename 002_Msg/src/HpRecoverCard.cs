using System.Collections;

/// <summary>
/// Restores HP to full.
/// </summary>
public class HpRecoverCard : CardBase
{
	public override IEnumerator CardAction()
	{
		MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();
		return ReturnControl();
	}
}
