/// <summary>
/// Covers a scene load. "clearBgm=true" stops the music as it opens.
/// </summary>
public class LoadingModal : Modal
{
    public static LoadingModal Instance;

    public bool isInitDone;

    public override void OnActivateWidget(ModalOption Option)
    {
        Instance = this;
        if (Option.GetBoolParam("clearBgm"))
        {
            AudioSystem.StopBGMAndAroundBGM();
        }
        isInitDone = true;
    }

    public void DoClose()
    {
        Close();
    }
}
