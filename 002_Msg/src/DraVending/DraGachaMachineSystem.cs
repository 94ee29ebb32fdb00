/*
 * Runs gacha draws for three machine types. InitGacha must run first: it builds in-memory pools of
 * drawable IDs per reward type and per character, and copies each machine's probability list.
 * DrowCard and DrowParticularRarityCard repeat GetRewardByGachaType, which turns the probabilities
 * into a cumulative integer table to choose a reward type. It then calls GetRewardByRarity, which
 * takes an ID from the matching pool. Card draws remove IDs, and after every draw
 * RefreshProbabilityTable moves the share of any emptied pool onto a present slot. At the end of a
 * batch the pools are written back to GachaCardAndPresentManager and flushed.
 */
namespace DraVending
{
  using UnityEngine;
  using System.Collections.Generic;
  using System.Linq;
  using static DraIkuseiEnums;
  using System;
  using System.Globalization;
  using System.Text;

  /// <summary>
  /// ガチャの報酬情報
  /// </summary>
  [Serializable]
  public class Reward
  {
    /// <summary>
    /// False only for present rewards; the draw methods use it to add the present to the inventory
    /// at once.
    /// </summary>
    public bool isCard;
    public RewardType Rarity;
    public int RewardID;
    public bool isUnlock;
    /// <summary>
    /// Set to the drawn waku id for waku and waku-rarity rewards, and left at -1 for every other
    /// type.
    /// </summary>
    public int WakuCardID = -1;
  }

  /// <summary>
  /// ガチャの挙動を管理するシステム
  /// N：枠付きノーマルカード
  /// R：枠ありレアリティノーマルカード
  /// S：枠付きスペシャルカード
  /// U：枠付きアルティメットカード
  /// W：枠カード
  /// WR：枠カードレアリティ
  /// P：プレゼント
  /// PR：プレゼントレアリティ
  /// </summary>
  public class DraGachaMachineSystem : MonoBehaviour
  {
    /// <summary>
    /// NOTEレアリティの文字と値の紐づけ
    /// </summary>
    public List<string> RarityStringList = new List<string>
    {
      "N ：",
      "R ：",
      "S ：",
      "U ：",
      "W ：",
      "WR ：",
      "P ：",
      "PR ：",
    };

    /// <summary>
    /// NOTE:ガチャ設定データベースから引いた確率値のリスト
    /// </summary>
    public Dictionary<GachaType, List<float>> GachaProbabilityDic = new Dictionary<GachaType, List<float>>();

    /// <summary>
    /// NOTE:演出用に報酬の情報を記録しておく
    /// </summary>
    private Dictionary<RewardType, List<int>> RewardRemainPools = new Dictionary<RewardType, List<int>>();

    /// <summary>
    /// NOTE:枠ごとの残りの枠を記録しておくDictionary
    /// </summary>
    private Dictionary<int, List<int>> WakuCardRemainPool = new Dictionary<int, List<int>>();

