/*
 * Picks the casino odds frame from the first active game section and drives the view from it.
 * getMode refreshes UpdateFrame before returning its mode. beforeProcess and backButtonEnabled
 * read UpdateFrame rather than the message, so they see whichever frame was last chosen. A static
 * flag carries logging across instances.
 */
using Msg;
using Types = Msg.CasinoOdds.Types;

public class CasinoOddsView : BaseGameViewEx<Types.Mode, Msg.CasinoOdds>
    , ILogger
{
    public static bool LogEnabled;

    protected override Types.Mode getMode(UpdateFrame mes)
    {
        setUpdateFrame(mes);
        return UpdateFrame.Mode;
    }

    protected override void setUpdateFrame(UpdateFrame mes)
    {
        // Sections are checked in a fixed order and the first active one wins; with none active
        // the frame falls back to default_.
        if (mes.SakeNoTukamidori.CasinoOdds.IsActive)
        {
            UpdateFrame = mes.SakeNoTukamidori.CasinoOdds;
        }
        else if (mes.TowaRun.CasinoOdds.IsActive)
        {
            UpdateFrame = mes.TowaRun.CasinoOdds;
        }
        else if (mes.Monolith.CasinoOdds.IsActive)
        {
            UpdateFrame = mes.Monolith.CasinoOdds;
        }
        else
        {
            UpdateFrame = default_;
        }
    }

    protected override void beforeProcess(UpdateFrame mes)
    {
        gameViewState_.Active = UpdateFrame.IsActive;
    }

    protected override void onActive(UpdateFrame mes)
    {
        setLogStatus();
        showCurtain();
    }

    protected override bool backButtonEnabled(UpdateFrame mes)
    {
        return UpdateFrame.IsMain;
    }

    public void EnableLogging()
    {
        LogEnabled = true;
        setLogStatus();
    }

    private void setLogStatus()
    {
        logEnabled = LogEnabled;
    }
}
