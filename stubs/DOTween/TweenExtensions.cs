// Stand-in for DOTween's TweenExtensions: controls on a tween (play, pause, restart, complete, kill, wait).
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween
		{
			if (t != null && t.m_Active && t.m_Parent == null) t.m_Playing = true;
			return t;
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t != null && t.m_Active && t.m_Parent == null) t.m_Playing = false;
			return t;
		}

		public static void Restart(this Tween t, bool includeDelay = true)
		{
			if (t != null && t.m_Parent == null) t.RestartNow(includeDelay);
		}

		public static void Complete(this Tween t)
		{
			if (t != null && t.m_Parent == null) t.CompleteNow();
		}

		public static void Kill(this Tween t, bool complete = false)
		{
			if (t != null && t.m_Parent == null) t.KillNow(complete);
		}

		/// <summary>Yielded in a coroutine: waits until the tween completes or is killed.</summary>
		public static YieldInstruction WaitForCompletion(this Tween t)
		{
			return t == null ? null : DOTween.WaitFor(t);
		}
	}
}