    /// <summary>
    /// NOTE:ガチャ出力のため初期化
    /// </summary>
    public void InitGacha()
    {
      {
        // NOTE:所有しているカードのIDをColumnのListで取得し初期化
        int countFlag = 4;
        // Both dictionaries are cleared first because the Add calls below throw on an existing
        // key, so InitGacha can rebuild them on a later call.
        RewardRemainPools.Clear();
        WakuCardRemainPool.Clear();

        for (int rarityType = 0; rarityType < countFlag; rarityType++)
        {
          var rarity = (RewardType)rarityType;
          List<int> own = GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(rarity);
          var remain = GachaCardAndPresentManager.Instance.Convert(rarity, own);

          RewardRemainPools.Add(rarity, remain);
        }
      }

      // init枠カードレアリティの取得　id
      List<int> ownerWrRarity = new List<int>();
      {
        // Walks character ids 1 through the number of entries in the character dictionary.
        int count = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Count;
        for (int charaId = 1; charaId <= count; charaId++)
        {
          // 衣装ID取得
          int spriteId = int.Parse(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(charaId).SpriteId);

          // リーダーズカードIDからキャラクターの持っている枠の情報を取得
          var ownerWakuList = GachaCardAndPresentManager.Instance.GetOwnedWakuCardById(charaId).ToList();
          // A character whose owned waku list has exactly 9 entries gets no entry here and never
          // appears in either waku pool.
          if (ownerWakuList.Count == 9)
          {
            continue;
          }

          // 現在の衣装を持っている枠ID取得
          int currentWakuId = int.Parse(GachaCardAndPresentManager.Instance.WrCardIndexDic[spriteId]);

          // 枠カードレアリティには所持していない枠を表示する
          if (ownerWakuList.Contains(currentWakuId) == false)
          {
            // The waku-rarity pool holds character ids, not waku ids; a character enters it only
            // when the waku id for its current sprite is not yet owned.
            ownerWrRarity.Add(charaId);
          }

          // Generalの枠カードに取得したデータを書き込む
          ownerWakuList.Add(currentWakuId);

          // The current waku id is appended before Convert whether or not it was owned, and
          // Convert's result becomes the character's entry in WakuCardRemainPool.
          var ownedCard = GachaCardAndPresentManager.Instance.Convert(RewardType.REWARD_WAKU_CARD, ownerWakuList);
          WakuCardRemainPool.Add(charaId, ownedCard);
        }
      }

      // GeneralにないRarityデータを書き込む
      RewardRemainPools.Add(RewardType.REWARD_WAKU_CARD_RARITY, ownerWrRarity);

      // NOTE:プレゼント ID リスト作成
      List<IkuseiCardList.PresentList> DbPresentDataList = DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList();
      // Present pools hold every present of that rarity from the data list, not just owned ones,
      // and draws never remove from them, so presents can repeat.
      var ownedPresent = DbPresentDataList.FindAll(x => x.ItemRarity == ItemRarity.IKUSEI_ITEM_RARITY_NORMAL).Select(x => x.m_ID).ToList();
      var ownedPresentPr = DbPresentDataList.FindAll(x => x.ItemRarity == ItemRarity.IKUSEI_ITEM_RARITY_RARE).Select(x => x.m_ID).ToList();

      // プールを ID リスト に設定する
      RewardRemainPools.Add(RewardType.REWARD_PRESENT, ownedPresent);
      RewardRemainPools.Add(RewardType.REWARD_PRESENT_RARITY, ownedPresentPr);

      // Probabilities are loaded only after every pool exists, because RefreshProbabilityTable
      // reads the pools and zeroes the share of any that start empty; ToList gives each machine
      // its own editable list.
      GachaProbabilityDic.Clear();
      {
        // ガチャ種類の数
        for (int gachaType = 0; gachaType <= 2; gachaType++)
        {
          // initDbした確率値
          var gacha = (GachaType)gachaType;

          var probabilityDictionary = DataConvertBase<GachaPerformanceDataManager>.Instance.GetGachaProbabilityDic(gacha).ToList();
          GachaProbabilityDic.Add(gacha, probabilityDictionary);

          // 外部から参照する用のメソッド
          RefreshProbabilityTable(gacha);
        }
      }
    }

    /// <summary>
    /// ガチャをクリックするとガチャタイプでコインを出し分けるためのメソッド
    /// </summary>
    /// <param name="gacha"></param>
    /// <returns></returns>
    public CoinType ConvertGachaTypeToCoinType(GachaType gacha)
    {
      var coinType = CoinType.Monokuma;
      switch (gacha)
      {
        case GachaType.monoYasine:
          coinType = CoinType.Monomi;
          break;
        case GachaType.monoMachine:
          coinType = CoinType.Monokuma;
          break;
        case GachaType.glodMonoMachine:
          coinType = CoinType.GoldMonokuma;
          break;
      }

      return coinType;
    }

