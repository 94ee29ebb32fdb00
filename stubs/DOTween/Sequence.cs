// Stand-in for DOTween's Sequence: tweens and callbacks placed on one timeline and played as one tween.
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			internal float m_At;
			internal Tween m_Tween;
			internal TweenCallback m_Callback;
			internal bool m_Fired;
		}

		readonly List<Item> m_Items = new List<Item>();
		float m_LastAppendAt;

		internal Sequence() { m_Ease = Ease.Linear; }

		/// <summary>Whether the timeline can still be changed: not killed, not started, not inside another sequence.</summary>
		bool Editable { get { return m_Active && !m_Started; } }

		internal void Add(float at, Tween tween, bool join)
		{
			if (!Editable || tween == null || !tween.m_Active || tween.m_Parent != null || tween == this) return;
			DOTween.Remove(tween);
			tween.m_Parent = this;
			tween.m_Playing = true;
			tween.m_Time = 0f;
			m_Items.Add(new Item { m_At = at, m_Tween = tween });
			if (!join) m_LastAppendAt = at;
			m_Duration = System.Math.Max(m_Duration, at + tween.FullDuration);
		}

		internal void AddCallback(float at, TweenCallback callback)
		{
			if (!Editable || callback == null) return;
			m_Items.Add(new Item { m_At = at, m_Callback = callback });
			m_Duration = System.Math.Max(m_Duration, at);
		}

		internal void AddInterval(float interval)
		{
			if (Editable) m_Duration += interval;
		}

		internal void Prepend(float interval)
		{
			if (!Editable) return;
			foreach (Item item in m_Items) item.m_At += interval;
			m_LastAppendAt += interval;
			m_Duration += interval;
		}

		internal float LastAppendAt { get { return m_LastAppendAt; } }

		internal override void Startup() { }

		internal override void Render(float position)
		{
			float p = m_Duration > 0f ? EaseCurves.Evaluate(m_Ease, position / m_Duration) * m_Duration : position;
			for (int i = m_Items.Count - 1; i >= 0; i--)
			{
				Item item = m_Items[i];
				if (item.m_Tween != null && p < item.m_At && item.m_Tween.m_Time > 0f) item.m_Tween.Rewind();
			}
			foreach (Item item in m_Items.ToArray())
			{
				if (!m_Active) return;
				if (p < item.m_At) continue;
				if (item.m_Tween != null) item.m_Tween.SetTime(p - item.m_At);
				else if (!item.m_Fired) { item.m_Fired = true; Call(item.m_Callback); }
			}
		}

		internal override void OnNewLoop()
		{
			for (int i = m_Items.Count - 1; i >= 0; i--)
			{
				m_Items[i].m_Fired = false;
				m_Items[i].m_Tween?.Rewind();
			}
		}

		internal override void OnKilled()
		{
			foreach (Item item in m_Items)
			{
				if (item.m_Tween == null) continue;
				item.m_Tween.m_Active = false;
				Call(item.m_Tween.m_OnKill);
			}
		}
	}
}
