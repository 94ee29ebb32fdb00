// Stand-in for GabrielBigardi.SpriteAnimator.Slider: coroutines that move a transform over time, put it back, then call back.
using System;
using System.Collections;
using UnityEngine;

namespace GabrielBigardi.SpriteAnimator
{
	public static class Slider
	{
		const float SlideDistance = 30f;
		const float SlideTime = 0.15f;
		const float BounceTime = 0.25f;

		/// <summary>Slides the transform sideways, bounces it back to where it was, then calls back.</summary>
		public static IEnumerator SlideAndBounceRx(Transform target, Action onComplete)
		{
			Vector3 start = target.localPosition;
			Vector3 end = start + Vector3.right * SlideDistance;
			for (float t = 0f; t < SlideTime; t += Time.deltaTime)
			{
				target.localPosition = Vector3.Lerp(start, end, t / SlideTime);
				yield return null;
			}
			for (float t = 0f; t < BounceTime; t += Time.deltaTime)
			{
				target.localPosition = Vector3.Lerp(end, start, t / BounceTime);
				yield return null;
			}
			target.localPosition = start;
			onComplete?.Invoke();
		}

		/// <summary>Slides and bounces the transform the given number of times, each by the distance scale, within the duration, then calls back. The curve is not read.</summary>
		public static IEnumerator SlideAndBounceRx(Transform target, Action onComplete, int times, float duration, AnimationCurve curve, float distanceScale)
		{
			Vector3 start = target.localPosition;
			Vector3 end = start + Vector3.right * (SlideDistance * distanceScale);
			float half = duration / Mathf.Max(times, 1) / 2f;
			for (int i = 0; i < times; i++)
			{
				for (float t = 0f; t < half * 2f; t += Time.deltaTime)
				{
					target.localPosition = Vector3.Lerp(start, end, Mathf.PingPong(t / half, 1f));
					yield return null;
				}
			}
			target.localPosition = start;
			onComplete?.Invoke();
		}

		/// <summary>Shakes the transform from side to side by the amplitude for the duration, puts it back, then calls back.</summary>
		public static IEnumerator HurtNRx(Transform target, Action onComplete, float amplitude, float duration)
		{
			Vector3 start = target.localPosition;
			int side = 1;
			for (float t = 0f; t < duration; t += Time.deltaTime)
			{
				target.localPosition = start + Vector3.right * (amplitude * side);
				side = -side;
				yield return null;
			}
			target.localPosition = start;
			onComplete?.Invoke();
		}
	}
}
