/*
 * Opens the equipment shop modal, using the text after the last "_" in the square type as the
 * island value. It waits until the modal's Then callback has refreshed the UI and cleared the
 * flag, then runs the backpack check routine to its end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class EquipmentShopMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        // Cleared only in the modal's Then callback, so the backpack check waits until the shop
        // has closed.
        var isKeepRolling = true;
        Browser.ShowModal($"IkuseEquipmentShopModal?island={GetMasuType().ToString().Split('_').Last()}")
            .Then(res =>
            {
                TalentPlanGame.Instance.UpdateAllUi();
                isKeepRolling = false;
            });
        yield return new WaitUntil(()=> !isKeepRolling);
        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
    }
}
