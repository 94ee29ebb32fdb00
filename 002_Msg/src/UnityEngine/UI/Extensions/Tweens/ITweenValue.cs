/*
 * Tween target contract that applies a progress value and reports duration, time-scale use,
 * validity and completion.
 */
using RSG;

namespace UnityEngine.UI.Extensions.Tweens
{
	internal interface ITweenValue
	{
		void TweenValue(float floatPercentage);

		bool ignoreTimeScale
		{
			get;
		}

		float duration
		{
			get;
		}

		bool ValidTarget();

		void Finished();
	}
}
