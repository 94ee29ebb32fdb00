// Stand-in for UnityEngine.UI.Slider: the value clamped to its range; a change fires onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		[SerializeField] float m_MinValue = 0f;
		[SerializeField] float m_MaxValue = 1f;
		[SerializeField] protected float m_Value;
		[SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

		protected Slider() { }

		public virtual float value
		{
			get { return m_Value; }
			set
			{
				// Unlike Unity's setter, there is no whole-number rounding and no handle or fill
				// update.
				float newValue = Mathf.Clamp(value, m_MinValue, m_MaxValue);
				if (m_Value == newValue) return;
				m_Value = newValue;
				m_OnValueChanged.Invoke(newValue);
			}
		}
		public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
	}
}
