// Stand-in for UnityEngine.UI.ScrollRect: content, axes, inertia and velocity kept as data; a drag moves the content along the allowed axes.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[SerializeField] RectTransform m_Content;
		[SerializeField] bool m_Horizontal = true;
		[SerializeField] bool m_Vertical = true;
		[SerializeField] bool m_Inertia = true;
		[SerializeField] float m_DecelerationRate = 0.135f;
		[SerializeField] Scrollbar m_VerticalScrollbar;

		protected ScrollRect() { }

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
		public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
		public Vector2 velocity { get; set; }
		public Scrollbar verticalScrollbar { get { return m_VerticalScrollbar; } set { m_VerticalScrollbar = value; } }

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button == PointerEventData.InputButton.Left && IsActive()) velocity = Vector2.zero;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
			Vector2 delta = eventData.delta;
			if (!m_Horizontal) delta.x = 0;
			if (!m_Vertical) delta.y = 0;
			// The raw pointer delta moves the content with no bounds, elasticity or conversion
			// into canvas space. Nothing applies velocity afterwards, so inertia and
			// decelerationRate have no effect. Unity converts the pointer into local space and
			// runs inertia every frame.
			m_Content.anchoredPosition += delta;
		}

		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}
