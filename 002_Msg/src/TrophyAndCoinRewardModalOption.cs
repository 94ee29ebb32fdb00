/// <summary>
/// Data passed to TrophyAndCoinRewardModal: medal and trophy counts plus the showTrophy (default
/// true) and showGET flags, with SetRewardCount overloads that write one count chosen by enum.
/// </summary>
public class TrophyAndCoinRewardModalOption
{
    /// <summary>
    /// Overwrites rather than adds to the matching medal count; enum values without a case are
    /// ignored.
    /// </summary>
    public void SetRewardCount(CoinType reward, int count)
    {
        switch (reward)
        {
            case CoinType.Monomi:
                {
                    MonomiMedalCount = count;
                    break;
                }
            case CoinType.Monokuma:
                {
                    MonokumaMedalCount = count;
                    break;
                }
            case CoinType.GoldMonokuma:
                {
                    GoldMonokumaMedalCount = count;
                    break;
                }
        }
    }

    /// <summary>
    /// Same mapping for trophies; TrophyType.Sliver writes SilverTrophyCount.
    /// </summary>
    public void SetRewardCount(TrophyType reward, int count)
    {
        switch (reward)
        {
            case TrophyType.Bronze:
                {
                    BronzeTrophyCount = count;
                    break;
                }
            case TrophyType.Sliver:
                {
                    SilverTrophyCount = count;
                    break;
                }
            case TrophyType.Gold:
                {
                    GoldTrophyCount = count;
                    break;
                }
            case TrophyType.Platinum:
                {
                    PlatinumTrophyCount = count;
                    break;
                }
        }
    }

    /// <summary>
    /// Defaults to true, so trophies are shown unless the caller turns this off.
    /// </summary>
    public bool showTrophy = true;

    public int MonomiMedalCount;
    public int MonokumaMedalCount;
    public int GoldMonokumaMedalCount;

    public int BronzeTrophyCount;
    public int SilverTrophyCount;
    public int GoldTrophyCount;
    public int PlatinumTrophyCount;

    /// <summary>
    /// Defaults to false; when true, the modal hides medal rows with a zero count.
    /// </summary>
    public bool showGET;
}
