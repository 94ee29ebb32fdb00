/*
 * Fills a level entry with its name, mission stars and monster icons. After a flash, it reloads
 * the stars from the saved battle data, using the level number parsed from BtnID, and shows the
 * clear image. A debug method marks a mission as cleared and saves it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DraBattleMenuLevelInfoObj : DraBattleMenuInfoObj
{
    public Image[] MonsterImg;
    public Image[] StarImg;
    public Sprite[] starImgSource;

    public void SetLevelInfo(
        string levelInfo,
        List<Sprite> monsterImg,
        List<bool> missionStar)
    {
        this.TowerName.text = levelInfo;
        this.SetStar(missionStar);
        // Slots beyond monsterImg.Count are hidden, and extra sprites are ignored. For example,
        // with 3 slots and 2 sprites, slot 2 is disabled.
        for (int index = 0; index < this.MonsterImg.Length; ++index)
        {
            if (index < monsterImg.Count)
            {
                this.MonsterImg[index].sprite = monsterImg[index];
                this.MonsterImg[index].enabled = true;
            }
            else
                this.MonsterImg[index].enabled = false;
        }
    }

    /// <summary>
    /// Sprite 1 marks a completed mission and sprite 0 an open one. StarImg needs at least as many
    /// entries as missionStar.
    /// </summary>
    private void SetStar(List<bool> missionStar)
    {
        for (int index = 0; index < missionStar.Count; ++index)
        {
            if (missionStar[index])
                this.StarImg[index].sprite = this.starImgSource[1];
            else
                this.StarImg[index].sprite = this.starImgSource[0];
        }
    }

    protected override void updateInfo()
    {
        // The second space-separated token of BtnID is the level number.
        int int32 = Convert.ToInt32(this.BtnID.Split(' ')[1]);
        List<bool> missionRecord = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(int32);
        this.SetStar(missionRecord);
        this.ClearImg.SetActive(true);
    }

    public void DebugSetMissionClear(int missionIndex)
    {
        // Indices above 3 are ignored.
        if (missionIndex > 3)
            return;
        int int32 = Convert.ToInt32(this.BtnID.Split(' ')[1]);
        List<bool> missionRecord = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(int32);
        // At the highest level reached, the menu's debug battle win runs even if the mission is
        // already set.
        if (MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel == int32)
            this.BattleMenu.DebugStartBattleWin();
        if (missionRecord[missionIndex])
            return;
        // The record is changed in place, saved, then redrawn.
        missionRecord[missionIndex] = true;
        MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleMissionRecord(int32, missionRecord);
        this.SetStar(missionRecord);
    }
}
