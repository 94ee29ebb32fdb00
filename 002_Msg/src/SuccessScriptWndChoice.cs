/*
 * Enables a transparent button list only while an event runs and waits for a window-type choice;
 * Awake copies the static ShowCollision flag once, so later changes reach only new instances.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SuccessScriptWndChoice : TransparentButtonListManager
{
    public static bool ShowCollision = false;

    void Awake()
    {
        showCollision_ = ShowCollision;
    }

    protected override bool Enabled(Msg.UpdateFrame mes)
    {
        return mes.DraEventDrama.Mode == Msg.DraEventDrama.Types.Mode.RunEvent &&
               mes.DraEventDrama.EventChoice.Mode == Msg.SuccessScriptChoice.Types.Mode.ChoiceWait &&
               mes.DraEventDrama.EventChoiceType == Msg.DraEventDrama.Types.SuccessScriptChoiceTpye.Wnd;
    }
}