    /// <summary>
    /// ガチャのクリックしたときにインベントリのコインの所持枚数を確認する
    /// </summary>
    /// <param name="gacha"></param>
    /// <param name="time"></param>
    /// <returns></returns>
    public bool CheckCostMedalIsEnough(GachaType gacha, int time)
    {
      CoinType coinType = this.ConvertGachaTypeToCoinType(gacha);
      return DRACoinManager.Instance.CheckEnoughDataByEnum(coinType, time);
    }

    /// <summary>
    /// ガチャを引いた後の所持枚数を減らす
    /// </summary>
    /// <param name="gacha"></param>
    /// <param name="time"></param>
    public void SubCostMedal(GachaType gacha, int time)
    {
      CoinType coinType = this.ConvertGachaTypeToCoinType(gacha);
      DRACoinManager.Instance.DecreaseDataByEnum(coinType, time);
    }

    /// <summary>
    /// ガチャからカードを出すメソッド
    /// </summary>
    /// <param name="gacha"></param>
    /// <param name="time"></param>
    public List<Reward> DrowCard(GachaType gacha, int time, bool isSubCost = true)
    {
      // Coins for the whole count are taken before any reward is drawn; passing false skips
      // payment.
      if (isSubCost == true)
      {
        // コインを減らす
        this.SubCostMedal(gacha, time);
      }

      List<Reward> rewardList = new List<Reward>();

      // 回数分ガチャを引く
      for (int i = 0; i < time; i++)
      {
        var reward = this.GetRewardByGachaType(gacha);
        rewardList.Add(reward);

        // プレゼントをそのままインベントリに反映
        if (reward.isCard == false)
        {
          // Presents reach the inventory one by one inside the loop, while card pools are saved
          // only after it.
          GachaCardAndPresentManager.Instance.SetOwnedPresentListById(reward.RewardID, 1);
        }
      }

      // NOTE in RewardRemainPools
      // ガチャ引き終わったあとにデータベースが保存しているリスト情報を更新
      RewardRemainPools.ToList().ForEach(x =>
      {
        // Every pool is saved, the waku-rarity and present pools included, each passed through
        // Convert with its own key.
        GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity(x.Key, GachaCardAndPresentManager.Instance.Convert(x.Key, x.Value));
      });

      var card = RewardRemainPools[RewardType.REWARD_WAKU_CARD_RARITY];

      // NOTE in WakuCardRemainPool
      // ガチャ引き終わったあとにデータベースが保存しているリスト情報を更新
      Dictionary<int, List<int>> NewWakuCardRemainPool = this.WakuCardRemainPool.ToDictionary(x => x.Key, x => x.Value.ToList());
      // Each character still in the waku-rarity pool gets its current waku id appended to its
      // saved list; a drawn one was already removed from that pool by GetRewardByRarity.
      foreach (var wrCardId in card)
      {
        // キャラクターの基本情報からスプライトIDを取得し、spriteid, indexを変換
        int spriteId = int.Parse(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(wrCardId).SpriteId);
        int index = int.Parse(GachaCardAndPresentManager.Instance.WrCardIndexDic[spriteId]);

        NewWakuCardRemainPool[wrCardId].Add(index);
      }


      // Generalの枠カードにだユーザーデータ書き込む
      foreach (var key in NewWakuCardRemainPool.Keys)
      {
        List<int> wakuList = NewWakuCardRemainPool[key];
        var ownedWakuCard = GachaCardAndPresentManager.Instance.Convert(RewardType.REWARD_WAKU_CARD, wakuList);
        GachaCardAndPresentManager.Instance.SetOwnedWakuCardById(key, ownedWakuCard);
      }

      // 引き終わった後に所持したカードデータをFlushする
      GachaCardAndPresentManager.Instance.Flush();
      return rewardList;
    }

