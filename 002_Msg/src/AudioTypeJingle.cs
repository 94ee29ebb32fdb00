/*
 * Jingle channel: loads from the jingle bundle folder and takes only volume from each message.
 */
using UnityEngine;

public class AudioTypeJingle : AudioType {
	protected override void GenFilePath(string filePath)
	{
		base.GenFilePath(filePath);
		bundleName_ = string.Format("all/sound/jingle/{0}", filePath);
	}
	
	protected override void UpdateParam(Msg.MediaList.Types.MediaInfo mes)
	{
		volume_ = (float)mes.Volume;
	}
}
