// Stand-in for UnityEngine.Video (VideoPlayer, VideoClip): nothing is decoded or shown. A player plays its clip (or url) for the
// clip's length on the stand-in's unscaled clock, then fires loopPointReached and stops, or starts over when looping. A url's
// length is not known without decoding it, so a url plays for 0 s.
using UnityEngine.StandIn;

namespace UnityEngine.Video
{
	public sealed class VideoClip : Object
	{
		VideoClip() { }
		public double length { get { return 0.0; } }
	}

	public sealed class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);

		bool m_Playing, m_Paused, m_Driven;
		double m_Time;
		float m_Since;

		public event EventHandler loopPointReached;

		public string url { get; set; }
		public VideoClip clip { get; set; }
		public bool isLooping { get; set; }
		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public double length { get { return clip != null ? clip.length : 0.0; } }
		public double time { get { return isPlaying ? m_Time + (Time.unscaledTime - m_Since) : m_Time; } }

		public void Play()
		{
			if (isPlaying) return;
			m_Since = Time.unscaledTime;
			m_Playing = true;
			m_Paused = false;
			if (!m_Driven) { m_Driven = true; Operations.EachFrame(Step); }
		}
		public void Pause() { if (!isPlaying) return; m_Time = time; m_Paused = true; }
		public void Stop() { m_Playing = false; m_Paused = false; m_Time = 0.0; }

		bool Step()
		{
			if (this == null || !m_Playing) return m_Driven = false;
			if (m_Paused || time < length) return true;
			if (isLooping) { m_Time = 0.0; m_Since = Time.unscaledTime; }
			else Stop();
			loopPointReached?.Invoke(this);
			return m_Driven = m_Playing;
		}
	}
}
