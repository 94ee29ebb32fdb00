/*
 * Opens MasuModal with this square type's MasuName as the data value, then returns after one frame
 * without waiting for the modal to close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardShopMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        Browser.ShowModal($"MasuModal?data={DRAGameMaster.Instance.mapLoader.masuSelecter.GetMasuDataByMasuType(GetMasuType()).MasuName}");
        yield return null;
    }
}