    /// <summary>
    /// ガチャからカードを出すメソッド
    /// </summary>
    /// <param name="gacha"></param>
    /// <param name="time"></param>
    public List<Reward> DrowParticularRarityCard(GachaType gacha, int time, RewardType rewardType)
    {
      // Unlike DrowCard, no coins are checked or taken here.
      List<Reward> rewardList = new List<Reward>();
      for (int i = 0; i < time; i++)
      {
        // 演出枠カードを残りない場合にプレゼントに格下げ
        bool isEmpty = rewardType == RewardType.REWARD_WAKU_CARD
          ? this.WakuCardRemainPool.Values.All(x => x.Count == 0)
          : RewardRemainPools[rewardType].Count <= 0;
        // Because rewardType itself is reassigned, every later draw in the batch also stays
        // REWARD_PRESENT.
        if (isEmpty)
        {
          rewardType = RewardType.REWARD_PRESENT;
        }

        // Passing true makes GetRewardByGachaType use rewardType instead of the random roll.
        var reward = this.GetRewardByGachaType(gacha, true, rewardType);
        rewardList.Add(reward);

        // NOTE:プレゼントをそのままインベントリに反映
        if (reward.isCard == false)
        {
          GachaCardAndPresentManager.Instance.SetOwnedPresentListById(reward.RewardID, 1);
        }
      }

      // NOTE in RewardRemainPools
      // ガチャ引き終わったあとにデータベースが保存しているリスト情報を更新
      RewardRemainPools.ToList().ForEach(x =>
      {
        GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity(x.Key, GachaCardAndPresentManager.Instance.Convert(x.Key, x.Value));
      });

      // NOTE in WakuCardRemainPool
      Dictionary<int, List<int>> newWakuCardRemainPool = this.WakuCardRemainPool.ToDictionary(x => x.Key, x => x.Value.ToList());
      foreach (var wrCardId in RewardRemainPools[RewardType.REWARD_WAKU_CARD_RARITY])
      {
        // Like DrowCard, this writes the current frames into a copy used only for saving.
        if (newWakuCardRemainPool.ContainsKey(wrCardId) == false)
        {
          newWakuCardRemainPool[wrCardId] = new List<int>();
        }

        // キャラクターの基本情報からスプライトIDを取得し、spriteid, indexを変換
        int spriteId = int.Parse(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(wrCardId).SpriteId);
        int index = int.Parse(GachaCardAndPresentManager.Instance.WrCardIndexDic[spriteId]);

        newWakuCardRemainPool[wrCardId].Add(index);
      }

      // ガチャ引き終わったあとにデータベースが保存しているリスト情報を更新
      newWakuCardRemainPool.ToList().ForEach(x =>
      {
        GachaCardAndPresentManager.Instance.SetOwnedWakuCardById(x.Key, GachaCardAndPresentManager.Instance.Convert(RewardType.REWARD_WAKU_CARD, x.Value));
      });

      // 引き終わった後にデータベースの所持データをフラッシュする
      GachaCardAndPresentManager.Instance.Flush();
      return rewardList;
    }

    /// <summary>
    /// ガチャタイプ別にMonoModelの確率からカードを引く リリースするときはこれを使う
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private Reward GetRewardByGachaType(GachaType gacha, bool isDebug = false, RewardType selectRarity = RewardType.REWARD_PRESENT)
    {
      // 確率リストをゲットするのとtypeの確認
      var RewardProbabilityDic = this.GachaProbabilityDic[gacha];

      // 最小の確率値より整数化するための乗数を取得
      var mul = Mathf.Pow(10, this.GetMultiple(RewardProbabilityDic.Where(x => x > 0).DefaultIfEmpty(0).Min()));

      // 10 ^ 乗数をかけて整数化
      var counterList = RewardProbabilityDic.Select(x => (int)(x * mul)).ToList();

      // 確率値を計算しやすいようにしゅーとを足した値に変換
      int allot = 0;
      // Example: probabilities [50, 30, 15, 4.5, 0.5] have smallest positive value 0.5, so
      // GetMultiple gives 1 and mul is 10. The counters [500, 300, 150, 45, 5] then become running
      // totals [500, 800, 950, 995, 1000].
      var allotList = counterList.Select(x => allot += x).ToList();

      // 合計の確率値から1を足したものをランダムに出力し、取得可能確率のスコープ
      int counter = UnityEngine.Random.Range(1, allotList.Max() + 1);

      // Selectした確率の箱
      RewardType rarity = RewardType.REWARD_CARD_N;
      if (isDebug)
      {
        // The forced roll equals the running total at selectRarity, and the loop resolves it to
        // the first index with that total; totals [500, 800, 800] with selectRarity 2 resolve to
        // index 1, since a zero entry shares the previous total.
        counter = allotList[(int)selectRarity];
      }

      // 合計の確率値がランダム値より大きい場合脱出し、それでもみつからない場合はリワードを　＝＝ Nの出力
      for (int i = 0; i < allotList.Count; i++)
      {
        // The int Random.Range excludes its upper bound, so counter lies in 1..total; a roll of
        // 960 first fits under 995 and picks index 3. If all entries are zero the range is 1..1,
        // nothing matches and rarity stays REWARD_CARD_N.
        if (counter <= allotList[i])
        {
          // The index is cast straight to RewardType, so the probability list must follow
          // RewardType order.
          rarity = (RewardType)i;
          break;
        }
      }

      Reward reward = this.GetRewardByRarity(gacha, rarity);
      return reward;
    }

