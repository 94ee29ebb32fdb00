/*
 * Refreshes a tab entry after its flash. It always shows the clear image, and shows the
 * mission-complete image only if every level in the tab's block of ten has no unfinished mission.
 */
using System;
using UnityEngine;

public class DraBattleMenuTabInfoObj : DraBattleMenuInfoObj
{
    public GameObject MissionCompleteImg;

    protected override void updateInfo()
    {
        int int32 = Convert.ToInt32(this.BtnID.Split(' ')[1]);
        bool flag = true;
        // Tab n covers levels n*10 down to n*10-9. For example, tab 2 covers 20 down to 11.
        for (int index = int32 * 10; index > (int32 - 1) * 10; --index)
        {
            if (MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(index).Contains(false))
            {
                flag = false;
                break;
            }
        }
        this.ClearImg.SetActive(true);
        this.MissionCompleteImg.SetActive(flag);
    }
}
