/*
 * Runs in-app consumable purchases as a transaction kept on disk, and keeps two saved records: a
 * plain JSON flag file and an encrypted purchase history. Purchase first makes sure the attention
 * modal has been shown once. It then writes the transaction to disk and opens the platform item
 * page, and on Success it commits by replaying the stored transaction through the platform consume
 * callback. The pending file stays on disk until a commit returns something other than
 * NetworkError, so RestoreTransaction can finish an interrupted purchase later. Each granted
 * reward also appends a history entry, and the whole history is then re-encrypted and saved.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using static DraIkuseiEnums;
using UnityEngine;
using RSG;



namespace DraVending
{
    public class PurchaseManager : Singleton<PurchaseManager>
    {
        /// <summary>
        /// Holds the pending transaction from BeginTransaction until a commit that does not return
        /// NetworkError; RestoreTransaction checks whether this file exists.
        /// </summary>
        private static string TransactionDataPath = "PurchaseManagerTransaction.data";
        /// <summary>
        /// Pattern is cast to int to pick the platform item, and Rewards lists what DoBuy grants
        /// when that item is consumed.
        /// </summary>
        [Serializable]
        public class Transaction
        {
            public UnifiedPattern Pattern;
            public PurchaseItemData[] Rewards;
            public Transaction(){}
        }

        private static string SaveDataPath = "PurchaseManagerInfo.data";

        /// <summary>
        /// Flags saved as unencrypted JSON under SaveDataPath; save rewrites the file after each
        /// change.
        /// </summary>
        public class SaveData
        {
            public bool IsShownSaveDataAttention;
            public bool IsPurchasedOneTimePack;
        }

        private SaveData saveData_;
        
        /// <summary>
        /// Loads both stores at startup; a missing file gives a fresh SaveData or an empty history
        /// list, and the history file is decrypted before it is parsed.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            if (FileSystemWrapper.Instance.IsExist(SaveDataPath))
            {
                var dataStr = FileSystemWrapper.Instance.LoadString(SaveDataPath);
                saveData_ = JsonUtility.FromJson<SaveData>(dataStr);
            }
            else
            {
                saveData_ = new SaveData();
            }

            if (FileSystemWrapper.Instance.IsExist(HistoryDataPath))
            {
                var encrypted = FileSystemWrapper.Instance.LoadString(HistoryDataPath);
                var dataStr = DraEncoder.Decrypt(encrypted);
                historyData_ = JsonUtility.FromJson<Serialization<HistoryData>>(dataStr).ToList();
            }
            else
            {
                historyData_ = new List<HistoryData>();
            }
        }

        /// <summary>
        /// Overwrites the flag file with the current contents of saveData_.
        /// </summary>
        private void save()
        {
            var dataStr = JsonUtility.ToJson(saveData_);
            FileSystemWrapper.Instance.SaveString(SaveDataPath, dataStr);
        }

        /// <summary>
        /// -1 and the empty string mark unset fields; doTransaction fills every field for each
        /// reward.
        /// </summary>
        [Serializable]
        public class HistoryData
        {
            public int CharaId = -1;
            public int Rarity = -1;
            public int WakuId = -1;
            public string TimeStamp = "";
            public int Item = -1;
        }
        
        /// <summary>
        /// Wraps a list because JsonUtility cannot serialize a bare List as the top-level object;
        /// SerializeField makes the private field part of the JSON.
        /// </summary>
        [Serializable]
        public class Serialization<T>
        {
            [SerializeField]
            List<T> target;
            public List<T> ToList() { return target; }
    
            public Serialization(List<T> target)
            {
                this.target = target;
            }
        }

        private static string HistoryDataPath = "PurchaseManagerHistory.data";
        private List<HistoryData> historyData_;

        /// <summary>
        /// Rewrites the entire history on each call (wrap as JSON, then encrypt), so the written
        /// size grows with every purchase.
        /// </summary>
        private void saveHistory()
        {
            var dataStr = JsonUtility.ToJson(new Serialization<HistoryData>(historyData_));
            Debug.Log("saveHistory::" + dataStr + "/DataCount:" + historyData_.Count().ToString());
            var encrypted = DraEncoder.Encrypt(dataStr);
            FileSystemWrapper.Instance.SaveString(HistoryDataPath, encrypted);
        }
        
        /// <summary>
        /// Initialize always sets the cache, so this normally returns it directly; when the cache
        /// is null and no file exists, it returns null rather than an empty list.
        /// </summary>
        public List<HistoryData> LoadHistory()
        {
            if (historyData_ != null)
                return historyData_;
                
            if (FileSystemWrapper.Instance.IsExist(HistoryDataPath))
            {
                var encrypted = FileSystemWrapper.Instance.LoadString(HistoryDataPath);
                var dataStr = DraEncoder.Decrypt(encrypted);
                historyData_ = JsonUtility.FromJson<Serialization<HistoryData>>(dataStr).ToList();
                return historyData_;
            }
            return null;
        }

        #region 課金関連

        /// <summary>
        /// An unavailable item is reported as NetworkError before any modal is shown. The
        /// transaction is written only after the attention modal finishes and just before the store
        /// page opens. It is committed only when the page returns Success; any other result is
        /// passed through and leaves the transaction file in place.
        /// </summary>
        public IPromise<PlatformSpecial.Result> Purchase(Transaction transaction)
        {
            var item = PlatformSpecial.Instance.GetConsumableItem((int) transaction.Pattern);
            if (item == null)
            {
                return PromiseEx.Resolved(PlatformSpecial.Result.NetworkError);
            }

            return
                CheckShownAttentionMassage().Then(() =>
                {
                    BeginTransaction(transaction);
                    return PlatformSpecial.Instance.GotoConsumableItemPage(item);
                })
                    .Then(res => res != PlatformSpecial.Result.Success
                        ? res
                        : PurchaseManager.Instance.CommitTransaction());
        }

        /// <summary>
        /// The path is fixed, so a new transaction overwrites any pending one.
        /// </summary>
        public void BeginTransaction(Transaction transaction)
        {
            Debug.Log("PurchaseManager.BeginTransaction");
            FileSystemWrapper.Instance.SaveString(TransactionDataPath, JsonUtility.ToJson(transaction));
        }

        /// <summary>
        /// Reads the transaction back from disk rather than from memory, so the same path serves a
        /// live purchase and a restore after restart. The file is deleted on every result except
        /// NetworkError, UserCancel included, so only network failures are retried.
        /// </summary>
        public PlatformSpecial.Result CommitTransaction()
        {
            Debug.Log("PurchaseManager.CommitTransaction");
            var transaction =
                JsonUtility.FromJson<Transaction>(FileSystemWrapper.Instance.LoadString(TransactionDataPath));

            var result = doTransaction(transaction);
            if (result != PlatformSpecial.Result.NetworkError)
            {
                Debug.Log("Commit transaction");
                FileSystemWrapper.Instance.Delete(TransactionDataPath);
            }
            else
            {
                Debug.Log("Abort transaction");
            }

            return result;
        }

        /// <summary>
        /// With no pending file there is nothing to finish, so it reports Success.
        /// </summary>
        public PlatformSpecial.Result RestoreTransaction()
        {
            Debug.Log("PurchaseManager.RestoreTransaction");
            if (FileSystemWrapper.Instance.IsExist(TransactionDataPath))
            {
                var result = CommitTransaction();
                if (result != PlatformSpecial.Result.NetworkError)
                {
                    Debug.LogWarning("Transaction restored");
                }

                return result;
            }
            else
            {
                return PlatformSpecial.Result.Success;
            }
        }

        /// <summary>
        /// The consumed flag and the Pattern id check let the callback grant rewards for at most
        /// one matching item per call; a Success from the platform in which no item matched becomes
        /// UserCancel.
        /// </summary>
        private PlatformSpecial.Result doTransaction(Transaction transaction)
        {
            bool consumed = false;
            var result = PlatformSpecial.Instance.ConsumeItem((item) =>
            {
                // Process at-most-once transaction
                if (consumed || item.Id != (int) transaction.Pattern)
                {
                    return false;
                }

                // Consuming the item with id 3 also sets and saves the flag that
                // IsOnetimePackPurchased returns.
                if (item.Id == 3)
                {
                    saveData_.IsPurchasedOneTimePack = true;
                    save();
                }

                // All rewards are granted before any history is written, and every entry from this
                // purchase shares one timestamp.
                foreach (var r in transaction.Rewards)
                {
                    r.DoBuy();
                }
                string timeStamp = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
                foreach (var rewardCardId in transaction.Rewards)
                {
                    // History stores the character id looked up from the reward's uId, not the uId
                    // itself.
                    var charaId = CharacterDataManager.Instance.GetCharacterBySpriteId(rewardCardId.uId).m_ID;
                    Debug.Log($"Chara:{charaId}, Rarity:{rewardCardId.Rarity}, Date:{timeStamp}, Item:{item.Id}");
                    var history = new HistoryData(){
                        CharaId = charaId,
                        Rarity = rewardCardId.Rarity,
                        WakuId = rewardCardId.WakuId,
                        TimeStamp = timeStamp,
                        Item = item.Id
                    };

                    historyData_.Add(history);
                }
                saveHistory();

                consumed = true;
                return true;
            });

            switch (result)
            {
                case PlatformSpecial.Result.Success:
                    return consumed ? PlatformSpecial.Result.Success : PlatformSpecial.Result.UserCancel;
                default:
                    return result;
            }
        }

        #endregion

        #region 注意事項メッセージ

        /// <summary>
        /// Shows the attention modal only while the flag is unset. The flag is saved whatever the
        /// modal returns, and the promise resolves after a PromiseEx.Delay of 1f. Once the flag is
        /// set it resolves at once.
        /// </summary>
        public IPromise CheckShownAttentionMassage()
        {
            if (!saveData_.IsShownSaveDataAttention)
            {
                var modalOption = new ModalOption()
                {
                    Param = new PurchaseResultParam()
                    {
                        Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                            LanguageDataGroup.Purchase, "attention_statement"),
                        IsUseOtherMsg = true,
                        AlignLeft = true
                    }
                };

                return Browser.ShowModal<bool>("DraVendingPurchaseResultModal", modalOption).Then(_ =>
                {
                    saveData_.IsShownSaveDataAttention = true;
                    save();
                    return PromiseEx.Delay(Promise.Resolved(), 1f);
                });
            }

            return Promise.Resolved();
        }

        #endregion

        #region デバッグ用の処理

        /// <summary>
        /// Lets debug code change the flags directly; the change is saved immediately.
        /// </summary>
        public void UpdateSaveDataForDebug(Action<SaveData> callback)
        {
            callback(saveData_);
            save();
        }

        #endregion

        public bool IsOnetimePackPurchased()
        {
            return saveData_.IsPurchasedOneTimePack;
        }
    }
}
