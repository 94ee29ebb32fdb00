// Stand-in for DOTween's TweenSettingsExtensions: the chained Set*/On* settings and the Sequence builders.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t != null && t.m_Active) t.m_Ease = ease;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t == null || !t.m_Active || t.m_Parent != null) return t;
			t.m_Loops = loops == 0 ? 1 : loops;
			t.m_LoopType = loopType;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t != null && t.m_Active && t.m_Parent == null && !t.m_Started) t.m_Delay = delay;
			return t;
		}

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			if (t != null && t.m_Active) t.m_IsIndependentUpdate = isIndependentUpdate;
			return t;
		}

		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			if (t != null && t.m_Active) t.m_Target = target;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.m_Active) t.m_OnComplete = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.m_Active) t.m_OnUpdate = action;
			return t;
		}

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null && t.m_Active) t.m_OnKill = action;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			s?.Add(s.m_Duration, t, false);
			return s;
		}

		public static Sequence Join(this Sequence s, Tween t)
		{
			s?.Add(s.LastAppendAt, t, true);
			return s;
		}

		public static Sequence Insert(this Sequence s, float atPosition, Tween t)
		{
			// Insert passes join as true, so it leaves the point that a later Join uses where it
			// was; in DOTween, Insert moves that point to atPosition.
			s?.Add(atPosition, t, true);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			s?.AddCallback(s.m_Duration, callback);
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			s?.AddInterval(interval);
			return s;
		}

		public static Sequence PrependInterval(this Sequence s, float interval)
		{
			s?.Prepend(interval);
			return s;
		}
	}
}
