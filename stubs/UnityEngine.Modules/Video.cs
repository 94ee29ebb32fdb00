// Stand-in for UnityEngine.Video.VideoPlayer: nothing is decoded or shown. A movie's length is not known without decoding it, so a
// player plays for 0 s on the stand-in's unscaled clock: it is playing in the frame it starts and done from the next.
namespace UnityEngine.Video
{
	public enum VideoAudioOutputMode { AudioSource = 1 }

	public sealed class VideoPlayer : Behaviour
	{
		bool m_Playing;
		float m_Since;

		public string url { get; set; }
		public bool isPlaying { get { return m_Playing && Time.unscaledTime <= m_Since; } }
		public VideoAudioOutputMode audioOutputMode { get; set; }
		public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

		public void Play()
		{
			m_Playing = true;
			m_Since = Time.unscaledTime;
		}
		public void Stop() { m_Playing = false; }
	}
}
