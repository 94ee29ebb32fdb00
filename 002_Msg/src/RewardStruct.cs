using UnityEngine;

public class RewardStruct
{
  public int Coin_Monokuma;
  public int Coin_GoldMonokuma;
  public int Coin_Monomi;
  public int Trophy_Bronze;
  public int Trophy_Silver;
  public int Trophy_Gold;
  public int Trophy_Platinum;

  /// <summary>
  /// Counts are added as they are, so a negative cnt lowers the total.
  /// </summary>
  public void AddTrophyCnt(TrophyStructure.TrophyType type,int cnt)
  {
    switch (type)
    {
        case TrophyStructure.TrophyType.Bronze:
            Trophy_Bronze += cnt;
            break;
        case TrophyStructure.TrophyType.Sliver:
            Trophy_Silver += cnt;
            break;
        case TrophyStructure.TrophyType.Gold:
            Trophy_Gold += cnt;
            break;
        case TrophyStructure.TrophyType.Platinum:
            Trophy_Platinum += cnt;
            break;
        // An unlisted TrophyType adds nothing, with no error.
        default:
            break;
    }
  }

  public void AddCoinCnt(TrophyStructure.CoinType type, int cnt)
  {
    switch (type)
    {
        case TrophyStructure.CoinType.Monokuma:
            Coin_Monokuma += cnt;
            break;
        case TrophyStructure.CoinType.GoldMonokuma:
            Coin_GoldMonokuma += cnt;
            break;
        case TrophyStructure.CoinType.Monomi:
            Coin_Monomi += cnt;
            break;
        // An unlisted CoinType adds nothing, with no error.
        default:
            break;
    }
  }
}
