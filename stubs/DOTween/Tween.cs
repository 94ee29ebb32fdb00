// Stand-in for DOTween's Tween, Tweener and TweenCallback: a tween keeps its time and settings and renders itself at a time.
using System;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public abstract class Tween
	{
		internal object m_Target;
		internal float m_Duration;
		internal float m_Delay;
		internal int m_Loops = 1;
		internal LoopType m_LoopType;
		internal Ease m_Ease = Ease.OutQuad;
		internal bool m_IsIndependentUpdate;
		internal TweenCallback m_OnComplete, m_OnUpdate, m_OnKill;
		internal Sequence m_Parent;
		internal bool m_Active = true;
		internal bool m_Playing = true;
		internal bool m_Started;
		internal bool m_Complete;
		internal float m_Time;
		internal int m_CompletedLoops;

		/// <summary>Delay plus every loop: the time this tween takes inside a sequence (one loop when infinite).</summary>
		internal float FullDuration { get { return m_Delay + m_Duration * Math.Max(1, m_Loops); } }

		internal abstract void Startup();
		internal abstract void Render(float position);

		internal void Advance(float deltaTime)
		{
			if (!m_Active || !m_Playing || m_Complete) return;
			if (m_Target is UnityEngine.Object o && o == null) { KillNow(false); return; }
			SetTime(m_Time + deltaTime);
		}

		/// <summary>Goes to a time counted from the start of the delay, firing the callbacks passed on the way.</summary>
		internal void SetTime(float time)
		{
			if (time < m_Time) m_Complete = false;
			m_Time = time;
			if (time < m_Delay || m_Complete) return;
			if (!m_Started)
			{
				m_Started = true;
				if (!Guard(Startup)) return;
			}
			float t = time - m_Delay;
			bool infinite = m_Loops < 0;
			int loops = infinite ? int.MaxValue : Math.Max(1, m_Loops);
			bool done = m_Duration <= 0f || !infinite && t >= m_Duration * loops;
			int loop;
			float position;
			if (done) { loop = m_Duration <= 0f ? 0 : loops - 1; position = m_Duration; }
			else { loop = (int)(t / m_Duration); position = t - loop * m_Duration; }
			if (loop != m_CompletedLoops)
			{
				if (loop > m_CompletedLoops && !Guard(() => Render(Backwards(m_CompletedLoops) ? 0f : m_Duration))) return;
				OnNewLoop();
			}
			m_CompletedLoops = loop;
			bool backwards = Backwards(loop);
			if (!Guard(() => Render(backwards ? m_Duration - position : position))) return;
			Call(m_OnUpdate);
			if (!done || !m_Active) return;
			m_Complete = true;
			Call(m_OnComplete);
			if (m_Parent == null) KillNow(false);
		}

		bool Backwards(int loop) { return m_LoopType == LoopType.Yoyo && loop % 2 == 1; }

		internal virtual void OnNewLoop() { }

		/// <summary>Runs a getter/setter step; a failing one (a destroyed target) kills the tween with a warning.</summary>
		bool Guard(Action step)
		{
			try { step(); return m_Active; }
			catch (Exception e)
			{
				UnityEngine.Debug.LogWarning("DOTween: a tween's getter or setter failed and the tween was killed: " + e.Message);
				m_Active = false;
				DOTween.Remove(this);
				return false;
			}
		}

		internal static void Call(TweenCallback callback)
		{
			if (callback == null) return;
			try { callback(); }
			catch (Exception e) { UnityEngine.Debug.LogException(e); }
		}

		internal void KillNow(bool complete)
		{
			if (!m_Active) return;
			if (complete) CompleteNow();
			if (!m_Active) return;
			m_Active = false;
			DOTween.Remove(this);
			OnKilled();
			Call(m_OnKill);
		}

		internal virtual void OnKilled() { }

		internal void CompleteNow()
		{
			if (!m_Active || m_Complete || m_Loops < 0) return;
			SetTime(FullDuration);
		}

		/// <summary>Back to the start values, before the delay.</summary>
		internal void Rewind()
		{
			m_Complete = false;
			m_CompletedLoops = 0;
			m_Time = 0f;
			if (!m_Started) return;
			OnNewLoop();
			Guard(() => Render(0f));
		}

		internal void RestartNow(bool includeDelay)
		{
			if (!m_Active) return;
			Rewind();
			m_Playing = true;
			if (!includeDelay) m_Time = m_Delay;
		}
	}

	public abstract class Tweener : Tween
	{
		public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1);
	}

	/// <summary>A tween of one value between a start (read from the getter when it starts) and an end.</summary>
	internal sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> m_Getter;
		readonly DOSetter<T> m_Setter;
		readonly Func<T, T, float, T> m_Lerp;
		readonly T m_End;
		T m_Start;
		bool m_StartGiven;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			m_Getter = getter;
			m_Setter = setter;
			m_End = endValue;
			m_Duration = duration;
			m_Lerp = lerp;
		}

		internal override void Startup()
		{
			if (!m_StartGiven) m_Start = m_Getter();
		}

		internal override void Render(float position)
		{
			float e = m_Duration > 0f ? EaseCurves.Evaluate(m_Ease, position / m_Duration) : 1f;
			m_Setter(m_Lerp(m_Start, m_End, e));
		}

		/// <summary>
		/// In this stub the call only stores the start value and duration, and a running tween
		/// keeps its time. DOTween also rewinds the tween, and has no effect on a tween inside a
		/// sequence.
		/// </summary>
		public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
		{
			if (!m_Active) return this;
			m_Start = (T)newStartValue;
			m_StartGiven = true;
			if (newDuration > 0f) m_Duration = newDuration;
			return this;
		}
	}

	/// <summary>A shake around the position the target had when the tween started, fading to nothing and ending there.</summary>
	internal sealed class ShakeTweener : Tweener
	{
		readonly DOGetter<UnityEngine.Vector3> m_Getter;
		readonly DOSetter<UnityEngine.Vector3> m_Setter;
		readonly float m_Strength;
		readonly int m_Vibrato;
		readonly bool m_FadeOut;
		/// <summary>
		/// Seeded with 1, so in this stub every shake picks the same sequence of directions, unlike
		/// DOTween, whose shakes are random.
		/// </summary>
		readonly Random m_Random = new Random(1);
		UnityEngine.Vector3 m_Start;
		bool m_StartGiven;
		UnityEngine.Vector3 m_Offset;
		int m_Step = -1;

		internal ShakeTweener(DOGetter<UnityEngine.Vector3> getter, DOSetter<UnityEngine.Vector3> setter, float duration, float strength, int vibrato, bool fadeOut)
		{
			m_Getter = getter;
			m_Setter = setter;
			m_Duration = duration;
			m_Strength = strength;
			m_Vibrato = Math.Max(1, vibrato);
			m_FadeOut = fadeOut;
			m_Ease = Ease.Linear;
		}

		internal override void Startup() { if (!m_StartGiven) m_Start = m_Getter(); }

		internal override void Render(float position)
		{
			float t = m_Duration > 0f ? position / m_Duration : 1f;
			if (t >= 1f) { m_Setter(m_Start); return; }
			int step = (int)(t * m_Duration * m_Vibrato);
			if (step != m_Step)
			{
				m_Step = step;
				double angle = m_Random.NextDouble() * Math.PI * 2.0;
				float size = m_Strength * (m_FadeOut ? 1f - t : 1f);
				m_Offset = new UnityEngine.Vector3((float)Math.Cos(angle) * size, (float)Math.Sin(angle) * size, 0f);
			}
			m_Setter(m_Start + m_Offset);
		}

		public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
		{
			m_Start = (UnityEngine.Vector3)newStartValue;
			m_StartGiven = true;
			if (newDuration > 0f) m_Duration = newDuration;
			return this;
		}
	}
}
