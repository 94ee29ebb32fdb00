/*
 * Shows an entry with its name, monster sprite and high score. After a flash, it reloads the
 * highest record, using the number in BtnID's second space-separated token.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattleMenuTougiInfoObj : DraBattleMenuInfoObj
{
    public Image TougiMonsterImg;
    public TextMeshProUGUI TougiHighScore;

    public void SetTougiInfo(string levelInfo, Sprite monsterImg, int highScore)
    {
        this.TowerName.text = levelInfo;
        this.TougiMonsterImg.sprite = monsterImg;
        this.setScore(highScore);
    }

    private void setScore(int highScore)
    {
        this.TougiHighScore.text = highScore.ToString();
        // The clear image appears only for a score above 0. A score of 0 hides it.
        bool flag = highScore > 0;
        this.ClearImg.SetActive(flag);
    }

    protected override void updateInfo()
    {
        int int32 = Convert.ToInt32(this.BtnID.Split(' ')[1]);
        int highestRecord = MonoSingleton<DRAUserData>.Instance.BattleData.GetHighestRecord(int32);
        this.setScore(highestRecord);
    }
}
