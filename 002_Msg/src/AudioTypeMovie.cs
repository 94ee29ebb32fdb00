/*
 * Channel exposing its AudioSource, read by AudioManager.VideoAudioSource.
 */
using UnityEngine;

public class AudioTypeMovie : AudioType {
	public AudioSource Source {
		get{
			return source_;
		}
	}
}
