/*
 * Drives one AudioSource as a playback channel. Commands arrive through SetInfo: Preload and Play
 * load the clip's asset bundle asynchronously, and a Play request starts playback once the clip is
 * attached. Status moves from Stop to Prepare to Playwait to Playing and back to Stop, and
 * ChildUpdate reports each change once to the poller. Subclasses override GenFilePath to set the
 * bundle name, UpdateParam to pick which message fields apply, and LoopFlag. A load sequence
 * counter lets Stop or a newer load cancel the effect of an older pending bundle callback.
 */
using UnityEngine;

public class AudioType : MonoBehaviour {
	#region [XtzVer] global
	protected int channelNo_;
	public int ChannelNo {
		set {
			channelNo_ = value;
		}
		get {
			return channelNo_;
		}
	}

	protected AudioSource source_;

	protected RcObject<AudioClip>[] clips_;

	/// <summary>
	/// Bundle that holds this channel's clip. LoadAsset releases it with DecRef before a new load
	/// and takes a reference to the new one with IncRef.
	/// </summary>
	private ResourceCache.Resource resource_;

	/// <summary>
	/// Counts load requests; a pending load callback is ignored once this moves on.
	/// </summary>
	private int loadSeq_;
	
	protected string            filePath_;
	public string FilePath {
		get {
			return filePath_;
		}
	}
	
	protected string            bundleName_;
	public string BundleName {
		get {
			return bundleName_;
		}
	}

	protected Msg.MediaStatusList.Types.MediaItemStatus status_;
	public Msg.MediaStatusList.Types.MediaItemStatus Status {
		get {
			return status_;
		}
	}
	
	/// <summary>
	/// Status as of the last ChildUpdate call, used to detect changes.
	/// </summary>
	private Msg.MediaStatusList.Types.MediaItemStatus oldStatus_;
	
	protected float volume_ = 1.0f;
	
	protected float pitch_ = 1.0f;
	
	/// <summary>
	/// Play(string) sets this and Load clears it, so the load completion decides whether playback
	/// starts.
	/// </summary>
	private bool isAutoPlay_;
	
	protected bool isLoaded_;
	public bool Ready {
		get {
			return isLoaded_;
		}
	}
	
	protected bool isPlayed_;
	public bool Played {
		get {
			return isPlayed_;
		}
	}

	protected bool isPause_;
	public bool Pause {
		get {
			return isPause_;
		}
	}
	
	protected bool pause_;
	protected bool mute_;
	protected bool loop_;
	protected float panpot2d_;

	/// <summary>
	/// Childs the update.
	/// </summary>
	public bool ChildUpdate()
	{
		// A playing clip that has ended on its own, and is not paused, is moved to Stop here, so a
		// natural end of playback is reported like an explicit stop.
		if(status_ == Msg.MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaying) {
			if(!source_.isPlaying && !isPause_) {
				Stop();
			}
		}
		
		// If several transitions happen between polls, only the latest status is reported.
		if(oldStatus_ != status_) {
			oldStatus_ = status_;
			return true;
		}
		return false;
	}
	
	#endregion [XtzVer] global

	#region [XtzVer] method
	// オーバーライド
	/// <summary>
	/// Genes the file path.
	/// </summary>
	/// <param name="filePath">File path.</param>
	protected virtual void GenFilePath(string filePath)
	{
		filePath_ = filePath;
	}
	
	// オーバーライド
	/// <summary>
	/// Loops the flag.
	/// </summary>
	/// <returns><c>true</c>, if flag was looped, <c>false</c> otherwise.</returns>
	protected virtual bool LoopFlag()
	{
		return loop_;
	}
	
	// プリロード
	// プレイ
	/// <summary>
	/// Load the specified filePath.
	/// </summary>
	/// <param name="filePath">File path.</param>
	public virtual void Load(string filePath)
	{
		// GenFilePath runs before LoadAsset so the subclass can set bundleName_, which LoadAsset
		// requests.
		GenFilePath(filePath);
		
		isAutoPlay_ = false;
		LoadAsset();
	}
	
	/// <summary>
	/// Play the specified filePath.
	/// </summary>
	/// <param name="filePath">File path.</param>
	public virtual void Play(string filePath)
	{
		GenFilePath(filePath);
		
		isAutoPlay_ = true;
		LoadAsset();
	}
	
	/// <summary>
	/// Play this instance.
	/// </summary>
	public virtual void Play()
	{
		// Parameters are applied before the source starts, so volume, pitch, loop and pan take
		// effect from the start.
		ReflectParams();
		
		source_.Play();

		isPause_ = false;
		isPlayed_ = true;
		status_ = Msg.MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaying;
	}
	
	/// <summary>
	/// Compulsions the stop.
	/// </summary>
	public virtual void CompulsionStop()
	{
		// 停止
		Stop();
	}
	
	/// <summary>
	/// Stop this instance.
	/// </summary>
	protected virtual void Stop()
	{
		// Bumping the counter makes any bundle callback still pending return without attaching or
		// playing its clip.
		loadSeq_++;
		source_.Stop();

		isPlayed_ = false;
		isPause_ = false;
		status_ = Msg.MediaStatusList.Types.MediaItemStatus.MediaItemStatusStop;
	}
	
