// Stand-in for DOTween's static DOTween class: makes tweens and sequences, kills them, and advances them every frame.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Kill here compares only each tween's target, so a tween tagged with an id is never matched
	/// by that id, whereas DOTween.Kill also kills the tweens whose id equals the argument.
	/// </summary>
	public static class DOTween
	{
		static readonly List<Tween> s_Tweens = new List<Tween>();
		static TweenDriver s_Driver;

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
		}
		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return Add(new ValueTweener<int>(getter, setter, endValue, duration, (a, b, t) => (int)System.Math.Round(a + (b - a) * (double)t)));
		}
		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return Add(new ValueTweener<Color>(getter, setter, endValue, duration, (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t)));
		}

		public static Sequence Sequence() { return Add(new Sequence()); }

		/// <summary>Kills the playing tweens whose target is the given object; returns how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in s_Tweens.ToArray())
			{
				if (!t.m_Active || !(ReferenceEquals(t.m_Target, targetOrId) || targetOrId != null && targetOrId.Equals(t.m_Target))) continue;
				t.KillNow(complete);
				count++;
			}
			return count;
		}

		/// <summary>Kills every tween at once, without callbacks.</summary>
		public static void Clear(bool destroy = false)
		{
			// The destroy argument is ignored here; in DOTween, Clear(true) also destroys the
			// DOTween object and resets its initialization.
			foreach (Tween t in s_Tweens.ToArray()) t.m_Active = false;
			s_Tweens.Clear();
		}

		internal static T Add<T>(T tween) where T : Tween
		{
			Driver();
			s_Tweens.Add(tween);
			return tween;
		}

		static TweenDriver Driver()
		{
			if (s_Driver == null)
			{
				var go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				s_Driver = go.AddComponent<TweenDriver>();
			}
			return s_Driver;
		}

		internal static void Remove(Tween tween) { s_Tweens.Remove(tween); }

		internal static Coroutine WaitFor(Tween tween)
		{
			return Driver().StartCoroutine(WaitRoutine(tween));
		}

		static IEnumerator WaitRoutine(Tween tween)
		{
			while (tween.m_Active && !tween.m_Complete) yield return null;
		}

		internal static void Update()
		{
			foreach (Tween t in s_Tweens.ToArray())
				t.Advance(t.m_IsIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
		}

		internal static void OnDriverDestroyed(TweenDriver driver)
		{
			if (s_Driver != driver) return;
			s_Driver = null;
			Clear();
		}
	}

	/// <summary>The hidden object whose Update advances every tween.</summary>
	internal sealed class TweenDriver : MonoBehaviour
	{
		void Update() { DOTween.Update(); }
		void OnDestroy() { DOTween.OnDriverDestroyed(this); }
	}
}
