/// <summary>
/// Modal whose activation does nothing and which closes itself with a null result through DoClose.
/// </summary>
public class DraBattleBackgroundModal : Modal
{
    public override void OnActivateWidget(ModalOption Option)
    {
    }

    public void DoClose()
    {
        Close(null);
    }
}
