/*
 * Shows the casino result screen from the frame of the first active game section, and turns touch
 * input into a virtual Return press according to the current mode. While the result animation
 * plays, holding the touch area skips it; once it has stopped, a tap confirms. Logging follows a
 * static flag that each instance copies when it becomes active.
 */
using Msg;
using Types = Msg.CasinoResult.Types;

public class CasinoResultView : BaseGameViewEx<Types.Mode, Msg.CasinoResult>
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
        // Sections are checked in a fixed order, so only the first active one is used; none active
        // means default_.
        if (mes.SakeNoTukamidori.CasinoResult.IsActive)
        {
            UpdateFrame = mes.SakeNoTukamidori.CasinoResult;
        }
        else if (mes.TowaRun.CasinoResult.IsActive)
        {
            UpdateFrame = mes.TowaRun.CasinoResult;
        }
        else if (mes.Monolith.CasinoResult.IsActive)
        {
            UpdateFrame = mes.Monolith.CasinoResult;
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

    protected override void process(Types.Mode mode, UpdateFrame mes)
    {
        // Modes other than these two produce no input.
        switch (mode)
        {
            case Types.Mode.EStatusAnimeWait:
                processAnimeWait();
                break;
            case Types.Mode.EStatusWait:
                processWait();
                break;
        }
    }

    private void processAnimeWait()
    {
        // 演出中はスキップ再生する
        if (touchArea_.Pushing)
        {
            virtualInputManager_.PushReturn();
        }
    }

    private void processWait()
    {
        // 停止中はタッチを検知する
        if (touchArea_.Taped)
        {
            virtualInputManager_.PushReturn();
        }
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

    /// <summary>
    /// The back button stays disabled whatever the frame's flags say.
    /// </summary>
    protected override bool backButtonEnabled(UpdateFrame mes)
    {
        // カジノ用
        return false;
    }
}
