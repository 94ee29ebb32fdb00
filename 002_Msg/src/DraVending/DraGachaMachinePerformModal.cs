/*
 * Shown during the draw performance; gamepad cancel closes it with ModalResult true, which the
 * gacha modal handles as a skip.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class DraGachaMachinePerformModal : Modal
    {
        public SimpleGamePadCatcher SGPC;

        public override void OnActivateWidget(ModalOption Option)
        {
            ModalResult = false;

            SGPC.Cancel_ButtonDownAction = () => { DoClose(); };
        }

        public void DoClose()
        {
            ModalResult = true;
            Close(null);
        }
    }
}