    /// <summary>
    /// ガチャ取得から選出のロジック
    /// </summary>
    /// <param name="rarity"></param>
    /// <returns></returns>
    private Reward GetRewardByRarity(GachaType gacha, RewardType rarity)
    {
      bool isCard = false;

      int result = 0;

      // 枠カードのcardindex は -1で初期化
      int cardIndex = -1;

      // 取得選択
      switch (rarity)
      {
        case RewardType.REWARD_CARD_N:
        case RewardType.REWARD_CARD_R:
        case RewardType.REWARD_CARD_S:
        case RewardType.REWARD_CARD_U:
          {
            isCard = true;

            // カードを使った場合、一枚引いたあとの全カードは残りカードリストに保存する
            var list = RewardRemainPools[rarity];

            // The drawn ID is removed from the live pool, so that card cannot come again until
            // InitGacha rebuilds the pools.
            int counter = UnityEngine.Random.Range(0, list.Count);

            result = list[counter];

            // 取られた分を削除
            list.RemoveAt(counter);
            RewardRemainPools[rarity] = list;

            break;
          }

        case RewardType.REWARD_WAKU_CARD:
          {
            isCard = true;

            // Characters with nothing left are dropped from a copy before the roll, so each
            // remaining character has an equal chance however many waku it has left.
            var currentOwnedWakuRemainDictionary = this.WakuCardRemainPool.ToDictionary(x => x.Key, y => y.Value.ToList());

            // 枠カードの残りカードがない場合はその枠はリストから削除し、ランダム抽選を実行する
            foreach (var key in this.WakuCardRemainPool.Keys)
            {
              if (this.WakuCardRemainPool[key].Count == 0)
              {
                currentOwnedWakuRemainDictionary.Remove(key);
              }
            }

            // 枠カード抽選
            int rarityCounter = UnityEngine.Random.Range(0, currentOwnedWakuRemainDictionary.Count);

            // キャラクターID
            int type = currentOwnedWakuRemainDictionary.ElementAt(rarityCounter).Key;

            // タイプにヒットする枠カードのリストを取得
            var cardIndexList = this.WakuCardRemainPool[type].ToList();

            // 枠カードの現在の残りカードをIDを枠ID
            int correctCardId = UnityEngine.Random.Range(0, cardIndexList.Count);

            // For waku rewards RewardID is the character id and WakuCardID the waku id.
            result = type;

            cardIndex = cardIndexList[correctCardId];
            cardIndexList.RemoveAt(correctCardId);

            // The shortened list replaces the character's entry; the key stays even when its list
            // becomes empty.
            this.WakuCardRemainPool[type] = cardIndexList;
            break;
          }

        case RewardType.REWARD_WAKU_CARD_RARITY:
          {
            isCard = true;

            // Generalにないデータを取得する
            var list = RewardRemainPools[RewardType.REWARD_WAKU_CARD_RARITY];

            // ランダム
            int counter = UnityEngine.Random.Range(0, list.Count);
            int type = list[counter];

            // スプライトID取得
            int spriteId = int.Parse(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(type).SpriteId);

            result = type;
            // The waku id comes from the character's current sprite rather than a roll, and the
            // character is then removed so it cannot repeat as a waku-rarity reward.
            cardIndex = int.Parse(GachaCardAndPresentManager.Instance.WrCardIndexDic[spriteId]);

            // NOTE in RewardRemainPools
            list.RemoveAt(counter);
            RewardRemainPools[rarity] = list;

            break;
          }

        // Present draws pick uniformly without removing the ID, so present pools keep their size.
        case RewardType.REWARD_PRESENT:
          {
            var presents = RewardRemainPools[RewardType.REWARD_PRESENT];

            // ランダム
            result = presents[UnityEngine.Random.Range(0, presents.Count)];

            break;
          }

        case RewardType.REWARD_PRESENT_RARITY:
          {
            var presentsPr = RewardRemainPools[RewardType.REWARD_PRESENT_RARITY];

            // ランダム
            result = presentsPr[UnityEngine.Random.Range(0, presentsPr.Count)];
            break;
          }
      }

      // カードの残りがない場合に確率値を下げ枠カードの残りがないときも下げる
      this.RefreshProbabilityTable(gacha);

      // Only the drawn machine's table was refreshed above; isUnlock is always true here.
      return new Reward
      {
        isCard = isCard,
        RewardID = result,
        Rarity = rarity,
        WakuCardID = cardIndex,
        isUnlock = true
      };
    }

