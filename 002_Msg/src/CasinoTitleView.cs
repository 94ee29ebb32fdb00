/*
 * Drives the casino title screen from the frame of the first active game section, and activation
 * follows that frame's IsActive flag. process does nothing unless the casino debug switch is set.
 * When it is set, each call presses Return at random.
 */
using UnityEngine;
using Msg;
using Types = Msg.CasinoTitle.Types;

public class CasinoTitleView : BaseGameViewEx<Types.Mode, Msg.CasinoTitle>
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
        // Checked in a fixed order; the first active section supplies the frame, otherwise
        // default_.
        if (mes.SakeNoTukamidori.CasinoTitle.IsActive)
        {
            UpdateFrame = mes.SakeNoTukamidori.CasinoTitle;
        }
        else if (mes.TowaRun.CasinoTitle.IsActive)
        {
            UpdateFrame = mes.TowaRun.CasinoTitle;
        }
        else if (mes.Monolith.CasinoTitle.IsActive)
        {
            UpdateFrame = mes.Monolith.CasinoTitle;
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
        if (SpDebug.IsDebugCasino)
        {
            // カジノがデバッグ時、擬似的にキー操作する
            if (UnityEngine.Random.Range(0.0f, 1.0f) >= 0.5f)
            {
                // ランダムで入力テスト
                virtualInputManager_.PushReturn();
            }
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
}
