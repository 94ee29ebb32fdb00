// Stand-in for Unity's animation (Animator and its state and clip info, RuntimeAnimatorController, the legacy Animation, AnimationClip,
// AnimationCurve): nothing is posed. The Animator keeps its parameters and the state last played, whose time runs on
// the stand-in's clock at the Animator's speed while it is enabled; states and clips carry no motion data, so they last 0 s
// (normalizedTime reaches 1 once time has passed) and the Animator has no clip info. A view gives it states (a name, a length
// in frames, an onEnd event fired when the state, once played, has run its frames and so left it) and an entry state played when
// it is enabled.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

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
		internal float m_Time, m_Length;

		public bool IsName(string name)
		{
			int h = Animator.StringToHash(name);
			return h == m_FullPathHash || h == m_ShortNameHash || Animator.StringToHash("Base Layer." + name) == m_FullPathHash;
		}
		public int fullPathHash { get { return m_FullPathHash; } }
		public float length { get { return m_Length; } }
		// a state of no length is at its end once any time has passed in it
		public float normalizedTime { get { return m_Length > 0f ? m_Time / m_Length : m_Time > 0f ? 1f : 0f; } }
	}

	public struct AnimatorClipInfo { public AnimationClip clip; }

	public class Animator : Behaviour
	{
		[Serializable]
		public class State
		{
			public string name;
			public int frames;
			public UnityEvent onEnd = new UnityEvent();
		}

		sealed class StateEnd : AsyncOperation { public StateEnd(Func<bool> done) : base(done) { } }

		public State[] states = new State[0];
		public string entryState;
		readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		int m_FullPathHash, m_ShortNameHash, m_Run;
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
		void OnEnable()
		{
			m_Running = true;
			m_Since = Time.time;
			if (!string.IsNullOrEmpty(entryState)) { Rebind(); Play(entryState); }
		}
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
			if (same && float.IsNegativeInfinity(normalizedTime)) return;
			m_StateTime = Mathf.Max(normalizedTime, 0f);
			// a state of the view runs its frames (while the animator is enabled), then fires its end, unless another state was played
			State state = Array.Find(states, s => StringToHash(s.name) == shortNameHash);
			int run = ++m_Run, left = state?.frames ?? 0;
			if (state != null) new StateEnd(() =>
			{
				if (run != m_Run || this == null) return true;
				if (!isActiveAndEnabled || --left > 0) return false;
				m_FullPathHash = m_ShortNameHash = 0; // run to its end, the state has left (a controller's exit): a next Play runs it again
				state.onEnd.Invoke();
				return true;
			});
		}
		public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
		public void SetTrigger(string name) { m_Parameters[name] = true; }
		public void SetBool(string name, bool value) { m_Parameters[name] = value; }
		public void Rebind() { Sync(); m_FullPathHash = m_ShortNameHash = 0; m_StateTime = 0f; }
		public void Update(float deltaTime) { Sync(); m_StateTime += deltaTime * m_Speed; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Sync();
			State state = Array.Find(states, s => StringToHash(s.name) == m_ShortNameHash);
			return new AnimatorStateInfo { m_FullPathHash = m_FullPathHash, m_ShortNameHash = m_ShortNameHash, m_Time = m_StateTime, m_Length = (state?.frames ?? 0) * StandIn.Loop.FrameTime };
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
