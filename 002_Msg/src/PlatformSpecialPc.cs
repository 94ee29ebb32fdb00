/*
 * Implements the desktop overrides. The device id comes from SystemInfo, the network check from
 * internetReachability, and the account check returns true. The callback purchase overload reports
 * Error right away, while the mapping-only purchase and the add-on list forward to iap_.
 * GetIncTaxMessage returns a non-null text, so the tax notice is shown.
 */
using System.Collections.Generic;
using RSG;
using UnityEngine;

public class PlatformSpecialPc : PlatformSpecial
{
    public PlatformSpecialPc(IIapManager iap) : base(iap) { }

    public override IPromise GotoPurchasePage(AocMapping mapping)
    {
        return this.iap_.GotoPurchasePage(mapping);
    }

    /// <summary>
    /// The callback is invoked synchronously with an Error result before the resolved promise
    /// returns, and a null callBack throws.
    /// </summary>
    public override IPromise GotoPurchasePage(AocMapping mapping, System.Action<PurchaseResult> callBack)
    {
        PurchaseResult r = new PurchaseResult();
        r.ResutState = PurchaseResultState.Error;
        callBack.Invoke(r);
        return Promise.Resolved();
    }

    public override IPromise<AocContent[]> GetAocList(IList<AocMapping> mappings)
    {
        return this.iap_.GetAocList(mappings);
    }

    // デバイスを一意に識別する
    // * 機種変更・初期化した場合は、異なるIdが返ることがある
    public override string GetUniqueIdentifier()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    // ネットワークに接続できるか
    public override bool CheckNetWorkAbility()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    // 利用できるアカウントか調べる
    public override bool CheckUseAccountIsValid()
    {
        return true;
    }

    /// <summary>
    /// 税込み対応のメッセージ
    /// nullだと非適応のメッセージを表示しない
    /// </summary>
    public override string GetIncTaxMessage()
    {
        // A non-null value means callers display a tax message.
        return "+税表示用のダミー文です。(Dummy)+";
    }
}
