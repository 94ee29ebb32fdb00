// Stand-in for UnityEngine.Playables (PlayableDirector, PlayableAsset, PlayState) and UnityEngine.Timeline (TimelineAsset,
// TrackAsset): nothing is animated. A director plays its asset from initialTime for the asset's duration on the stand-in's clock,
// then stops; bindings are kept as data. A director starts with a blank timeline, as the scene would give it one; a blank timeline
// has no tracks and lasts 0 s.
using System.Collections.Generic;
using UnityEngine.Timeline;

namespace UnityEngine.Playables
{
	public enum PlayState { Paused = 0, Playing = 1 }

	public abstract class PlayableAsset : ScriptableObject
	{
		public virtual double duration { get { return 0.0; } }
	}

	public class PlayableDirector : Behaviour
	{
		readonly Dictionary<Object, Object> m_Bindings = new Dictionary<Object, Object>();
		bool m_Playing;
		double m_Time;
		float m_Since;

		public PlayableAsset playableAsset { get; set; } = ScriptableObject.CreateInstance<TimelineAsset>();
		public double initialTime { get; set; }
		public PlayState state
		{
			get
			{
				if (m_Playing && Time() >= (playableAsset != null ? playableAsset.duration : 0.0)) { m_Playing = false; m_Time = 0.0; }
				return m_Playing ? PlayState.Playing : PlayState.Paused;
			}
		}

		double Time() { return m_Playing ? m_Time + (UnityEngine.Time.time - m_Since) : m_Time; }

		public void Play()
		{
			if (state == PlayState.Playing) return;
			if (m_Time == 0.0) m_Time = initialTime;
			m_Since = UnityEngine.Time.time;
			m_Playing = true;
		}
		public void Pause()
		{
			if (state != PlayState.Playing) return;
			m_Time = Time();
			m_Playing = false;
		}
		public void SetGenericBinding(Object key, Object value) { m_Bindings[key] = value; }
	}
}

namespace UnityEngine.Timeline
{
	public abstract class TrackAsset : Playables.PlayableAsset { }

	public class TimelineAsset : Playables.PlayableAsset
	{
		readonly List<TrackAsset> m_Tracks = new List<TrackAsset>();

		public IEnumerable<TrackAsset> GetOutputTracks() { return m_Tracks.ToArray(); }
	}
}
