using System.Collections;

/// <summary>
/// Gives the coins the money event gives at this point of the run.
/// </summary>
public class OkanemochiCard : CardBase
{
	public override IEnumerator CardAction()
	{
		DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, MonoSingleton<DRAUserData>.Instance.IkuseiData.GetNowHap005Money());
		return ReturnControl();
	}
}
