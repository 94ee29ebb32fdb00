using System.Collections;

/// <summary>
/// Moves the number in its name: the next throw shows that number (0 leaves it to the dice).
/// </summary>
public class SusumuCard : CardBase
{
	public override IEnumerator CardAction()
	{
		DRAGameMaster.Instance.DebugDiceResult = int.Parse(Suffix);
		return ThrowDice();
	}
}
