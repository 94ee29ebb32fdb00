/*
 * Wraps a RandomPickSystem in a modal. Opening reads a RandomPickParam from the option, builds the
 * slots and starts the cycling. OnStop halts it, stores the pick result as ModalResult, blocks
 * input and plays fl_out after one second. The touch-only stop button starts disabled until
 * AllowStopBtnInteractable, which also binds the gamepad default button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RandomPickModal : Modal
{
   
    public RandomPickSystem RandomPickSystem;

    public bool isCheck;

    public Button StopButton;

    public Button StopButtonSp;
    
    public SimpleGamePadCatcher SGPC;
    
    public UIPlayable UIPlayable;

    public CanvasGroup CanvasGroup;

    public override void OnActivateWidget(ModalOption Option) {
        // 開啟時播放音效。
        AudioSystem.PlaySe("DRA_SE_035_1");
        isCheck = false;
        disableSpStopButtonInteractable();

        // A non-null Param of any other type throws an InvalidCastException here.
        RandomPickSystem.RandomPickParam param = (RandomPickSystem.RandomPickParam)Option.Param;
        RandomPickSystem.SetPickedDataByParam(param);
        RandomPickSystem.StartPick();

        SimpleGuideController.Instance.ShowGuide();
    }

    /// <summary>
    /// 触摸屏专用
    /// </summary>
    private void enableSpStopButtonInteractable()
    {
        if (GameSetting.IsTouchMode)
        {
            StopButtonSp.interactable = true;
        }
    }

    /// <summary>
    /// 触摸屏专用
    /// </summary>
    private void disableSpStopButtonInteractable()
    {
        if (GameSetting.IsTouchMode)
        {
            StopButtonSp.interactable = false;
        }
    }

    public void AllowStopBtnInteractable()
    {
        enableSpStopButtonInteractable();
        SGPC.BindDefaultButtonAndAutoSelect(StopButton, 0.1f, false);
    }

    public void OnStop()
    {
        // 停掉場內背景音樂。
        AudioSystem.PauseAroundBgm();
        // 選定場內結束 播放決定音
        AudioSystem.PlaySe("DRA_SE_035_3");

        SGPC.LockGamePadInputAndClearSelect(true);

        RandomPickSystem.StopPick();

        // GetPickResult returns the system's own list, which the pick coroutine fills some frames
        // after StopPick, so ModalResult shows the texts once that step runs.
        ModalResult = RandomPickSystem.GetPickResult();
        CanvasGroup.blocksRaycasts = false;
        StartCoroutine(PlayOutAfterDelay());
    }

    public void DoClose()
    {
        Close();
    }

    IEnumerator PlayOutAfterDelay() {
        yield return new WaitForSeconds(1);
        UIPlayable.Play("fl_out");
    }
}
