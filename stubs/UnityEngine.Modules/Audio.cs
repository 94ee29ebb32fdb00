// Stand-in for Unity's audio (AudioClip, AudioSource, UnityEngine.Audio's AudioMixer and AudioMixerGroup): nothing is heard; a
// source plays its clip for the clip's length on the stand-in's unscaled clock (for ever when looping), at its pitch.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		AudioClip() { }
		// a blank clip holds no samples
		public float length { get { return 0f; } }
		public int frequency { get { return 44100; } }
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		bool m_Playing, m_Paused;
		float m_Position, m_Since;   // seconds into the clip at the unscaled time m_Since
		float m_Pitch = 1f;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; m_Playing = false; m_Position = 0f; } }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float panStereo { get; set; }
		public bool playOnAwake { get; set; } = true;
		public AudioMixerGroup outputAudioMixerGroup { get; set; }
		public float pitch { get { return m_Pitch; } set { m_Position = Position(); m_Since = Time.unscaledTime; m_Pitch = value; } }

		float Length { get { return m_Clip != null ? m_Clip.length : 0f; } }
		float Position() { return m_Playing && !m_Paused ? m_Position + (Time.unscaledTime - m_Since) * m_Pitch : m_Position; }

		// a clip started this frame is playing even when it lasts 0 s
		public bool isPlaying { get { return m_Playing && !m_Paused && (loop || Position() < Length || Time.unscaledTime <= m_Since); } }
		public int timeSamples
		{
			get
			{
				float p = Position(), l = Length;
				return l <= 0f ? 0 : (int)((loop ? p % l : Mathf.Min(p, l)) * m_Clip.frequency);
			}
		}

		public void Play()
		{
			if (m_Clip == null) return;
			m_Playing = true; m_Paused = false; m_Position = 0f; m_Since = Time.unscaledTime;
		}
		public void Stop() { m_Playing = false; m_Paused = false; m_Position = 0f; }
		public void Pause() { if (!m_Playing || m_Paused) return; m_Position = Position(); m_Paused = true; }
		public void UnPause() { if (!m_Paused) return; m_Paused = false; m_Since = Time.unscaledTime; }

		void OnEnable() { if (playOnAwake) Play(); }
		void OnDisable() { Stop(); }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
		internal AudioMixerGroup(string name) { this.name = name; }
	}

	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		readonly List<AudioMixerGroup> m_Groups = new List<AudioMixerGroup>();

		AudioMixer() { m_Groups.Add(new AudioMixerGroup("Master")); }

		public AudioMixerGroup[] FindMatchingGroups(string subPath) { return m_Groups.FindAll(g => g.name.Contains(subPath)).ToArray(); }
		public bool SetFloat(string name, float value) { m_Floats[name] = value; return true; }
	}
}
