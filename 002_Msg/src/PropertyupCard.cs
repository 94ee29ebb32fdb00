using System.Collections;

/// <summary>
/// Raises the stat in its name for the rest of the run (the card log counts it).
/// </summary>
public class PropertyupCard : CardBase
{
	public override IEnumerator CardAction()
	{
		return ShowPropertyChange();
	}
}