	/// <summary>
	/// Updates the param.
	/// </summary>
	/// <param name="mes">Mes.</param>
	protected virtual void UpdateParam(Msg.MediaList.Types.MediaInfo mes)
	{
		loop_ = mes.Loop;
		pause_ = mes.Pause;
		volume_ = (float)mes.Volume;
		pitch_ = (float)mes.Pitch;
		panpot2d_ = (float)mes.Panpot2d;
	}
	
	/// <summary>
	/// Reflects the parameter.
	/// </summary>
	protected virtual void ReflectParams()
	{
		// ポーズ反映
		if(pause_) {
			source_.Pause();
			isPause_ = true;
		} else {
			if(isPause_) {
				source_.UnPause();
				isPause_ = false;
			}
		}

		// パラメータ反映
		source_.loop = LoopFlag();
		// Loop comes from the overridable LoopFlag. The global boost is applied each time
		// parameters are reflected and is not stored in volume_.
		source_.volume = volume_ * AudioManager.VolumeBoost;
		source_.pitch = pitch_;
		source_.panStereo = panpot2d_;
	}

	// 初期化
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		// 汎用的なパラメータを設定
		source_ = gameObject.AddComponent<AudioSource>();
		// Playback starts only through Play(), never when the component is enabled.
		source_.playOnAwake = false;
		clips_ = new RcObject<AudioClip>[1];
		
		status_ = Msg.MediaStatusList.Types.MediaItemStatus.MediaItemStatusStop;
	}
	
	// メッセージ受信
	/// <summary>
	/// Sets the info.
	/// </summary>
	/// <param name="mes">Mes.</param>
	public void SetInfo(Msg.MediaList.Types.MediaInfo mes)
	{
		// Preload and Play copy the message parameters first, so the later Play() call reflects
		// them. Commands other than these four are ignored.
		if(Msg.MediaList.Types.MediaItemCommand.MediaItemCommandPreload == mes.Command) {
			UpdateParam(mes);

			Load(mes.FilePath);
			return;
		}
		if(Msg.MediaList.Types.MediaItemCommand.MediaItemCommandPlay == mes.Command) {
			UpdateParam(mes);
			
			Play(mes.FilePath);
			return;
		}
		if(Msg.MediaList.Types.MediaItemCommand.MediaItemCommandStop == mes.Command) {
			Stop();
			return;
		}
		// Update changes parameters on the current source without reloading or restarting it.
		if(Msg.MediaList.Types.MediaItemCommand.MediaItemCommandUpdate == mes.Command) {
			UpdateParam(mes);
			
			ReflectParams();
			return;
		}
	}

	private bool IsSource(string filePath)
	{
		if(null != source_.clip && source_.clip.name == filePath) 
			return true;

		return false;
	}
	
	// アセットのロード
	private void LoadAsset()
	{
		// 同じファイルならロード済みとして扱う
		if(null != source_.clip && source_.clip.name == filePath_) {
			// A clip whose name matches the requested path is reused without loading; the load
			// callback renames each clip to its path, so this matches when the same path is
			// requested again.
			isLoaded_ = true;
			status_ = Msg.MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaywait;
			if(isAutoPlay_) {
				Play();
			}
			return;
		}

		// クリップを破棄
		source_.clip = null;
		
		// ロード開始
		isLoaded_ = false;
		status_ = Msg.MediaStatusList.Types.MediaItemStatus.MediaItemStatusPrepare;
		
		// バンドルを開放
		if(null != resource_) {
			// The previous bundle reference is dropped before the new request, after the old clip
			// has already been detached from the source.
			resource_.DecRef();
			resource_ = null;
		}
		
		// The callback compares this local copy with loadSeq_. If a Stop or another LoadAsset runs
		// in between, the counter has moved and the result is discarded.
		int seq = ++loadSeq_;
		try {
			AudioClip clip = null;
			ResourceCache.LoadBundle(bundleName_).Done(bundle => {
				if(seq != loadSeq_) {
					return;
				}
				resource_ = bundle;
				bundle.IncRef();
				var asset = bundle.LoadAllAssets();
				// Only the first asset in the bundle is used, as an AudioClip.
				clip = asset[0] as AudioClip;
				// アタッチ
				source_.clip = clip;
				// Renaming the clip to the requested path is what lets the reuse check at the top
				// of LoadAsset recognise it later.
				source_.clip.name = filePath_;
				// ロード完了
				isLoaded_ = true;
				status_ = Msg.MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaywait;
				if (isAutoPlay_)
				{
					Play();
				}
			});
		} catch {
			// An exception thrown while starting the request releases any held bundle and logs the
			// path and bundle name, leaving the status at Prepare.
			if(null != resource_) {
				resource_.DecRef();
				resource_ = null;
			}
			Debug.LogErrorFormat("[AudioType] [Load] load abort path:`" + filePath_ + "` bundleName:`" + bundleName_ + "`");
		}
	}
	#endregion [XtzVer] method
}
