/// <summary>
/// VellalixManager管理的資料類
/// 屬性: 寄語名片資料類
/// </summary>
public class VellalixData
{
    /// <summary>
    /// 寄語ID
    /// ※本来ならInitialize時に入力すべき属性
    /// </summary>
    public int ID { get; private set; }

    public string VellalixText { get; private set; }

    public bool IsUnLocked { get; set; }

    public TrophyType TrophyType { get; private set; }

    public CoinType CoinType { get; private set; }

    public int CoinCount { get; private set; }

    public bool RewardBeenGetted { get; set; }

    public int NowProgress { get; private set; }

    public int GoalProgress { get; private set; }

    public bool IsDaily { get; private set; }

    public bool IsNew { get; set; }

    // 寄語がダメージ寄語化を判定する
    public bool IsDamageVellalix => ID == 11001 || ID == 12001 || ID == 13001 || ID == 14001;

    // 翻訳用パラメータ
    public string NameKey;

    /// <summary>
    /// Stores every argument as given, without validation, so progress above the goal is kept as
    /// is; Copy relies on this to rebuild an equal instance.
    /// </summary>
    public VellalixData(int id,
                    string vellalixText,
                    bool unLocked, 
                    TrophyType trophyType,
                    CoinType coinType,
                    int coinCnt,
                    bool itemBeenGetted,
                    int nowProgress,
                    int goalProgress,
                    bool isDaily,
                    bool isNew,
                    string nameKey)
    {
        ID = id;
        VellalixText = vellalixText;
        IsUnLocked = unLocked;
        TrophyType = trophyType;
        CoinType = coinType;
        CoinCount = coinCnt;
        RewardBeenGetted = itemBeenGetted;
        NowProgress = nowProgress;
        GoalProgress = goalProgress;
        IsDaily = isDaily;
        IsNew = isNew;
        NameKey = nameKey;
    }

    public void Unlock()
    {
        // Already unlocked cards return without touching VellalixManager.
        if (IsUnLocked)
            return;
        // Integer division drops the last three digits; for example, ID 11001 gives 11.
        var time = ID / 1000;
        // Remaining progress: GoalProgress 5 and NowProgress 2 give 3. IsUnLocked is not set here;
        // the values only go to VellalixManager.
        var mode = GoalProgress - NowProgress;

        VellalixManager.Instance.AddVellalixProgress(time, mode, true);
    }

    /// <summary>
    /// Builds a new RewardStruct holding one trophy of TrophyType and CoinCount coins of CoinType.
    /// It neither checks IsUnLocked nor sets RewardBeenGetted.
    /// </summary>
    public RewardStruct GetReward()
    {
        var reward = new RewardStruct();
        reward.AddTrophyCnt(TrophyType, 1);
        reward.AddCoinCnt(CoinType, CoinCount);

        return reward;
    }

    public void SetUpNowProgress(int value)
    {
        // Damage cards cap at 1 instead of GoalProgress. With goal 10, a value of 12 stores 10 and
        // a value of 4 stores 4. Unlike IncreaseNowProgress, reaching the cap neither unlocks nor
        // marks new, and negative values are stored unchanged.
        var target = IsDamageVellalix ? 1 : GoalProgress;
        if (value < target)
            NowProgress = value;
        else
            NowProgress = target;
    }

    public void IncreaseNowProgress(int increasingValue)
    {
        // Unlocked cards ignore further progress, so NowProgress stays at its cap.
        if (IsUnLocked)
            return;
        var result = NowProgress + increasingValue;

        var target = IsDamageVellalix ? 1 : GoalProgress;
        // Reaching the target clamps the progress, sets IsNew and unlocks in one step: NowProgress
        // 8, goal 10 and +5 stores 10. For damage cards, any total of 1 or more completes the
        // card.
        if (result >= target)
        {
            NowProgress = target;
            IsNew = true;
            IsUnLocked = true;
        }
        else
            NowProgress = result;
    }

    public void CancelNew()
    {
        // Clears IsNew and also marks the reward as collected; the reward itself is built by
        // GetReward.
        IsNew = false;
        RewardBeenGetted = true;
    }

    public void Reset()
    {
        // Clears progress and the two flags but keeps IsUnLocked, so a card that was already
        // unlocked still ignores IncreaseNowProgress.
        NowProgress = 0;
        IsNew = false;
        RewardBeenGetted = false;
    }

    /// <summary>
    /// VellalixDataをCopyする
    /// </summary>
    /// <returns></returns>
    public VellalixData Copy()
    {
        // Builds a new instance through the constructor, so setting the copy's flags leaves this
        // instance untouched.
        return new VellalixData(ID,
                            VellalixText,
                            IsUnLocked,
                            TrophyType,
                            CoinType,
                            CoinCount,
                            RewardBeenGetted,
                            NowProgress,
                            GoalProgress,
                            IsDaily,
                            IsNew,
                            NameKey);
    }
}
