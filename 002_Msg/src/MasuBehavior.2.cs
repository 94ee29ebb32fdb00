/// <summary>
/// Contract with two members: describe itself and report its MasuType.
/// </summary>
public interface MasuBehavior
{
	void descriptSelf();

	MasuType getType();
}
