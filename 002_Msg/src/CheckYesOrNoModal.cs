/*
 * Stores true or false in ModalResult for the yes or no button, then closes the modal.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Sirenix.OdinInspector;


public class CheckYesOrNoModal : Modal
{
    public void DoNo()
    {
        ModalResult = false;
        Close();

    }

    public void DoYes()
    {
        ModalResult = true;
        Close();
    }
}