    /// <summary>
    /// 選択確率値を変更
    /// </summary>
    /// <param name="gacha"></param>
    public void RefreshProbabilityTable(GachaType gacha)
    {
      // 残りのカードがない場合は確率値を下げ、プレゼントに上乗せ
      foreach (var rarity in RewardRemainPools.Keys)
      {
        // An entry zeroed on an earlier call moves 0, so repeated calls leave the table as it is.
        if (RewardRemainPools[rarity].Count <= 0)
        {
          MoveEmptyRarityPrToPresentPR(rarity);
        }
      }

      // Waku card availability comes from WakuCardRemainPool: its share moves only when no
      // character has any waku left, including when there are no characters at all.
      if (WakuCardRemainPool.ToList().Select(x => x.Value).ToList().Any(x => x.Count > 0) == false)
      {
        MoveEmptyRarityPrToPresentPR(RewardType.REWARD_WAKU_CARD);
      }


      void MoveEmptyRarityPrToPresentPR(RewardType emptyType)
      {
        // The gold machine collects shares at index 7, the others at 6; e.g. an emptied entry of
        // 4.5 with index 6 at 20 leaves 0 and 24.5. If the emptied index is the target itself, its
        // value ends unchanged.
        var justPresent = gacha == GachaType.glodMonoMachine ? 7 : 6;

        var consequence = this.GachaProbabilityDic[gacha];
        float originalValue = consequence[(int)emptyType];
        consequence[(int)emptyType] = 0;
        consequence[justPresent] += originalValue;
      }
    }

    /// <summary>
    /// GetRewardByGachaType uses the result as a power of ten, scaling every probability until the
    /// smallest positive one is whole, e.g. 0.25 gives 2 and a multiplier of 100.
    /// </summary>
    private int GetMultiple(float min)
    {
      // Returns 1, giving a multiplier of 10, when the given minimum is zero.
      if (min == 0)
      {
        return 1;
      }
      // A fixed en-US culture keeps the decimal separator a period, so IndexOf(".") finds it
      // whatever the device locale.
      CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
      // Counts digits after the decimal point using en-US formatting, e.g. 0.125 gives 3; a
      // whole-number minimum has no point and gives 0.
      string text = min.ToString(ci);
      int point = text.IndexOf(".");
      return point < 0 ? 0 : text.Length - point - 1;
    }
  }


}
