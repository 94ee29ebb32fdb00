// 選択肢クラス(ミニ)
public class SuccessScriptAdvChoiceMini : TransparentButtonListManager
{
    /// <summary>
    /// Shared by every instance; each instance copies it into showCollision_ when it wakes, so
    /// later changes reach only instances created afterwards.
    /// </summary>
    public static bool ShowCollision;

    private void Awake()
    {
        showCollision_ = ShowCollision;
    }

    /// <summary>
    /// Enabled only while an event runs, its choice waits for input, and the choice type is the
    /// mini layout.
    /// </summary>
    protected override bool Enabled(Msg.UpdateFrame mes)
    {
        return mes.DraEventDrama.Mode == Msg.DraEventDrama.Types.Mode.RunEvent &&
               mes.DraEventDrama.EventChoice.Mode == Msg.SuccessScriptChoice.Types.Mode.ChoiceWait &&
               mes.DraEventDrama.EventChoiceType == Msg.DraEventDrama.Types.SuccessScriptChoiceTpye.AdvMini;
    }
}
