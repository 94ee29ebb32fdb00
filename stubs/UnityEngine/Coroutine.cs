// Stand-in for Unity's coroutines and yield instructions (Coroutine, WaitForSeconds, WaitUntil, AsyncOperation...).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed partial class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Root;
		internal string m_MethodName;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		object m_Wait;
		int m_WaitFrame;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Root = routine;
			m_Stack.Push(routine);
		}

		internal void Stop()
		{
			m_Done = true;
			m_Owner.m_Coroutines.Remove(this);
		}

		internal bool Ready(bool endOfFrame)
		{
			switch (m_Wait)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case WaitForSeconds w: return !endOfFrame && Time.frameCount > m_WaitFrame && Time.time >= w.m_Until;
				case Coroutine c: return !endOfFrame && c.m_Done;
				case AsyncOperation op: return !endOfFrame && op.isDone;
				default: return !endOfFrame && Time.frameCount > m_WaitFrame;
			}
		}

		internal void Advance()
		{
			while (!m_Done)
			{
				if (m_Stack.Count == 0) { Stop(); return; }
				IEnumerator top = m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Stop(); return; }
				if (!moved) { m_Stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { m_Stack.Push(nested); continue; }
				if (current is Coroutine c && c.m_Done) continue;
				if (current is WaitForSeconds w) w.m_Until = Time.time + w.m_Seconds;
				m_Wait = current;
				m_WaitFrame = Time.frameCount;
				return;
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		internal float m_Until;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// Ready has no case for WaitForFixedUpdate, so in this stub it falls to the default branch and
	/// resumes on the next frame like a null yield, unlike Unity, which resumes after the next
	/// FixedUpdate.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_WaitUntil = -1f;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0f) m_WaitUntil = Time.realtimeSinceStartup + waitTime;
				if (Time.realtimeSinceStartup < m_WaitUntil) return true;
				m_WaitUntil = -1f;
				return false;
			}
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	public partial class AsyncOperation : YieldInstruction
	{
		internal Func<bool> m_IsDone;
		internal bool m_Finished;
		Action<AsyncOperation> m_Completed;

		public AsyncOperation() { }
		protected internal AsyncOperation(Func<bool> isDone) { m_IsDone = isDone; Loop.Operations.Add(this); }

		public bool isDone { get { return m_Finished; } }
		/// <summary>
		/// Progress jumps straight from 0 to 1 in this stub, and allowSceneActivation below changes
		/// nothing, unlike Unity, which reports progress in between and holds a scene load at 0.9
		/// while allowSceneActivation is false.
		/// </summary>
		public float progress { get { return m_Finished ? 1f : 0f; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed
		{
			add { if (m_Finished) value(this); else m_Completed += value; }
			remove { m_Completed -= value; }
		}

		internal bool Poll()
		{
			if (m_Finished || m_IsDone != null && !m_IsDone()) return m_Finished;
			m_Finished = true;
			m_Completed?.Invoke(this);
			return true;
		}
	}
}
