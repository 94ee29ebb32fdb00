using System.Collections;
using UnityEngine;

/// <summary>
/// Moves the number in its name: the next throw shows that number (0 leaves it to the dice); past the die's six
/// faces it shows 6 times the power (30: 6 x5).
/// </summary>
public class SusumuCard : CardBase
{
	public override IEnumerator CardAction()
	{
		int steps = int.Parse(Suffix);
		if (steps > 6)
			DRAGameMaster.Instance.DebugDicepower = steps / 6;
		DRAGameMaster.Instance.DebugDiceResult = Mathf.Min(steps, 6);
		return ThrowDice();
	}
}
