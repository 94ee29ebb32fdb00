using System.Linq;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// The missions page the main menu opens by name: each mission with its progress. The trophies
/// and coins of the missions reached since the last visit are credited through
/// TrophyAndCoinRewardModal and recorded as taken.
/// </summary>
public class DraVellalixFollower : Page
{
    public TextMeshProUGUI MissionText;
    public Button BackButton;
    public SimpleGamePadCatcher SGPC;

    public override void OnActivatePage(PageOption opt)
    {
        BackButton.onClick.AddListener(BackToMenu);
        SGPC.Cancel_ButtonDownAction = BackToMenu;
        ShowMissions();
        if (!VellalixManager.Instance.HavingNewReward()) return;

        var rewards = VellalixManager.Instance.GetNewVellalixRewards();
        var option = new TrophyAndCoinRewardModalOption { showGET = true };
        option.SetRewardCount(CoinType.Monokuma, rewards.Sum(r => r.Coin_Monokuma));
        option.SetRewardCount(CoinType.GoldMonokuma, rewards.Sum(r => r.Coin_GoldMonokuma));
        option.SetRewardCount(CoinType.Monomi, rewards.Sum(r => r.Coin_Monomi));
        option.SetRewardCount(TrophyType.Bronze, rewards.Sum(r => r.Trophy_Bronze));
        option.SetRewardCount(TrophyType.Sliver, rewards.Sum(r => r.Trophy_Silver));
        option.SetRewardCount(TrophyType.Gold, rewards.Sum(r => r.Trophy_Gold));
        option.SetRewardCount(TrophyType.Platinum, rewards.Sum(r => r.Trophy_Platinum));
        SGPC.LockGamePadInput();
        Browser.ShowModal("TrophyAndCoinRewardModal", new ModalOption { Param = option }).Done(_ =>
        {
            SGPC.UnlockGamePadInput();
            ShowMissions();
        });
        DraVellalixDataManager.Instance.UpdateVellalixFile();
        SimpleSaveTextFile.StoreSaveData();
    }

    private void ShowMissions()
    {
        // A damage mission counts one hit of its goal's size (0 or 1): reached, it reads its goal.
        MissionText.text = string.Join("\n", VellalixManager.Instance.VellalixList.Select(v => string.Format("{0} {1}/{2}{3}",
            CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.VellalixFollower, v.NameKey),
            v.IsDamageVellalix ? v.NowProgress * v.GoalProgress : v.NowProgress, v.GoalProgress, v.RewardBeenGetted ? " GET" : "")));
    }

    public void BackToMenu()
    {
        SGPC.LockGamePadInputAndClearSelect();
        AudioSystem.Common_CancelSe();
        Browser.GoTo("DraMenu", new PageOption { Fade = true, ClearHistory = true });
    }
}
