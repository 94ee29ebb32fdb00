/*
 * BGM channel: the bundle name comes from the file name, volume comes from the global BGM settings
 * times the message fade, and a forced stop also drops the clip.
 */
using UnityEngine;

public class AudioTypeBgm : AudioType {
	#region [XtzVer] static
	private static int[] noLoopNo_ = {
	};
	#endregion [XtzVer] static

	#region [XtzVer] global
	private int bgmNo_;
	public long TimeFrame {
		get {
			if(null != source_.clip) {
				// Playback position in 60ths of a second: 88200 samples at 44100 Hz is 2 s, which
				// gives 120.
				return (long)((float)source_.timeSamples / (float)source_.clip.frequency * 60.0f);
			}
			return 0;
		}
	}
	#endregion [XtzVer] global

	#region [XtzVer] method
	protected override void GenFilePath(string filePath)
	{
		base.GenFilePath(filePath);

		{
			string[] fileSplit = filePath.Split("_"[0]);
			// For example, V3_BGM_066 splits into three parts, giving 66; a name with fewer than
			// three parts gives -1.
			bgmNo_ = (fileSplit.Length >= 3) ? int.Parse(fileSplit[2]) : -1;
		}
		bundleName_ = string.Format("all/sound/bgm/{0}", filePath);
	}
	protected override void UpdateParam(Msg.MediaList.Types.MediaInfo mes)
	{
		pause_ = mes.Pause;
		volume_ = MonoSingleton<AudioSystem>.Instance.mainBGMVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
		volume_ *= mes.Fade;
	}

	protected override bool LoopFlag() {
		// noLoopNo_ is empty, so this returns true for every track.
		if(0 <= System.Array.IndexOf(noLoopNo_, bgmNo_)) {
			return false;
		}
		return true;
	}

	public override void CompulsionStop()
	{
		base.Stop();
		// Clearing the clip defeats LoadAsset's same-path reuse, so the next play reloads the
		// bundle.
		source_.clip = null;
	}
	#endregion [XtzVer] method
}
