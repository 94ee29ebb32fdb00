// Stand-in for UnityEngine.Playables (PlayableDirector, PlayableAsset, PlayState) and UnityEngine.Timeline (TimelineAsset,
// TrackAsset): nothing is animated. A director starts with a blank timeline, as the scene would give it one; a blank timeline has no
// tracks and lasts 0 s, so a director is playing in the frame it starts and stopped from the next. Bindings are kept as data.
using System.Collections.Generic;
using UnityEngine.Timeline;

namespace UnityEngine.Playables
{
	public enum PlayState { Paused = 0, Playing = 1 }

	public abstract class PlayableAsset : ScriptableObject { }

	public class PlayableDirector : Behaviour
	{
		readonly Dictionary<Object, Object> m_Bindings = new Dictionary<Object, Object>();
		bool m_Playing;
		float m_Since;

		public PlayableAsset playableAsset { get; set; } = ScriptableObject.CreateInstance<TimelineAsset>();
		public double initialTime { get; set; }
		public PlayState state { get { return m_Playing && Time.time <= m_Since ? PlayState.Playing : PlayState.Paused; } }

		public void Play()
		{
			m_Playing = true;
			m_Since = Time.time;
		}
		public void Pause() { m_Playing = false; }
		public void SetGenericBinding(Object key, Object value) { m_Bindings[key] = value; }
	}
}

namespace UnityEngine.Timeline
{
	public abstract class TrackAsset : Playables.PlayableAsset { }

	public class TimelineAsset : Playables.PlayableAsset
	{
		public IEnumerable<TrackAsset> GetOutputTracks() { return new TrackAsset[0]; }
	}
}
