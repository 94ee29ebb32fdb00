// Stand-in for UnityEngine.EventSystems.EventSystem: the current selection, the input modules it ticks each frame, and raycasts
// over the UI graphics (a screen point inside a graphic's rectangle hits it; later in the hierarchy is on top), or the object
// the host points at (StandIn.InputState.PointAt).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();

		List<BaseInputModule> m_SystemInputModules = new List<BaseInputModule>();
		BaseInputModule m_CurrentInputModule;
		GameObject m_CurrentSelected;
		BaseEventData m_DummyData;

		GameObject m_FirstSelected;
		[SerializeField] bool m_sendNavigationEvents = true;
		[SerializeField] int m_DragThreshold = 10;

		protected EventSystem() { }

		public static EventSystem current
		{
			get { return s_EventSystems.Count > 0 ? s_EventSystems[0] : null; }
			set
			{
				int index = s_EventSystems.IndexOf(value);
				if (index < 0) return;
				s_EventSystems.RemoveAt(index);
				s_EventSystems.Insert(0, value);
			}
		}

		public bool sendNavigationEvents { get { return m_sendNavigationEvents; } set { m_sendNavigationEvents = value; } }
		internal int pixelDragThreshold { get { return m_DragThreshold; } }
		public BaseInputModule currentInputModule { get { return m_CurrentInputModule; } }
		public GameObject firstSelectedGameObject { get { return m_FirstSelected; } set { m_FirstSelected = value; } }
		public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
		public bool alreadySelecting { get; private set; }

		BaseEventData baseEventDataCache { get { return m_DummyData ?? (m_DummyData = new BaseEventData(this)); } }

		internal void UpdateModules()
		{
			GetComponents(m_SystemInputModules);
			m_SystemInputModules.RemoveAll(m => m == null || !m.IsActive());
		}

		public void SetSelectedGameObject(GameObject selected) { SetSelectedGameObject(selected, baseEventDataCache); }
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (alreadySelecting)
			{
				Debug.LogError("Attempting to select " + selected + "while already selecting an object.");
				return;
			}
			alreadySelecting = true;
			try
			{
				if (selected == m_CurrentSelected) return;
				ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
				m_CurrentSelected = selected;
				ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
			}
			finally { alreadySelecting = false; }
		}

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			Vector2 point = eventData.position;
			GameObject pointed = StandIn.InputState.Pointed;
			if (StandIn.InputState.PointsAtObject)
			{
				if (pointed != null && pointed.activeInHierarchy && !pointed.GetComponentsInParent<CanvasGroup>().Any(cg => !cg.blocksRaycasts))
					raycastResults.Add(new RaycastResult { gameObject = pointed, screenPosition = point, worldPosition = pointed.transform.position });
				return;
			}
			var hits = new List<(Graphic graphic, int[] order)>();
			foreach (Graphic g in Graphic.s_Active)
			{
				if (g == null || !g.raycastTarget || !g.isActiveAndEnabled) continue;
				Canvas canvas = g.canvas;
				RectTransformUtility.ScreenPointToLocalPointInRectangle(g.rectTransform, point, canvas != null ? canvas.worldCamera : null, out Vector2 local);
				// Only the rectangle is tested, so masks and other raycast filters that Unity's
				// GraphicRaycaster consults never remove a hit here.
				if (!g.rectTransform.rect.Contains(local)) continue;
				if (g.GetComponentsInParent<CanvasGroup>().Any(cg => !cg.blocksRaycasts)) continue;
				hits.Add((g, Order(g.transform)));
			}
			// Only the hierarchy place decides the order here, where Unity's raycasters also weigh
			// canvas sorting layers and orders and camera depth.
			hits.Sort((a, b) => Compare(b.order, a.order));
			for (int i = 0; i < hits.Count; i++)
				raycastResults.Add(new RaycastResult { gameObject = hits[i].graphic.gameObject, index = i, depth = hits.Count - i, screenPosition = point, worldPosition = hits[i].graphic.transform.position });
		}

		// the drawing order of a transform: its root's place among the objects, then the sibling index at each level
		static int[] Order(Transform t)
		{
			var order = new List<int>();
			for (; t.parent != null; t = t.parent) order.Insert(0, t.GetSiblingIndex());
			order.Insert(0, StandIn.World.GameObjects.IndexOf(t.gameObject));
			return order.ToArray();
		}

		static int Compare(int[] a, int[] b)
		{
			for (int i = 0; i < a.Length && i < b.Length; i++) if (a[i] != b[i]) return a[i].CompareTo(b[i]);
			return a.Length.CompareTo(b.Length);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			s_EventSystems.Add(this);
		}

		protected override void OnDisable()
		{
			if (m_CurrentInputModule != null)
			{
				m_CurrentInputModule.DeactivateModule();
				m_CurrentInputModule = null;
			}
			s_EventSystems.Remove(this);
			base.OnDisable();
		}

		void TickModules()
		{
			foreach (BaseInputModule module in m_SystemInputModules.ToArray())
				if (module != null) module.UpdateModule();
		}

		protected virtual void Update()
		{
			if (current != this) return;
			TickModules();

			bool changedModule = false;
			foreach (BaseInputModule module in m_SystemInputModules.ToArray())
			{
				if (module.IsModuleSupported() && module.ShouldActivateModule())
				{
					if (m_CurrentInputModule != module)
					{
						ChangeEventModule(module);
						changedModule = true;
					}
					break;
				}
			}
			if (m_CurrentInputModule == null)
			{
				foreach (BaseInputModule module in m_SystemInputModules.ToArray())
				{
					if (module.IsModuleSupported())
					{
						ChangeEventModule(module);
						changedModule = true;
						break;
					}
				}
			}
			if (!changedModule && m_CurrentInputModule != null) m_CurrentInputModule.Process();
		}

		void ChangeEventModule(BaseInputModule module)
		{
			if (m_CurrentInputModule == module) return;
			if (m_CurrentInputModule != null) m_CurrentInputModule.DeactivateModule();
			if (module != null) module.ActivateModule();
			m_CurrentInputModule = module;
		}

		public override string ToString() { return "Selected: " + currentSelectedGameObject; }
	}
}
