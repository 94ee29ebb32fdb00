/*
 * Creates 44 audio channels at startup, each a child GameObject with its own AudioType component,
 * and routes incoming media messages to them by channel number. Channels are numbered in creation
 * order: BGM 0–1, Jingle 2, 2D SE 3–26, 3D SE 27–34, Voice 35–42 and Movie 43. The message channel
 * number is used directly as the index into audioType_. Each frame Update polls every channel,
 * sends a status message for each one whose status changed, and sends the playback positions of
 * both BGM channels.
 */
#region [XtzVer] include
using System.Collections.Generic;
using UnityEngine;
#endregion [XtzVer] include

public class AudioManager : SerializedMonoSingleton<AudioManager> {
	#region [XtzVer] define
	#endregion [XtzVer] define

	#region [XtzVer] global
	public static bool  LogEnabled = false;
	/// <summary>
	/// Multiplier applied to every channel's volume in AudioType.ReflectParams, so with 2.0 a
	/// requested volume of 0.5 reaches the AudioSource as 1.0.
	/// </summary>
	public static float VolumeBoost = 2.0f;
	public static float SendPlayEndSec = 0.5f;
	/// <summary>
	/// When false, Update and ResvMessage return at once, so no status is sent and incoming
	/// commands are dropped.
	/// </summary>
	public static bool  Enabled = true;

	public AudioSource VideoAudioSource {
		get{
			return (audioType_[43] as AudioTypeMovie).Source;
		}
	}
	#endregion [XtzVer] global

	#region [XtzVer] non global
	List<GameObject> audio_ = new List<GameObject>();
	
	/// <summary>
	/// Awake appends to this serialized list, so the fixed indices used here (0, 1, 43 and message
	/// channel numbers) match the channels only if the list starts empty.
	/// </summary>
	[SerializeField]
	List<AudioType> audioType_ = new List<AudioType>();
	#endregion [XtzVer] non global

	#region [XtzVer] method
	// 初期化
	/// <summary>
	/// Awake this instance.
	/// </summary>
	protected override void Awake() {
		base.Awake();

		// オブジェクト生成
		int no = 0;
		// BGM
		for(int i = 0; i < 2; ++i) {
			GameObject obj = new GameObject(string.Format("{0:00}:BGM", no));
			{
				audio_.Add(obj);
				obj.transform.parent = this.transform;
				AudioTypeBgm pt= obj.AddComponent<AudioTypeBgm>();
				audioType_.Add(pt);
				pt.ChannelNo = no++;
			}
		}
		// Jingle
		for(int i = 0; i < 1; ++i) {
			GameObject obj = new GameObject(string.Format("{0:00}:Jingle", no));
			{
				audio_.Add(obj);
				obj.transform.parent = this.transform;
				AudioTypeJingle pt= obj.AddComponent<AudioTypeJingle>();
				audioType_.Add(pt);
				pt.ChannelNo = no++;
			}
		}
		// SE
		for(int i = 0; i < 24; ++i) {
			GameObject obj = new GameObject(string.Format("{0:00}:SE", no));
			{
				audio_.Add(obj);
				obj.transform.parent = this.transform;
				AudioTypeSe pt= obj.AddComponent<AudioTypeSe>();
				audioType_.Add(pt);
				pt.ChannelNo = no++;
				pt.Is3d = false;
			}
		}
		// SE(3D)
		for(int i = 0; i < 8; ++i) {
			GameObject obj = new GameObject(string.Format("{0:00}:SE(3D)", no));
			{
				audio_.Add(obj);
				obj.transform.parent = this.transform;
				AudioTypeSe pt= obj.AddComponent<AudioTypeSe>();
				audioType_.Add(pt);
				pt.ChannelNo = no++;
				pt.Is3d = true;
			}
		}
		// Voice
		for(int i = 0; i < 8; ++i) {
			GameObject obj = new GameObject(string.Format("{0:00}:Voice", no));
			{
				obj.transform.parent = this.transform;
				audio_.Add(obj);
				AudioTypeVoice pt= obj.AddComponent<AudioTypeVoice>();
				audioType_.Add(pt);
				pt.ChannelNo = no++;
			}
		}
		// Movie
		for(int i = 0; i < 1; ++i) {
			GameObject obj = new GameObject(string.Format("{0:00}:Movie", no));
			{
				audio_.Add(obj);
				obj.transform.parent = this.transform;
				AudioTypeMovie pt= obj.AddComponent<AudioTypeMovie>();
				audioType_.Add(pt);
				pt.ChannelNo = no++;
			} 
		}
	}
	// 更新
	void Update () {
		if(!Enabled || !GameManager.Instance) {
			return;
		}
		
		// AudioTypeのアップデートとステータス送信
		foreach(AudioType obj in audioType_) {
			// ChildUpdate returns true only when the channel's status differs from the previous
			// poll, so one status message goes out per change rather than per frame.
			if(obj.ChildUpdate()) {
				Msg.MediaStatusList mes = new Msg.MediaStatusList();
				mes.Channel = obj.ChannelNo;
				mes.Status = obj.Status;
				mes.Played = obj.Played;
				mes.Ready = obj.Ready;
				mes.Pause = obj.Pause;
				GameManager.Instance.WriteMessage(mes);
			}
		}

		// BGM演出と連携するための処理
		{
			// This is sent every frame, not only on change, so BGM-synced effects always get the
			// current position of both BGM channels.
			Msg.SoundTimeInFrameData mes = new Msg.SoundTimeInFrameData();
			
			{
				AudioTypeBgm t = (audioType_[0] as AudioTypeBgm);
				mes.TimeInFrame_0 = t.TimeFrame;
			}
			{
				AudioTypeBgm t = (audioType_[1] as AudioTypeBgm);
				mes.TimeInFrame_1 = t.TimeFrame;
			}
			GameManager.Instance.WriteMessage(mes);
		}
	}
	// メッセージ受信
	/// <summary>
	/// Resvs the message.
	/// </summary>
	/// <param name="mes">Mes.</param>
	public void ResvMessage(Msg.MediaList.Types.MediaInfo mes)
	{
		if(!Enabled) {
			return;
		}
		if(LogEnabled) {
			Debug.Log(string.Format("[AudioManager] cmd:{0} channel:{1} filePath:`{2}` Pause:{3} Mute:{4} Volume:{5} Pitch:{6} Panpot2d:{7}\n",
			                        mes.Command, mes.Channel, mes.FilePath, mes.Pause, mes.Mute, mes.Volume, mes.Pitch, mes.Panpot2d));
		}

		// BGM・Jingleはプレイコマンドに際し強制停止する
		if(mes.Channel == 0 || mes.Channel == 1) {
			if(Msg.MediaList.Types.MediaItemCommand.MediaItemCommandPlay == mes.Command) {
				audioType_[mes.Channel == 0 ? 1 : 0].CompulsionStop();
			}
		}

		// Channel numbers outside 0–43 make the list indexer throw.
		audioType_[mes.Channel].SetInfo(mes);
	}
	#endregion [XtzVer] method
}
