/*
 * Implements the iOS overrides: the device id comes from SystemInfo, the network check from
 * Application.internetReachability, and the account check returns true. The callback purchase
 * overload reports Error immediately, and the purchase-info and price queries resolve at once with
 * empty results. IapItemInfo carries one product's price data, with -1 and empty strings meaning
 * unset.
 */
using System;

using RSG;
using UnityEngine;
using System.Collections.Generic;

public class PlatformSpecialIos : PlatformSpecial
{
    public PlatformSpecialIos(IIapManager iap) : base(iap) { }

    protected override void initialize()
    {
    }

    /// <summary>
    /// The callback runs synchronously, before an already-resolved promise is returned, so callers
    /// see the Error state first; a null callBack throws.
    /// </summary>
    public override IPromise GotoPurchasePage(AocMapping mapping, System.Action<PurchaseResult> callBack)
    {
        PurchaseResult r = new PurchaseResult();
        r.ResutState = PurchaseResultState.Error;
        callBack.Invoke( r );
        return Promise.Resolved();
    }

    // デバイスを一意に識別する
    // * 機種変更・初期化した場合は、異なるIdが返ることがある
    public override string GetUniqueIdentifier()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    // 購入済みアイテムの取得
    public IPromise<PurchaseResult> GetPurchasedInfo()
    {
        return Promise<PurchaseResult>.Resolved(new PurchaseResult());
    }

    // AppStoreの価格取得
    public IPromise<List<IapItemInfo>> GetShopItemInfo()
    {
        return Promise<List<IapItemInfo>>.Resolved(new List<IapItemInfo>());
    }

    // ネットワークに接続できるか
    public override bool CheckNetWorkAbility()
    {
        // Any reachability other than NotReachable, carrier or local network alike, counts as
        // connected.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    // 利用できるアカウントか調べる
    public override bool CheckUseAccountIsValid()
    {
        return true;
    }
}

public class IapItemInfo
{
    public ulong Id;

    /// <summary>
    /// Remains -1 until a price is filled in.
    /// </summary>
    public float Price = -1;
    public string PriceSymbol = "";
    public string FormatedPrice = "";
    // 税込みの場合に表示するメッセージ
    public string IncTaxMessage;
    /// <summary>商品の最大購入数,-1は無制限</summary>
    public int MaxPurchaseCount = -1;

    /// <summary>
    /// Builds a two-line debug text, with FormatedPrice and MaxPurchaseCount after the line break.
    /// </summary>
    public string getString()
    {
        return string.Format(
                 "Id:{0}, Price:{1}, PriceSymbol:{2}\nFormatedPrice:{3},MaxPurchaseCount:{4}",
                 Id, Price, PriceSymbol, FormatedPrice, MaxPurchaseCount);
    }
}
