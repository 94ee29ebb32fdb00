// Stand-in for Unity's animation (Animator and its state info, RuntimeAnimatorController, the legacy Animation, AnimationClip,
// AnimationCurve and Keyframe): nothing is posed. The Animator keeps its parameters and the state last played, whose time runs on
// the stand-in's clock at the Animator's speed while it is enabled; states and clips carry no motion data, so they last 0 s
// (normalizedTime reaches 1 once time has passed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public AnimationClip() { }
		public float length { get { return 0f; } }
		public WrapMode wrapMode { get; set; }
	}

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		internal float m_Time;

		public bool IsName(string name) { return name == m_Name || name == "Base Layer." + m_Name; }
		public int shortNameHash { get { return Animator.StringToHash(m_Name ?? ""); } }
		public int fullPathHash { get { return Animator.StringToHash("Base Layer." + m_Name); } }
		public float length { get { return 0f; } }
		// a state lasts 0 s: it is at its end once any time has passed in it
		public float normalizedTime { get { return m_Time > 0f ? 1f : 0f; } }
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		string m_State = "";
		float m_StateTime, m_Since, m_Speed = 1f;
		bool m_Running;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get { return m_Speed; } set { Sync(); m_Speed = value; } }

		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		void Sync()
		{
			if (m_Running) m_StateTime += (Time.time - m_Since) * m_Speed;
			m_Since = Time.time;
		}
		void OnEnable() { m_Running = true; m_Since = Time.time; }
		void OnDisable() { Sync(); m_Running = false; }

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			Sync();
			m_State = stateName;
			m_StateTime = 0f;
		}
		public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
		public void SetTrigger(string name) { m_Parameters[name] = true; }
		public void SetBool(string name, bool value) { m_Parameters[name] = value; }
		public void Rebind() { Sync(); m_State = ""; m_StateTime = 0f; }
		public void Update(float deltaTime) { Sync(); m_StateTime += deltaTime * m_Speed; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Sync();
			return new AnimatorStateInfo { m_Name = m_State, m_Time = m_StateTime };
		}
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
	}

	public sealed class Animation : Behaviour
	{
		bool m_Playing;
		float m_Start;

		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public bool isPlaying { get { return m_Playing && clip != null && (clip.wrapMode == WrapMode.Loop || Time.time - m_Start < clip.length); } }

		public bool Play()
		{
			if (clip == null) return false;
			m_Playing = true;
			m_Start = Time.time;
			return true;
		}
		// the only clip known is the default one
		public bool Play(string animation) { return clip != null && clip.name == animation && Play(); }
		public void Stop() { m_Playing = false; }

		void OnEnable() { if (playAutomatically) Play(); }
	}

	[Serializable]
	public struct Keyframe
	{
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
		public float time { get; set; }
		public float value { get; set; }
	}

	// keys come from the scene or asset data, which the stand-in does not have: a curve evaluates linearly between its keys, 0 without keys
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] Keyframe[] m_Keys;

		public AnimationCurve() { m_Keys = new Keyframe[0]; }
		public AnimationCurve(params Keyframe[] keys) { m_Keys = keys ?? new Keyframe[0]; }

		public float Evaluate(float time)
		{
			if (m_Keys.Length == 0) return 0f;
			if (time <= m_Keys[0].time) return m_Keys[0].value;
			for (int i = 1; i < m_Keys.Length; i++)
			{
				Keyframe a = m_Keys[i - 1], b = m_Keys[i];
				if (time <= b.time) return b.time > a.time ? Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time)) : b.value;
			}
			return m_Keys[m_Keys.Length - 1].value;
		}
	}
}
