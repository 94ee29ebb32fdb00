using System.Collections;

/// <summary>
/// The next throw counts its number of times (the dice shows "X" and the power).
/// </summary>
public class BaisokuSusumuCard : CardBase
{
	public override IEnumerator CardAction()
	{
		DRAGameMaster.Instance.DebugDicepower = int.Parse(Suffix);
		return ThrowDice();
	}
}
