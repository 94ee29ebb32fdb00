/*
 * Checks whether a download package is present, asks the user to confirm, then runs the download
 * in a modal dialog that shows progress. OpenIfNotDownloaded is the entry point. It sets the
 * static Opend flag and drives the openIfNotDownloaded coroutine, which runs these steps in order:
 * loop on a connection-error popup while the network is unreachable, skip everything if the
 * package is already downloaded, set up the downloader to learn the size, ask for confirmation,
 * open this dialog and reinitialize the file system. The dialog starts the download in
 * OnModalOpen, feeds progress into its text and slider, and unmodals itself when the download
 * finishes. Update watches reachability and the shared Cfs.Downloader interrupt flags to offer a
 * retry popup.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
using TMPro;
using DG.Tweening;
using RSG;

public class DownloadDialog : MonoBehaviour, ScreenLocker.IModalEventHandler
{
	/// <summary>
	/// Set to true when OpenIfNotDownloaded starts and set back to false in the continuation that
	/// passes its result on.
	/// </summary>
	public static bool Opend;

	/// <summary>
	/// Carries the settings through the whole flow; openIfNotDownloaded fills in Downloader so that
	/// setup can run it later.
	/// </summary>
	public class Option
	{
		public PackDownloadHelper.PackageType PackageType;
		/// <summary>
		/// Passed as SingleButton to the confirmation popup, so the size prompt shows only one
		/// button.
		/// </summary>
		public bool ForceDownload;
		/// <summary>
		/// Switches the dialog and popup messages to the initial-data wording chosen by
		/// GameSetting.TextLang instead of Marker text.
		/// </summary>
		public bool NewDownload = false;
		public Cfs.CfsDownloader Downloader;
		public Game.TextMarker Message = Game.Marker.T(
				"追加データをダウンロードしています。");

		public Option()
		{
		}
	}

	public TextMeshProUGUI MessageText;
	public TextMeshProUGUI ProgressText;
	public UnityEngine.UI.Text DownloadSizeText;
	public UnityEngine.UI.Slider DownloadSlider;

	Option opt_;
	private Animation animation_;
	/// <summary>
	/// Keeps Update from opening a new retry popup every frame while DownloadInterrupt stays set.
	/// </summary>
	private bool openRetryDialog_;

	[HideInInspector]
	public bool Result;

	public void Init(Option opt)
	{
		opt_ = opt;
        // For a TextLang other than Ja, Us or ZhTw, the text stays an empty string.
        if(opt.NewDownload)
        {
			var text = "";
            switch (GameSetting.TextLang)
            {
                case Master.LangType.Ja:
                    text = "初期データをダウンロードしています。";
                    break;
                case Master.LangType.Us:
                    text = "Downloading initial data.";
                    break;
                case Master.LangType.ZhTw:
                    text = "正在下載初期檔案。";
                    break;
            }
            MessageText.text = text;
        }
        else
        {
            MessageText.text = opt.Message.Text;
        }
		
		animation_ = GetComponent<Animation>();
		openRetryDialog_ = false;

		// Pulses the progress text between alpha 0.2 and 1 over one second, ping-ponging forever
		// because the loop count is -1.
		var cg = Util.GetComponentSafe<CanvasGroup>(ProgressText.gameObject);
		cg.alpha = 0.2f;
		DOTween.To(() => cg.alpha, v => cg.alpha = v, 1f, 1f)
			.SetEase(Ease.InOutSine)
			.SetLoops(-1, LoopType.Yoyo);
	}

	private void Update()
	{
		// While the network is unreachable, both shared interrupt flags are forced on every frame,
		// and this triggers the retry popup below.
		if(Application.internetReachability == NetworkReachability.NotReachable)
        {
			//強制ローディング中断
			Cfs.Downloader.Interrupt = true;
			Cfs.Downloader.DownloadInterrupt = true;
		}
		if(Cfs.Downloader.DownloadInterrupt && !openRetryDialog_)
        {
			//リトライ用ポップアップ
			openRetryDialog_ = true;
			var message = "";
			var yestext = "";
            switch (GameSetting.TextLang)
            {
				case Master.LangType.Ja:
					message = "ダウンロードサーバーとの通信に\n失敗しました。";
					yestext = "リトライ";
					break;
				case Master.LangType.Us:
					message = "Failed to connect\nto download server.";
					yestext = "Retry";
					break;
				case Master.LangType.ZhTw:
					message = "無法與伺服器建立連線。";
					yestext = "重試";
					break;
			}
			Popup.OpenSingle(message, yestext)
				.Done(res => 
				{
					// The flags are cleared only if the connection has come back. Otherwise the
					// guard is released after one second, and since Update keeps setting the
					// flags, the popup opens again.
					if(Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        if (Cfs.Downloader.DownloadInterrupt)
                        {
                            Cfs.Downloader.DownloadInterrupt = false;
							Cfs.Downloader.Interrupt = false;
						}
						openRetryDialog_ = false;
                    }
					else
                    {
                        RSG.PromiseEx.AsPromise(new WaitForSeconds(1f)).Done(() =>
                        {
							openRetryDialog_ = false;
						});
                    }
                });
        }
    }

	public void OnModalOpen()
	{
		if (animation_ != null)
		{
			animation_.Play("SystemDialogueIn");
		}

		setup();
	}

	/// <summary>
	/// ダウンロードを実行
	/// </summary>
	private void setup()
	{
		// Run receives progress as its callback. When the run's promise resolves, Unmodal closes
		// this dialog; the logs record the interrupt flag and the number of remaining tasks.
		RSG.PromiseEx.AsPromise(opt_.Downloader.Run(progress)).Then(() =>
		{
			Debug.Log("Downloader Run End:"+ Cfs.Downloader.DownloadInterrupt);
			Debug.Log("Downloader Run End:" + MonoSingleton<Cfs.Downloader>.Instance.tasks_.Count());
			ScreenLocker.Unmodal(this.gameObject);
		});
	}

	/// <summary>
	/// 進捗
	/// </summary>
	/// <param name="current"></param>
	/// <param name="total"></param>
    public void progress(int current, int total, float progress ,int size,int totalsize)
	{
        ProgressText.text = string.Format("Downloading {0}/{1}", current, total);
        DownloadSizeText.text = string.Format("{0}/{1}MB", size, totalsize);
        DownloadSlider.value = progress;
    }

	public void OnModalClose()
	{
		if (animation_ != null)
		{
			animation_.Play("SystemDialogueOut");
		}
	}

	/// <summary>
	/// Intentionally empty, and open also hides the back button, so the dialog can only close when
	/// the download ends.
	/// </summary>
	public void OnModalBackKeyPushed()
	{

	}

	/// <summary>
	/// Loads the "DownloadDialog" prefab, initializes it with opt and shows it modally; the
	/// returned promise continues after the modal promise resolves.
	/// </summary>
	private static RSG.IPromise open(Option opt)
	{
		return ResourceCache.CreateAsComponent<DownloadDialog>("DownloadDialog")
				.Then(dialog =>
				{
					dialog.Init(opt);
					return ScreenLocker.Modal(dialog.gameObject, new ScreenLocker.Option()
					{
						ShowBackButton = false
					}).Then(_ =>
					{
						//解除されるのでonCompleteは呼ばない
						return RSG.Promise.Resolved();
					});
				});
	}

	// ダウンロードが失敗したらダウンロードの停止
	public static RSG.IPromise<bool> OpenIfNotDownloaded(Option opt)
	{
		// The coroutine reports its result through this promise rather than through its own
		// promise. Callers get the mapped promise, which clears Opend before passing the flag on.
		var promise = new RSG.Promise<bool>();
		DownloadDialog.Opend = true;
		RSG.PromiseEx.AsPromise(openIfNotDownloaded(promise, opt));
		return promise.Then<bool>(flag =>
		{
			DownloadDialog.Opend = false;
			return flag;
		});

	}

	private static System.Collections.IEnumerator openIfNotDownloaded(RSG.Promise<bool> promise, Option opt)
	{
		int size = 0;
		// Only reachability ends this loop; whichever button the user presses, the popup reopens
		// while the device stays offline.
		while (Application.internetReachability == NetworkReachability.NotReachable)
		{
			bool ok1 = false;
			var s = "";
			if (opt.NewDownload)
			{
				switch (GameSetting.TextLang)
				{
					case Master.LangType.Ja:
						s = "通信エラーが発生しました。\n初期ダウンロードを行いますので、\n通信環境を確認してください。";
						break;
					case Master.LangType.Us:
						s = "A connection error has occurred.\nPlease check your connection\nto download initial data.";
						break;
					case Master.LangType.ZhTw:
						s = "連線發生異常。\n即將開始下載初期檔案，\n請確認目前的連線環境。";
						break;
				}
			}
			else
			{
				var msg = Game.Marker.T("通信エラーが発生しました。\n追加ダウンロードを行いますので、\n通信環境を確認してください。");
				s = msg.Text;
			}
			var errorOption = new Popup.Option
			{
				Message = s,
				TargetResource = "PopupLarge",
				SingleButton = true,
				YesCallback = () => { AppUtil.PlaySe("V3_SE_001"); },
				NoCallback = () => { AppUtil.PlaySe("V3_SE_004"); },
				BackKeyEnabled = false
			};
			if (opt.NewDownload)
			{
				var yestext = "";
				switch (GameSetting.TextLang)
				{
					case Master.LangType.Ja:
						yestext = "はい";
						break;
					case Master.LangType.Us:
						yestext = "Yes";
						break;
					case Master.LangType.ZhTw:
						yestext = "是";
						break;
				}
				errorOption.YesButtonText = yestext;
			}
			yield return Popup.Open(errorOption).Then(_ok => ok1 = _ok).AsCoroutine();
		}

		var helper = new PackDownloadHelper(opt.PackageType);
		// An already-downloaded package resolves true at once, without showing any popup.
		if (helper.IsDownloaded)
		{
			promise.Resolve(true);
			yield break;
		}

		var downloader = helper.CreateDownloader();
		// A downloader supplied by the caller takes precedence over the one the helper created.
		// The chosen downloader is stored back into opt so that setup can run it.
		if (opt.Downloader != null)
		{
			downloader = opt.Downloader;
		}
		opt.Downloader = downloader;

		size = 0;
		// Setup resolves with the download size, which the messages below show in MB.
		yield return downloader.Setup().Then(_size => size = _size).AsCoroutine();

		bool ok = false;

		var s2 = "";
		if (opt.NewDownload)
		{
			switch (GameSetting.TextLang)
			{
				case Master.LangType.Ja:
					s2 = string.Format("初期データをダウンロードします。\nWi-Fi環境でのダウンロードをおすすめします。\n※空き容量が足りない場合、ダウンロード中に\nゲームが落ちる可能性がありますのでご注意ください。\n({0}MB)", size);
					break;
				case Master.LangType.Us:
					s2 = string.Format("Downloading initial data.\nWi-Fi connection is recommended.\n*The game may close during the download,\nif there is insufficient storage space.\n({0}MB)", size);
					break;
				case Master.LangType.ZhTw:
					s2 = string.Format("開始下載初期檔案。\n建議使用Wi-Fi連線進行下載。\n※若下載檔案時儲存空間的容量不足，\n可能會使遊戲遭強制結束，還請多加留意。\n({0}MB)", size);
					break;
			}
		}
		else
		{
			// The localized template holds a {0} placeholder that Format fills with the size.
			var msg = Game.Marker.T("追加データをダウンロードします。\nWi-Fi環境でのダウンロードをおすすめします。\n({0}MB)");
			msg = msg.Format(size);
			s2 = msg.Text;
		}
		var option = new Popup.Option
		{
			Message = s2,
			TargetResource = "PopupLarge",
			SingleButton = opt.ForceDownload,
			YesCallback = () => { AppUtil.PlaySe("V3_SE_001"); },
			NoCallback = () => { AppUtil.PlaySe("V3_SE_004"); },
			BackKeyEnabled = false
		};
		if (opt.NewDownload)
		{
			var yestext = "";
			switch (GameSetting.TextLang)
			{
				case Master.LangType.Ja:
					yestext = "はい";
					break;
				case Master.LangType.Us:
					yestext = "Yes";
					break;
				case Master.LangType.ZhTw:
					yestext = "是";
					break;
			}
			option.YesButtonText = yestext;
		}
		yield return Popup.Open(option).Then(_ok => ok = _ok).AsCoroutine();

		// Declining resolves false, and nothing is downloaded.
		if (!ok)
		{
			promise.Resolve(false);
			yield break;
		}

		// Waits for the dialog to finish, then reinitializes the file system so the new data can
		// be found, and only then resolves true.
		yield return DownloadDialog.open(opt).AsCoroutine();

		yield return InitializeDownloadPanel.InitializeFileSystem();

		promise.Resolve(true);
	}

}
