/*
 * Shows a title from the "data" parameter. It is wrapped in a fixed Japanese template unless
 * "RplaceMessage" is true, in which case it is shown as is. Closing sets the result to 1.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MasuModal : Modal
{
    public TextMeshProUGUI Title;

    public override void OnActivateWidget(ModalOption Option)
    {
        if (!Option.GetBoolParam("RplaceMessage"))
            Title.SetText(string.Format("{0} に止まりました", Option.GetStringParam("data")));
        else
            Title.SetText(Option.GetStringParam("data"));
    }

    public void CloseModal()
    {
        ModalResult = 1;
        Close();
    }
}
