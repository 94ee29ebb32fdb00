/*
 * Mutable tally of rewards, with one int counter per coin kind and trophy kind; AddTrophyCnt and
 * AddCoinCnt add a count to the counter that matches the enum value.
 */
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

  public void AddTrophyCnt(TrophyType type,int cnt)
  {
    switch (type)
    {
        case TrophyType.Bronze:
            Trophy_Bronze += cnt;
            break;
        // The TrophyType.Sliver member feeds Trophy_Silver.
        case TrophyType.Sliver:
            Trophy_Silver += cnt;
            break;
        case TrophyType.Gold:
            Trophy_Gold += cnt;
            break;
        case TrophyType.Platinum:
            Trophy_Platinum += cnt;
            break;
        // Values not listed are ignored and leave every counter unchanged; a negative cnt
        // subtracts.
        default:
            break;
    }
  }

  public void AddCoinCnt(CoinType type, int cnt)
  {
    switch (type)
    {
        case CoinType.Monokuma:
            Coin_Monokuma += cnt;
            break;
        case CoinType.GoldMonokuma:
            Coin_GoldMonokuma += cnt;
            break;
        case CoinType.Monomi:
            Coin_Monomi += cnt;
            break;
        default:
            break;
    }
  }
}
