/*
 * Runs a random pick inside a modal. On activation it plays a sound, locks the touch-mode stop
 * button, passes the modal parameter to RandomPickSystem and starts the pick. In touch mode the
 * stop button stays disabled until AllowStopBtnInteractable is called, which also gives the
 * gamepad its default focus. OnStop freezes input, stops the pick and stores the result, then
 * plays the "fl_out" animation 1.5 seconds later; DoClose finally closes the modal.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RandomTreasureChestPickModal : Modal
{
    public RandomPickSystem RandomPickSystem;
    public Button StopButton;
    public Button StopButtonSp;
    public SimpleGamePadCatcher SGPC;

    public UIPlayable UIPlayable;

    public CanvasGroup CanvasGroup;

    public override void OnActivateWidget(ModalOption Option)
    {
        AudioSystem.PlaySe("DRA_SE_035_1");
        disableSpStopButtonInteractable();
        // Option.Param must be a RandomPickParam; any other type throws InvalidCastException here.
        RandomPickSystem.RandomPickParam param = (RandomPickSystem.RandomPickParam)Option.Param;
        RandomPickSystem.SetPickedDataByParam(param);
        RandomPickSystem.StartPick();
        
        SimpleGuideController.Instance.ShowGuide();
    }

    private void enableSpStopButtonInteractable()
    {
        if (GameSetting.IsTouchMode)
        {
            StopButtonSp.interactable = true;
        }
    }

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
        // Moves gamepad focus to the stop button after a 0.1 second delay.
        SGPC.BindDefaultButtonAndAutoSelect(StopButton, 0.1f);
    }

    public void OnStop()
    {
        AudioSystem.PlaySe("DRA_SE_035_3");
        
        SGPC.LockGamePadInputAndClearSelect();
        RandomPickSystem.StopPick();
        // The result is read only after StopPick, so it reflects where the pick stopped.
        ModalResult = RandomPickSystem.GetPickResult();
        // Blocks further clicks while the 1.5 second close delay runs.
        CanvasGroup.blocksRaycasts = false;
        StartCoroutine(doCloseAfterSeconds(1.5f));
    }
    private System.Collections.IEnumerator doCloseAfterSeconds(float time)
    {
        yield return new WaitForSeconds(time);
        UIPlayable.Play("fl_out");
    }

    public void DoClose()
    {
        Close();
    }
}
