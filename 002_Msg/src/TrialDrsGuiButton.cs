/// <summary>
/// A button of the class trial, live while a debate runs.
/// </summary>
public abstract class TrialDrsGuiButton : DrsGuiButton
{
    protected override bool Enabled(Msg.UpdateFrame mes)
    {
        return mes.SaibanManager.SaibanGiron.IsActive;
    }
}
