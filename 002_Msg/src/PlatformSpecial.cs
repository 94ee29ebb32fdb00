/*
 * Holds the process-wide platform object and static hooks. CreateInstance builds a
 * PlatformSpecialPc around a DummyIapManager, stores it in Instance, and runs its initialize hook.
 * The purchase and consumable methods forward to the IIapManager given to the constructor. Device
 * identity, network and account checks throw unless a subclass overrides them. ShowDialogFunc and
 * ShowConfirmFunc are not assigned here, yet DummyIapManager calls them, so they need a value
 * before its error or purchase paths run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RSG;
using UnityEngine;

/// <summary>
/// プラットフォーム（Standalone / iOSなど）毎に異なる処理を抽象化した共通クラス。
/// </summary>
public class PlatformSpecial
{
    public static Func<string, RSG.IPromise> ShowDialogFunc;     // Func<確認メッセージ, OKが押されたらresolve>
    public static Func<string, IPromise<bool>> ShowConfirmFunc;  // Func<確認メッセージ, OK/Cancelボタンで成否を返す>

    public static PlatformSpecial Instance;

    public static bool LogEnabled = true;

    /// <summary>
    /// Any nonzero value makes the next DummyIapManager consumable call fail once: 1 maps to
    /// UserCancel, and other values map to NetworkError.
    /// </summary>
    public static int DebugEmulatedError = 0; // エラーを強制的に発生させるテストのためのデバッグ機能

    public static string SwitchApplicationId = null;

    /// <summary>
    /// Unity IAP を有効にするフラグ。
    /// </summary>
    public static bool EnableUnityIap = true;

    #region 課金 IAP

    public interface IIapManager
    {
        IPromise<AocContent[]> GetAocList(IList<AocMapping> mappings);
        IPromise GotoPurchasePage(AocMapping mapping);

        IPromise<Result> InitializeConsumable();
        List<ConsumableItem> GetConsumableItems();
        IPromise<Result> GotoConsumableItemPage(ConsumableItem item);
        Result ConsumeItem(Func<ConsumableItem, bool> callback);
    }

    public enum Result
    {
        Success,
        UserCancel,
        NetworkError,
    }

    protected IIapManager iap_;

    /// <summary> プラットフォーム特化型のインスタンスを生成 </summary>
    public static void CreateInstance()
    {
        // The PC variant is built here on every platform, and Instance is assigned before
        // initialize so that the hook can already reach it.
        Instance = new PlatformSpecialPc(new DummyIapManager());
        Instance.initialize();
    }

    public PlatformSpecial(IIapManager iapBridge)
    {
        this.iap_ = iapBridge;
    }

    // デバイスを一意に識別する
    // * 機種変更・初期化した場合は、異なるIdが返ることがある
    public virtual string GetUniqueIdentifier()
    {
        throw new NotImplementedException();
    }

    // ネットワークに接続できるか
    public virtual bool CheckNetWorkAbility()
    {
        throw new NotImplementedException();
    }

    // 利用できるアカウントか調べる
    public virtual bool CheckUseAccountIsValid()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// 商品購入ページに遷移する
    /// </summary>
    public virtual IPromise GotoPurchasePage(AocMapping mapping)
    {
        return this.iap_.GotoPurchasePage(mapping);
    }
    /// <summary>
    /// The callback overload is not forwarded to iap_, so subclasses must override it.
    /// </summary>
    public virtual IPromise GotoPurchasePage(AocMapping mapping, System.Action<PurchaseResult> callBack)
    {
        throw new NotImplementedException();
    }


    public virtual IPromise<AocContent[]> GetAocList(IList<AocMapping> mappings)
    {
        return this.iap_.GetAocList(mappings);
    }

    /// <summary>
    /// 税込み対応のメッセージ
    /// nullは対応不要
    /// </summary>
    public virtual string GetIncTaxMessage()
    {
        return null;
    }

    public virtual IPromise<Result> InitializeConsumable()
    {
        return iap_.InitializeConsumable();
    }

    public ConsumableItem GetConsumableItem(int id)
    {
        // Returns null and logs an error when no item has the id. Before InitializeConsumable has
        // run, the list is null and FirstOrDefault throws ArgumentNullException.
        var item = this.GetConsumableItems().FirstOrDefault(it => it.Id == id);
        if (item == null)
        {
            Debug.LogError(string.Format("Consumable item {0} not found", id));
        }
        return item;
    }

    public virtual List<ConsumableItem> GetConsumableItems()
    {
        return iap_.GetConsumableItems();
    }

    public virtual RSG.IPromise<Result> GotoConsumableItemPage(ConsumableItem item)
    {
        return this.iap_.GotoConsumableItemPage(item);
    }

    public virtual Result ConsumeItem(Func<ConsumableItem, bool> callback)
    {
        return iap_.ConsumeItem(callback);
    }

    #endregion

    protected virtual void initialize() { }

    /// <summary>
    /// Gated by the static LogEnabled, which starts true.
    /// </summary>
    protected void log(string message)
    {
        if (LogEnabled)
        {
            Debug.Log(message);
        }
    }
}
