// Stand-in for UnityEngine.UI.ToggleGroup: at most one of its toggles is on (exactly one unless switching off is allowed).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ToggleGroup : UIBehaviour
	{
		[SerializeField] bool m_AllowSwitchOff;
		readonly List<Toggle> m_Toggles = new List<Toggle>();

		protected ToggleGroup() { }

		public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

		protected override void Start()
		{
			EnsureValidState();
			base.Start();
		}

		protected override void OnEnable()
		{
			EnsureValidState();
			base.OnEnable();
		}

		internal void NotifyToggleOn(Toggle toggle)
		{
			// A toggle not registered in this group is silently ignored here; Unity throws an
			// ArgumentException for it.
			if (!m_Toggles.Contains(toggle)) return;
			foreach (Toggle t in m_Toggles.ToArray())
				if (t != toggle) t.isOn = false;
		}

		internal void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
		internal void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }

		void EnsureValidState()
		{
			if (!allowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0)
			{
				m_Toggles[0].isOn = true;
				NotifyToggleOn(m_Toggles[0]);
			}
			Toggle[] on = ActiveToggles().ToArray();
			for (int i = 1; i < on.Length; i++) on[i].isOn = false;
		}

		internal bool AnyTogglesOn() { return m_Toggles.Find(t => t.isOn) != null; }
		IEnumerable<Toggle> ActiveToggles() { return m_Toggles.Where(t => t.isOn); }
		public Toggle GetFirstActiveToggle() { return ActiveToggles().FirstOrDefault(); }
	}
}
