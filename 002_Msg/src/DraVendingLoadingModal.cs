/// <summary>
/// Loading modal that registers itself as Instance; CloseModal only plays fl_out, and CloseAfterAni
/// performs the actual Close.
/// </summary>
public class DraVendingLoadingModal : Modal
{
	public static DraVendingLoadingModal Instance;

	public UIPlayable UIPlayable;

	public override void OnActivateWidget(ModalOption Option)
	{
		Instance = this;

		UIPlayable.Play("fl_in");
	}

	public void CloseModal()
	{
		UIPlayable.Play("fl_out");
	}

	public void CloseAfterAni()
	{
		this.Close();
	}
}
