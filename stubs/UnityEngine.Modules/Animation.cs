// Stand-in for Unity's animation (Animator and its state and clip info, RuntimeAnimatorController, the legacy Animation, AnimationClip,
// AnimationCurve): nothing is posed. The Animator keeps its parameters and the state last played, whose time runs on
// the stand-in's clock at the Animator's speed while it is enabled; states and clips carry no motion data, so they last 0 s
// (normalizedTime reaches 1 once time has passed) and the Animator has no clip info.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public AnimationClip() { }
		public float length { get { return 0f; } }
		public WrapMode wrapMode { get; }
	}

	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		internal int m_FullPathHash, m_ShortNameHash;
		internal float m_Time;

		public bool IsName(string name)
		{
			int h = Animator.StringToHash(name);
			return h == m_FullPathHash || h == m_ShortNameHash || Animator.StringToHash("Base Layer." + name) == m_FullPathHash;
		}
		public int fullPathHash { get { return m_FullPathHash; } }
		public float length { get { return 0f; } }
		// a state lasts 0 s: it is at its end once any time has passed in it
		public float normalizedTime { get { return m_Time > 0f ? 1f : 0f; } }
	}

	public struct AnimatorClipInfo { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		int m_FullPathHash, m_ShortNameHash;
		float m_StateTime, m_Since, m_Speed = 1f;
		bool m_Running;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get { return m_Speed; } set { Sync(); m_Speed = value; } }

		internal static int StringToHash(string name)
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
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			Enter(StringToHash(stateName == shortName ? "Base Layer." + stateName : stateName), StringToHash(shortName), normalizedTime);
		}
		// a hash names a state by its full path or its short name; 0 or -1 is the current state
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (stateNameHash == 0 || stateNameHash == -1 || stateNameHash == m_FullPathHash || stateNameHash == m_ShortNameHash) Enter(m_FullPathHash, m_ShortNameHash, normalizedTime);
			else Enter(stateNameHash, stateNameHash, normalizedTime);
		}
		void Enter(int fullPathHash, int shortNameHash, float normalizedTime)
		{
			Sync();
			bool same = fullPathHash == m_FullPathHash;
			m_FullPathHash = fullPathHash;
			m_ShortNameHash = shortNameHash;
			if (!same || !float.IsNegativeInfinity(normalizedTime)) m_StateTime = Mathf.Max(normalizedTime, 0f);
		}
		public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
		public void SetTrigger(string name) { m_Parameters[name] = true; }
		public void SetBool(string name, bool value) { m_Parameters[name] = value; }
		public void Rebind() { Sync(); m_FullPathHash = m_ShortNameHash = 0; m_StateTime = 0f; }
		public void Update(float deltaTime) { Sync(); m_StateTime += deltaTime * m_Speed; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Sync();
			return new AnimatorStateInfo { m_FullPathHash = m_FullPathHash, m_ShortNameHash = m_ShortNameHash, m_Time = m_StateTime };
		}
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
	}

	// the legacy Animation: a blank one holds no clips, so nothing plays
	public sealed class Animation : Behaviour
	{
		public AnimationClip clip { get { return null; } }
		public bool playAutomatically { get; set; } = true;
		public bool isPlaying { get { return false; } }
		public bool Play() { return false; }
		public bool Play(string animation) { return false; }
		public void Stop() { }
	}

	// keys come from the scene or asset data, which the stand-in does not have: a curve has no keys and evaluates to 0
	[Serializable]
	public class AnimationCurve
	{
		public float Evaluate(float time) { return 0f; }
	}
}
