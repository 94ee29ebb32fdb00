/*
 * Sound-effect channel: its bundle folder comes from a bank digit in the file name, and its volume
 * comes from the global SE settings.
 */
using UnityEngine;

public class AudioTypeSe : AudioType {
	#region [XtzVer] global
	private bool is3d_;
	public bool Is3d {
		get {
			return is3d_;
		}
		set {
			is3d_ = value;
		}
	}
	private int bankNo_;        // バンク番号
	private int seNo_;          // ロード番号
	#endregion [XtzVer] global

	#region [XtzVer] method
	protected override void GenFilePath(string filePath)
	{
		base.GenFilePath(filePath);
		
		{
			string[] fileSplit = filePath.Split("_"[0]);
			// This is the index of the first character after the second underscore. DRA_SE_024
			// gives 3+2+2 = 7, so the bank is 0 and the bundle is all/sound/se/000/DRA_SE_024.
			int idx = fileSplit[0].Length + fileSplit[1].Length + 2;
			bankNo_ = int.Parse(filePath.Substring(idx, 1));
		}
		{
			string[] fileSplit = filePath.Split("_"[0]);
			seNo_ = (fileSplit.Length >= 3) ? int.Parse(fileSplit[2]) : -1;
		}
		bundleName_ = string.Format("all/sound/se/{0}00/{1}", bankNo_, filePath);
	}


	protected override void UpdateParam(Msg.MediaList.Types.MediaInfo mes)
	{
		base.UpdateParam(mes);
		
		// The system SE volume overrides the message volume, after the base call has copied the
		// other fields.
		volume_ = MonoSingleton<AudioSystem>.Instance.mainSEVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_SEVolume;
	}
	#endregion [XtzVer] method
}
