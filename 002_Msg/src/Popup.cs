/*
 * Yes/No dialog. Open builds a Popup from the prefab named by Option.TargetResource, configures it
 * with Init and shows it through ScreenLocker.Modal, then runs YesCallback or NoCallback and
 * yields Result as the promise value. Init sets the texts and buttons and holds off input for
 * Option.WaitSecond. The modal event callbacks handle focus, animation and restoring a background
 * CanvasGroup. The dialog closes through ScreenLocker.Unmodal, either from a button click or, in
 * Update, from the back key or the static SafeForceClose flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using RSG;

public class Popup : MonoBehaviour, ScreenLocker.IModalEventHandler
{
    /// <summary>
    /// シーン遷移するとき等、ポップアップを強制閉鎖するかどうか
    /// </summary>   
    public static bool SafeForceClose = false;
 
    /// <summary>
    /// 表示するメッセージ
    /// </summary>   
    public TextMeshProUGUI MessageObj;

    /// <summary>
    /// 選択肢：はい
    /// </summary>   
    public Button YesButton;

    /// <summary>
    /// 選択肢：いいえ
    /// </summary>   
    public Button NoButton;

    /// <summary>
    /// 最初にフォーカスされているボタン
    /// </summary>   
    private Button firstFocusButton_;

    /// <summary>
    /// 選択肢：はい のテキスト
    /// </summary>   
    public TextMeshProUGUI YesButtonText;

    /// <summary>
    /// 選択肢：いいえ のテキスト
    /// </summary>   
    public TextMeshProUGUI NoButtonText;

    /// <summary>
    /// 結果
    /// </summary>
    [HideInInspector]
    public bool Result;

    /// <summary>
    /// Optional: each use is null-conditional, so the dialog works without open and close
    /// animations.
    /// </summary>
    public UIPlayable Playable;    

    /// <summary>
    /// ユーザーが入力出来るかどうか
    /// </summary>   
    private bool canInput_ = false;

    /// <summary>
    /// ポップアップ生成時に渡した引数を格納しておく
    /// </summary>
    private Option opt_;

    /// <summary>
    /// ポップアップを開く前に選択されていたオブジェクト
    /// </summary>
    private GameObject backupSelectedObject_;

    /// <summary>
    /// このポップアップで戻るボタンが押されたかどうか
    /// </summary>
    private bool backKeyPushed_ = false;

    /// <summary>
    /// Init writes default button texts back into this object, so a reused Option keeps them.
    /// </summary>
    public class Option
    {
        /// <summary>
        /// 表示するメッセージ
        /// </summary>
        public string Message;

        /// <summary>
        /// 選択肢：はい のテキスト(指定しない場合 "はい")
        /// </summary>   
        public string YesButtonText;

        /// <summary>
        /// 選択肢：いいえ のテキスト(指定しない場合 "いいえ")
        /// </summary>   
        public string NoButtonText;

        /// <summary>
        /// 単一ボタンかどうか (「いいえ」ボタンを表示しないようにする)
        /// </summary>
        public bool SingleButton;

        /// <summary>
        /// ボタン無し(確認ダイアログではない。テキストだけを表示したい場合に使う)
        /// </summary>
        public bool ButtonLess;

        /// <summary>
        /// 背景操作停止同時発生でUnlockしたとき戻すオブジェクト(null可)
        /// </summary>
        public CanvasGroup RestoreObject;

        /// <summary>
        /// 最初にフォーカスになる選択肢
        /// </summary>
        public bool FirstFocusYesButton = true;

        /// <summary>
        /// ポップアップの生成に使用するプレハブのパス
        /// </summary>   
        public string TargetResource = "Popup";

        /// <summary>
        /// 「はい」「いいえ」ボタン表示待機時間
        /// </summary>  
        public float WaitSecond;

        /// <summary>
        /// 戻るボタンでポップアップを閉じることができるか
        /// </summary>   
        public bool BackKeyEnabled = true;

        /// <summary>
        /// 選択肢「はい」が選択されたときのコールバック
        /// </summary>   
        public System.Action YesCallback;

        /// <summary>
        /// 選択肢「いいえ」が選択されたときのコールバック
        /// </summary>   
        public System.Action NoCallback;
    }

    #region Commmon

    /// <summary>
    /// The TextMarker overloads pass on only the marker's Text.
    /// </summary>
    static public RSG.IPromise<bool> Open(Game.TextMarker message)
    {
        var opt = new Option { Message = message.Text };
        return Open(opt);
    }

    static public RSG.IPromise<bool> OpenSingle(Game.TextMarker message, string yesButtonText = null)
    {
        var opt = new Option { Message = message.Text, SingleButton = true , YesButtonText = yesButtonText };
        return Open(opt);
    }

    /// <summary>
    /// 確認ダイアログではなく、単一ボタンでメッセージを表示する
    /// </summary>
    /// <param name="message"></param>
    /// <param name="yesButtonText"></param>
    /// <returns></returns>
    static public RSG.IPromise<bool> OpenSingle(string message, string yesButtonText = null)
    {
        var opt = new Option { Message = message, SingleButton = true, YesButtonText = yesButtonText };
        return Open(opt);
    }

    /// <summary>
    /// テキストだけを表示する
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    static public RSG.IPromise<bool> OpenTextOnly(Game.TextMarker message)
    {
        var opt = new Option { Message = message.Text, ButtonLess = true };
        return Open(opt);
    }

    static public RSG.IPromise<bool> Open(Option opt, ScreenLocker.Option tmpLockOpt = null)
    {
        // RestoreObject is copied onto whichever lock option ends up being used, whether the
        // default or the temporary one.
        var lockOpt = ScreenLocker.Option.Modal;
        // 一時的なオプションが指定されていれば差し替え
        if(tmpLockOpt != null)
        {
            lockOpt = tmpLockOpt;
        }
        if(opt.RestoreObject != null)
        {
            lockOpt.RestoredObject = opt.RestoreObject;
        }

        // ポップアップのインスタンスを生成
        return ResourceCache.CreateAsComponent<Popup>(opt.TargetResource).Then((popup) =>
        {
            // Init runs before the popup goes to ScreenLocker.Modal, so the texts, button state
            // and focus target already exist by then.
            popup.Init(opt);

            // ポップアップを表示
            return ScreenLocker.Modal(popup.gameObject, lockOpt).Then((n) =>
                {
                    // 終了
                    if(popup.Result)
                    {
                        // Result starts false and is set only by a button tagged true, so closing
                        // by the back key or by SafeForceClose runs NoCallback and yields false.
                        if(opt.YesCallback != null)
                        {
                            opt.YesCallback();
                        }
                    }
                    else
                    {
                        if(opt.NoCallback != null)
                        {
                            opt.NoCallback();
                        }
                    }
                    return popup.Result;
                });
        });
    }
    #endregion

    #region Common
    /// <summary>
    /// ポップアップ初期化
    /// スクリプト生成時に呼ぶこと
    /// </summary>
    /// <param name="opt"></param>
    public void Init(Option opt)
    {
        // 不正な強制閉鎖を防ぐために、フラグを折っておく
        SafeForceClose = false;

        // 選択肢選択を禁止
        canInput_ = false;
        // Both buttons stay disabled until their WaitSecond promises complete; a WaitSecond of 0
        // still goes through a promise.
        YesButton.interactable = false;
        NoButton.interactable = false;
        opt_ = opt;

        // メッセージセット
        MessageObj.text = opt.Message;

        // With ButtonLess set, firstFocusButton_ stays null, so OnModalOpen selects nothing.
        if(opt.ButtonLess)
        {
            // ボタンを非表示にする
            YesButtonText.transform.parent.gameObject.SetActive(false);
            // The buttons are hidden through each text's parent object.
            NoButtonText.transform.parent.gameObject.SetActive(false);
            // メッセージのサイズが大きくなったので、位置を調整する
            MessageObj.transform.localPosition = new Vector3(0, 110);
        }
        else
        {
            // Missing texts are filled from Game.Marker lookups and stored back into opt.
            if(opt.NoButtonText == null)
            {
                opt.NoButtonText = Game.Marker.T("いいえ").Text;
            }
            if(opt.YesButtonText == null)
            {
                opt.YesButtonText = Game.Marker.T("はい").Text;
            }
            // 最初のフォーカスがどちらか
            if(opt.FirstFocusYesButton)
            {
                firstFocusButton_ = YesButton;
            }
            else
            {
                firstFocusButton_ = NoButton;
            }
            // 「いいえ」ボタンの単一ボタンかどうかをチェック
            if(opt.SingleButton)
            {
                // With SingleButton set, the No button is hidden and no promise ever enables it.
                NoButtonText.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                NoButtonText.transform.parent.gameObject.SetActive(true);
                NoButtonText.text = opt.NoButtonText;
                // Each WaitForSeconds promise enables one thing on its own: the No button, the Yes
                // button and, further down, canInput_.
                new WaitForSeconds(opt.WaitSecond).AsPromise().Done(() =>
                {
                    NoButton.interactable = true;
                });
            }
            // ボタンテキストセット
            YesButtonText.text = opt.YesButtonText;
            new WaitForSeconds(opt.WaitSecond).AsPromise().Done(() =>
            {
                YesButton.interactable = true;
            });
        }

        // Saves the current selection and blocks input below the dialog; OnModalClose undoes both.
        if(opt.RestoreObject != null)
        {
            // 背景操作停止対策
            // 以前に選択されていたボタンを取得しておく
            backupSelectedObject_ = EventSystem.current.currentSelectedGameObject;

            // 現在より下層でキー入力を受け付けないようにする
            opt.RestoreObject.interactable = false;
        }

        // 猶予時間後に入力を受け付け開始
        new WaitForSeconds(opt.WaitSecond).AsPromise().Done(() =>
        {
            // Only the back key checks canInput_; clicks are held off by the buttons' interactable
            // flags instead.
            canInput_ = true;
        });
    }

    #endregion

    public void OnModalOpen()
    {
        if(firstFocusButton_ != null)
        {
            firstFocusButton_.Select();
        }

        Playable?.Play("SystemDialogIn");
    }

    public void OnModalClose()
    {
        // Reads opt_, which Init sets, so Init must have run before the modal closes.
        if(opt_.RestoreObject != null)
        {
            // 入力の受付を戻す
            opt_.RestoreObject.interactable = true;

            // 確認ダイアログを開く前、フォーカスしていたオブジェクトを復元する
            EventSystem.current.SetSelectedGameObject(backupSelectedObject_);
        }
        Playable?.Play("SystemDialogOut");
    }

    public void OnModalBackKeyPushed()
    {
        // Ignored while back-key closing is turned off or during the WaitSecond delay.
        if(!opt_.BackKeyEnabled || !canInput_)
        {
            return;
        }
        // The close itself happens in Update, through this popup's own flag.
        backKeyPushed_ = true;
    }

    public void OnButtonClick(GameObject target)
    {
        // Result turns true only when the clicked object's string id contains "true"; any other
        // button closes the dialog with Result unchanged.
        if(Util.GetStringId(target).Contains("true"))
        {
            Result = true;
        }

        ScreenLocker.Unmodal(this.gameObject);
    }

    void Update()
    {
        // The back-key close returns early, leaving a pending SafeForceClose for a later frame.
        if(backKeyPushed_)
        {
            backKeyPushed_ = false;
            ScreenLocker.Unmodal(this.gameObject);
            return;
        }
        // SafeForceClose is static and shared: the first open popup whose Update sees it clears it
        // and closes, and Init clears it whenever any popup is created.
        if(SafeForceClose)
        {
            SafeForceClose = false;
            ScreenLocker.Unmodal(this.gameObject);
        }
    }
}
