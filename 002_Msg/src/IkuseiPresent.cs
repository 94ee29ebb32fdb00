/*
 * Turns a chosen set of present IDs into the run-wide bonuses those presents grant, and saves or
 * restores those bonuses. SetUpPresentList resolves the IDs to present records through
 * PickPresentData. It then reads each record's EffectMethod and m_Value_1 into stat boosts, a shop
 * discount, boost factors and flags. When every picked present has the same effect, the values are
 * combined; otherwise each present applies in turn. IkuseiPresentSaveData mirrors the fields for
 * JSON and stores the two property objects as nested JSON strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class IkuseiPresent
{
    /// <summary>
    /// IDs of the presents last picked. They are saved, and LoadData uses them to rebuild
    /// PresentList.
    /// </summary>
    public int[] UsedPresents = new int[0];
    public List<IkuseiCardList.PresentList> PresentList = new List<IkuseiCardList.PresentList>();
    public CharacterPropertyBase.CharacterBaseProperty LevelUpBoostProperty = new CharacterPropertyBase.CharacterBaseProperty();
    /// <summary>
    /// Price multiplier, where 1.0 means no discount.
    /// </summary>
    public float ShopDiscount = 1.0f;
    public bool TrapAvoid;
    public float EventBoost;
    public float FriendBoost;
    public CharacterPropertyBase.CharacterBaseProperty StartProperty = new CharacterPropertyBase.CharacterBaseProperty();
    public float MaxCardAmount;
    public float ShowNpcAmount;
    public float HappendEvent;
    public bool SurgeryEvent;

    /// <summary>
    /// Replaces PresentList with the records whose m_ID matches each requested ID, in request
    /// order. The inner loop stops at the first record with a larger ID, so it relies on
    /// GetPresentList being sorted by ascending m_ID. An ID with no record adds nothing.
    /// </summary>
    void PickPresentData(int[] presentList)
    {
        PresentList = new List<IkuseiCardList.PresentList>();
        foreach (var presentId in presentList)
        {
            foreach (var cardData in DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList())
            {
                if (cardData.m_ID == presentId) PresentList.Add(cardData);
                if (cardData.m_ID > presentId) break;
            }
        }

        UsedPresents = presentList.ToArray();
    }

    /// <summary>
    /// Returns without change if two or more entries are -1. Stat boosts are added onto the
    /// existing properties without a reset first, while scalar fields are assigned. Repeating the
    /// call therefore adds the stat boosts again but leaves the scalar results the same.
    /// </summary>
    public void SetUpPresentList(List<int> presentList)
    {
        if (presentList.FindAll(x => x == -1).Count >= 2)
        {
            return;
        }

        if (presentList.Count > 0)
        {
            PickPresentData(presentList.ToArray());

            // Takes the combined branch only when at least one present was picked and every
            // EffectMethod equals the first one.
            if (PresentList.Count > 0 && PresentList.FindAll(x => x.EffectMethod == PresentList[0].EffectMethod).Count == PresentList.Count)
            {
                var method = PresentList[0].EffectMethod;
                float sum = 0;
                float multiplySum = 1;
                // Both totals are built in one pass, so values 2 and 3 give sum 5 and multiplySum
                // 6. Additive effects use the sum, and the two boost factors use the product.
                PresentList.ForEach(x =>
                {
                    sum += x.m_Value_1;
                    multiplySum *= x.m_Value_1;
                });

                switch (method)
                {
                    case "Hp_Up":
                        // The total is truncated only after summing, so values 1.5 and 1.5 add 3
                        // here, while the per-present branch would add 1 + 1.
                        LevelUpBoostProperty.AddHp((int)sum);
                        LevelUpBoostProperty.ReSetCurrentHp();
                        break;
                    case "Str_Up":
                        LevelUpBoostProperty.AddStr((int)sum);
                        break;
                    case "Vit_Up":
                        LevelUpBoostProperty.AddVit((int)sum);
                        break;
                    case "Agi_Up":
                        LevelUpBoostProperty.AddAgi((int)sum);
                        break;
                    case "Int_Up":
                        LevelUpBoostProperty.AddInt((int)sum);
                        break;
                    case "End_Up":
                        LevelUpBoostProperty.AddEnd((int)sum);
                        break;
                    case "Lck_Up":
                        LevelUpBoostProperty.AddLck((int)sum);
                        break;
                    case "All_Up":
                        LevelUpBoostProperty.AddAllPropertyWithoutHpCp((int)sum);
                        LevelUpBoostProperty.AddHp((int)sum);
                        LevelUpBoostProperty.ReSetCurrentHp();
                        break;
                    case "ShopDiscount":
                        // Each value v counts as v tenths off, and the factors multiply. Values 2
                        // and 3 give 0.8 × 0.7 = 0.56, not 0.5.
                        var discount = 1.0f;
                        foreach (var present in PresentList)
                        {
                            discount *= 1.0f - present.m_Value_1 / 10.0f;
                        }

                        ShopDiscount = discount;
                        break;
                    case "TrapAvoid":
                        TrapAvoid = true;
                        break;
                    case "EventPropertyBoost":
                        // The factors multiply, so 1.5 and 2 give 3.
                        EventBoost = multiplySum;
                        break;
                    case "FriendPropertyBoost":
                        FriendBoost = multiplySum;
                        break;
                    case "StartProperty":
                        StartProperty.AddAllPropertyWithoutHpCp((int)sum);
                        StartProperty.AddHp((int)sum);
                        StartProperty.ReSetCurrentHp();
                        break;
                    case "MaxCardAmount":
                        MaxCardAmount = (int)sum;
                        break;
                    case "ShowNpcAmount":
                        ShowNpcAmount = (int)sum;
                        break;
                    case "HappendEvent":
                        HappendEvent = sum;
                        break;
                    case "SurgeryEvent":
                        var isEnable = false;
                        // Reads only the first present's value, which must print as an integer. A
                        // value of 0 disables the flag and 1 enables it, while a fractional value
                        // such as 0.5 makes int.Parse throw.
                        isEnable = Convert.ToBoolean(int.Parse(PresentList[0].m_Value_1.ToString()));
                        SurgeryEvent = isEnable;
                        break;
                }
            }
            else
            {
                // Presents apply in list order. Stat boosts accumulate, but each scalar effect
                // overwrites the one before it, so with two ShopDiscount presents only the last
                // one counts.
                foreach (var present in PresentList)
                {
                    switch (present.EffectMethod)
                    {
                        case "Hp_Up":
                            LevelUpBoostProperty.AddHp((int)present.m_Value_1);
                            LevelUpBoostProperty.ReSetCurrentHp();
                            break;
                        case "Str_Up":
                            LevelUpBoostProperty.AddStr((int)present.m_Value_1);
                            break;
                        case "Vit_Up":
                            LevelUpBoostProperty.AddVit((int)present.m_Value_1);
                            break;
                        case "Agi_Up":
                            LevelUpBoostProperty.AddAgi((int)present.m_Value_1);
                            break;
                        case "Int_Up":
                            LevelUpBoostProperty.AddInt((int)present.m_Value_1);
                            break;
                        case "End_Up":
                            LevelUpBoostProperty.AddEnd((int)present.m_Value_1);
                            break;
                        case "Lck_Up":
                            LevelUpBoostProperty.AddLck((int)present.m_Value_1);
                            break;
                        case "All_Up":
                            LevelUpBoostProperty.AddAllPropertyWithoutHpCp((int)present.m_Value_1);
                            LevelUpBoostProperty.AddHp((int)present.m_Value_1);
                            LevelUpBoostProperty.ReSetCurrentHp();
                            break;
                        case "ShopDiscount":
                            // A single value of 2 gives 1 − 0.2 = 0.8.
                            ShopDiscount = 1.0f - present.m_Value_1 / 10.0f;
                            break;
                        case "TrapAvoid":
                            TrapAvoid = true;
                            break;
                        case "EventPropertyBoost":
                            EventBoost = present.m_Value_1;
                            break;
                        case "FriendPropertyBoost":
                            FriendBoost = present.m_Value_1;
                            break;
                        case "StartProperty":
                            StartProperty.AddAllPropertyWithoutHpCp((int)present.m_Value_1);
                            StartProperty.AddHp((int)present.m_Value_1);
                            StartProperty.ReSetCurrentHp();
                            break;
                        case "MaxCardAmount":
                            MaxCardAmount = (int)present.m_Value_1;
                            break;
                        case "ShowNpcAmount":
                            ShowNpcAmount = (int)present.m_Value_1;
                            break;
                        case "HappendEvent":
                            HappendEvent = present.m_Value_1;
                            break;
                        case "SurgeryEvent":
                            var isEnable = false;
                            isEnable = Convert.ToBoolean(int.Parse(present.m_Value_1.ToString()));
                            SurgeryEvent = isEnable;
                            break;
                    }
                }
            }
        }
    }

    public string CreateSaveData()
    {
        return new IkuseiPresentSaveData().CreateSaveData(this);
    }

    /// <summary>
    /// Restores the effect results straight from the save instead of re-running SetUpPresentList,
    /// so no effect is applied a second time. PickPresentData only rebuilds PresentList from the
    /// saved IDs. The two property objects are parsed from their nested JSON strings and copied in
    /// with Set.
    /// </summary>
    public void LoadData(string data)
    {
        var pack = JsonUtility.FromJson<IkuseiPresentSaveData>(data);
        var boostProperty = JsonUtility.FromJson<CharacterPropertyBase.CharacterBaseProperty>(pack.LevelUpBoostProperty);

        PickPresentData(pack.UsedPresents);
        LevelUpBoostProperty.Set(boostProperty);
        ShopDiscount = pack.ShopDiscount;
        TrapAvoid = pack.TrapAvoid;
        EventBoost = pack.EventBoost;
        FriendBoost = pack.FriendBoost;
        boostProperty = JsonUtility.FromJson<CharacterPropertyBase.CharacterBaseProperty>(pack.StartProperty);
        StartProperty.Set(boostProperty);
        MaxCardAmount = pack.MaxCardAmount;
        ShowNpcAmount = pack.ShowNpcAmount;
        HappendEvent = pack.HappendEvent;
        SurgeryEvent = pack.SurgeryEvent;
    }
}

/// <summary>
/// Flat JSON form of IkuseiPresent. JsonUtility writes these public fields, and the two property
/// objects are kept as strings produced by their ToJSON.
/// </summary>
public class IkuseiPresentSaveData
{
    public int[] UsedPresents = new int[0];
    public string LevelUpBoostProperty;
    public float ShopDiscount = 1.0f;
    public bool TrapAvoid;
    public float EventBoost;
    public float FriendBoost;
    public string StartProperty;
    public float MaxCardAmount;
    public float ShowNpcAmount;
    public float HappendEvent;
    public bool SurgeryEvent;

    /// <summary>
    /// Copies each field from ikuseiPresent, assigning the UsedPresents array by reference, then
    /// returns this object as JSON.
    /// </summary>
    public string CreateSaveData(IkuseiPresent ikuseiPresent)
    {
        UsedPresents = ikuseiPresent.UsedPresents;
        LevelUpBoostProperty = ikuseiPresent.LevelUpBoostProperty.ToJSON();
        ShopDiscount = ikuseiPresent.ShopDiscount;
        TrapAvoid = ikuseiPresent.TrapAvoid;
        EventBoost = ikuseiPresent.EventBoost;
        FriendBoost = ikuseiPresent.FriendBoost;
        StartProperty = ikuseiPresent.StartProperty.ToJSON();
        MaxCardAmount = ikuseiPresent.MaxCardAmount;
        ShowNpcAmount = ikuseiPresent.ShowNpcAmount;
        HappendEvent = ikuseiPresent.HappendEvent;
        SurgeryEvent = ikuseiPresent.SurgeryEvent;
        return JsonUtility.ToJson(this);
    }
}
