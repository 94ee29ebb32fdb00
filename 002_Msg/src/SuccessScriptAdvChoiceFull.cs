/// <summary>
/// Choice list manager enabled only while an event runs, its choice waits for input, and the choice
/// type is the full ADV layout.
/// </summary>
public class SuccessScriptAdvChoiceFull : TransparentButtonListManager
{
    public static bool ShowCollision;

    private void Awake()
    {
        showCollision_ = ShowCollision;
    }

    protected override bool Enabled(Msg.UpdateFrame mes)
    {
        return mes.DraEventDrama.Mode == Msg.DraEventDrama.Types.Mode.RunEvent &&
               mes.DraEventDrama.EventChoice.Mode == Msg.SuccessScriptChoice.Types.Mode.ChoiceWait &&
               mes.DraEventDrama.EventChoiceType == Msg.DraEventDrama.Types.SuccessScriptChoiceTpye.AdvFull;
    }
}
