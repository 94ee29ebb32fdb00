/*
 * Commands arrive through ResvMessage, which sets status_ and drives the player. Update reports
 * that status to the engine, sending a MediaStatusList only when status_ differs from oldStatus_,
 * the status last reported. A movie that stops playing on its own is moved to Stop before that
 * check, so it is reported in the same frame. Awake sends the player's sound to AudioManager's
 * VideoAudioSource, so AudioManager must already be reachable then.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Video;
using Msg;

/// <summary>
/// Plays the engine's movie channel (43) on VideoPlayer with its sound on AudioManager's movie
/// channel, and reports each status change back the way AudioManager does for the others.
/// </summary>
public class VideoManager : SerializedMonoSingleton<VideoManager> {
	public AppVideoPlayer VideoPlayer;

	MediaStatusList.Types.MediaItemStatus status_;
	MediaStatusList.Types.MediaItemStatus oldStatus_;

	protected override void Awake() {
		base.Awake();

		var player = VideoPlayer.GetComponent<UnityEngine.Video.VideoPlayer>();
		player.audioOutputMode = VideoAudioOutputMode.AudioSource;
		player.SetTargetAudioSource(0, SerializedMonoSingleton<AudioManager>.Instance.VideoAudioSource);
		// The image stays hidden until a Play command shows it.
		VideoPlayer.TargetImage.enabled = false;
	}

	void Update() {
		// A movie that has run to its end counts as stopped.
		if(status_ == MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaying && !VideoPlayer.IsPlaying) {
			Stop();
		}
		// With no GameManager, oldStatus_ is left behind, so the change is still reported on a
		// later frame once one exists.
		if(oldStatus_ == status_ || !GameManager.Instance) {
			return;
		}
		oldStatus_ = status_;

		MediaStatusList mes = new MediaStatusList();
		mes.Channel = 43;
		mes.Status = status_;
		mes.Played = status_ == MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaying;
		// Ready holds for every status but Stop, so Playwait and Playing both count as ready.
		mes.Ready = status_ != MediaStatusList.Types.MediaItemStatus.MediaItemStatusStop;
		GameManager.Instance.WriteMessage(mes);
	}

	void Stop() {
		VideoPlayer.Stop();
		VideoPlayer.TargetImage.enabled = false;
		status_ = MediaStatusList.Types.MediaItemStatus.MediaItemStatusStop;
	}

	/// <summary>
	/// FilePath names the movie under StreamingAssets.
	/// </summary>
	public void ResvMessage(MediaList.Types.MediaInfo mes) {
		if(AudioManager.LogEnabled) {
			Debug.Log(string.Format("[VideoManager] cmd:{0} filePath:`{1}` Volume:{2}\n", mes.Command, mes.FilePath, mes.Volume));
		}

		switch(mes.Command) {
		case MediaList.Types.MediaItemCommand.MediaItemCommandPreload:
			// Preload only marks the movie as waiting; no file is opened until Play.
			status_ = MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaywait;
			break;
		case MediaList.Types.MediaItemCommand.MediaItemCommandPlay:
			SerializedMonoSingleton<AudioManager>.Instance.VideoAudioSource.volume = mes.Volume * AudioManager.VolumeBoost;
			VideoPlayer.TargetImage.enabled = true;
			VideoPlayer.StartPlay(Path.Combine(Application.streamingAssetsPath, mes.FilePath));
			status_ = MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaying;
			break;
		case MediaList.Types.MediaItemCommand.MediaItemCommandStop:
			Stop();
			break;
		case MediaList.Types.MediaItemCommand.MediaItemCommandUpdate:
			// An Update command changes only the volume, even while no movie plays.
			SerializedMonoSingleton<AudioManager>.Instance.VideoAudioSource.volume = mes.Volume * AudioManager.VolumeBoost;
			break;
		}
	}
}
