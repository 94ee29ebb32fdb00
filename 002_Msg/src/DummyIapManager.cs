/*
 * Implements PlatformSpecial.IIapManager with a fixed list of four consumable items, and keeps
 * purchases as a comma-separated list of ids in PlayerPrefs. Each consumable call first checks
 * PlatformSpecial.DebugEmulatedError, which makes that one call fail and resets the flag.
 * InitializeConsumable builds the item list, so GetConsumableItems returns null until it has run.
 * A confirmed purchase appends the item id, and ConsumeItem removes each stored id whose item the
 * callback accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RSG;
using UnityEngine;

public class DummyIapManager : PlatformSpecial.IIapManager
{
    private const string ItemPrefKey = "ConsumableItems";

    /// <summary>
    /// Null until InitializeConsumable; once built it is kept, and later initializations resolve
    /// Success at once without the delay.
    /// </summary>
    private List<ConsumableItem> consumableItems_;

    public IPromise<AocContent[]> GetAocList(IList<AocMapping> mappings)
    {
        throw new NotImplementedException();
    }

    public IPromise GotoPurchasePage(AocMapping mapping)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// One-shot: the flag is reset before the dialog, so the next call goes through normally. A
    /// value of 1 resolves UserCancel after the dialog, any other nonzero value resolves
    /// NetworkError, and a return of null tells the caller to continue.
    /// </summary>
    private IPromise<PlatformSpecial.Result> emulateError()
    {
        if (PlatformSpecial.DebugEmulatedError != 0)
        {
            var errno = PlatformSpecial.DebugEmulatedError;
            PlatformSpecial.DebugEmulatedError = 0;
            if (errno == 1)
            {
                return PlatformSpecial.ShowDialogFunc($"Error {errno}")
                    .Then(() => PromiseEx.Resolved(PlatformSpecial.Result.UserCancel));
            }
            else
            {
                return PlatformSpecial.ShowDialogFunc($"Error {errno}")
                    .Then(() => PromiseEx.Resolved(PlatformSpecial.Result.NetworkError));
            }
        }
        return null;
    }

    public IPromise<PlatformSpecial.Result> InitializeConsumable()
    {
        IPromise<PlatformSpecial.Result> result = this.emulateError();
        if (result != null)
        {
            return result;
        }

        if (this.consumableItems_ != null)
        {
            return PromiseEx.Resolved(PlatformSpecial.Result.Success);
        }

        var items = new List<ConsumableItem>();
        items.Add(new ConsumableItem() { Id = 0, DisplayName = "１枚", DisplayPrice = "$1.0" });
        items.Add(new ConsumableItem() { Id = 1, DisplayName = "３枚", DisplayPrice = "$3.0" });
        items.Add(new ConsumableItem() { Id = 2, DisplayName = "５枚", DisplayPrice = "$5.0" });
        items.Add(new ConsumableItem() { Id = 3, DisplayName = "３枚（１回限り）", DisplayPrice = "$2.0" });
        this.consumableItems_ = items;

        // Only the first build resolves Success after a delay of 2.
        return PromiseEx.Delay(PromiseEx.Resolved(PlatformSpecial.Result.Success), 2);
    }

    public List<ConsumableItem> GetConsumableItems()
    {
        return this.consumableItems_;
    }

    private List<int> loadItems()
    {
        // An unset key yields "", which splits into one empty entry that is filtered out, giving
        // an empty list; "0,2,2" gives [0, 2, 2]. Duplicates are kept, and a non-numeric entry
        // makes Int32.Parse throw.
        return PlayerPrefs.GetString(ItemPrefKey, "").Split(',')
            .Where(s => s != "")
            .Select(s => Int32.Parse(s))
            .ToList();
    }

    private void saveItems(List<int> items)
    {
        // For example, [0, 2] is stored as "0,2", and an empty list as "".
        string itemsStr = "" + String.Join(",", items);
        PlayerPrefs.SetString(ItemPrefKey, itemsStr);
        PlayerPrefs.Save();
        Debug.Log("Save items : " + itemsStr);
    }

    public IPromise<PlatformSpecial.Result> GotoConsumableItemPage(ConsumableItem item)
    {
        var promise = this.emulateError();
        if (promise != null)
        {
            return promise;
        }

        // On yes, the id is saved before the second dialog, and the result is Success whatever
        // that dialog returns. On no, nothing is saved and the result is still Success after a
        // delay of 1.
        return PlatformSpecial.ShowConfirmFunc(item.DisplayName + " を購入しますか？").Then(n =>
        {
            if (n)
            {
                var items = this.loadItems();
                items.Add(item.Id);
                this.saveItems(items);

                return PromiseEx.Delay(1).Then(() =>
                        PlatformSpecial.ShowConfirmFunc(item.DisplayName + " を購入しました\n（ここで止めれば、エラー時の処理）")
                    )
                    .Then(_ => PlatformSpecial.Result.Success);
            }
            else
            {
                return PromiseEx.Delay(PromiseEx.Resolved(PlatformSpecial.Result.Success), 1);
            }
        });
    }

    public PlatformSpecial.Result ConsumeItem(Func<ConsumableItem, bool> callback)
    {
        // The dialog promise from emulateError is dropped here, and NetworkError is returned even
        // when the flag was 1.
        if (this.emulateError() != null)
        {
            return PlatformSpecial.Result.NetworkError;
        }

        var items = this.GetConsumableItems();

        var itemIds = this.loadItems();
        // Keeps ids with no matching item and ids the callback declines. For example, with [0, 1,
        // 1] stored and a callback accepting only id 1, [0] is saved. The callback runs once per
        // stored occurrence, and the list must be initialized whenever ids are stored.
        itemIds = itemIds.Where(itemId =>
        {
            var item = items.FirstOrDefault(i => i.Id == itemId);
            return item == null || !callback(item);
        }).ToList();

        this.saveItems(itemIds);
        return PlatformSpecial.Result.Success;
    }
}
