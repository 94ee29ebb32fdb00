// Stand-in for DOTween's Ease and LoopType enums (the values the game uses), with the easing curves evaluated on 0..1.
using System;

namespace DG.Tweening
{
	/// <summary>
	/// The numeric values differ from DOTween's Ease, which begins with Unset and lists every
	/// curve, so an Ease stored as a number does not map across.
	/// </summary>
	public enum Ease
	{
		Linear, OutQuad, InOutSine,
		InQuart, OutQuart, InOutQuart,
		InCirc, OutCirc,
		InOutBack, InOutBounce,
	}

	public enum LoopType { Restart, Yoyo }

	internal static class EaseCurves
	{
		internal static float Evaluate(Ease ease, float t)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
				case Ease.InQuart: return (float)Math.Pow(t, 4);
				case Ease.OutQuart: return 1f - (float)Math.Pow(1f - t, 4);
				case Ease.InOutQuart: return t < 0.5f ? 8f * (float)Math.Pow(t, 4) : 1f - (float)Math.Pow(-2 * t + 2, 4) / 2f;
				case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
				case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
				case Ease.InOutBack:
				{
					const float s = 1.70158f * 1.525f;
					return t < 0.5f
						? (2 * t) * (2 * t) * ((s + 1) * 2 * t - s) / 2f
						: ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (2 * t - 2) + s) + 2f) / 2f;
				}
				case Ease.InOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2 * t)) / 2f : (1f + Bounce(2 * t - 1f)) / 2f;
				default: return 1f - (1f - t) * (1f - t);
			}
		}

		static float Bounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}
	}
}
