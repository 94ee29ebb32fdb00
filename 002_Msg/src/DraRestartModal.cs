/// <summary>
/// A modal whose activation hook does nothing with the given option.
/// </summary>
public class DraRestartModal : Modal
{
	public override void OnActivateWidget(ModalOption Option)
	{
	}
}
