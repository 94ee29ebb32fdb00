/*
 * Plays a sound, waits 0.8 s, records this entrance type and switches maps. From the main map it
 * goes to the map numbered by the square type's suffix; from any other map it goes back to the
 * main map. It then waits until any tutorial opened by the switch has ended.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EntranceMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        yield return new WaitForEndOfFrame();
        AudioSystem.PlaySe(SEName.DRA_SE_034);
        yield return new WaitForSeconds(0.8f);

        // Saved before the switch, so the map loader knows which entrance was used.
        DRAGameMaster.Instance.mapLoader.PreviousEntranceType = GetMasuType();
        
        // The text after the last "_" in the type name is parsed and cast to MapName; a suffix of
        // "3" gives (MapName)3. A suffix that isn't numeric makes int.Parse throw.
        var requestType = DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap ? 
                        (MapName)int.Parse(GetMasuType().ToString().Split('_').Last())
                        : MapName.MainMap;
        DRAGameMaster.Instance.mapLoader.DoSwitchMap(requestType, checkTutorial:true);
        yield return new WaitUntil(()=> !DRAGameMaster.Instance.isShowingTutorial);
        yield return null;
    }
}
