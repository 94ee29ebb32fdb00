// Stand-in for UnityEngine.UI's layout groups and ContentSizeFitter: their settings kept as data; a horizontal or vertical
// group places its active children one after another, no sizes computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class LayoutGroup : UIBehaviour
	{
		[SerializeField] protected RectOffset m_Padding = new RectOffset();

		public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField] protected float m_Spacing;

		public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }

		// where Unity's canvas lays the group out (each frame here): its active children in sibling order from the top (the left)
		void LateUpdate()
		{
			bool vertical = this is VerticalLayoutGroup;
			float at = vertical ? m_Padding.top : m_Padding.left;
			foreach (Transform child in transform)
			{
				if (!child.gameObject.activeSelf) continue;
				float size = child is RectTransform rt ? (vertical ? rt.rect.height : rt.rect.width) : 100f;
				Vector3 p = child.localPosition;
				child.localPosition = vertical ? new Vector3(p.x, -at - size / 2, p.z) : new Vector3(at + size / 2, p.y, p.z);
				at += size + m_Spacing;
			}
		}
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		protected HorizontalLayoutGroup() { }
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		protected VerticalLayoutGroup() { }
	}

	public class GridLayoutGroup : LayoutGroup
	{
		[SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
		[SerializeField] protected Vector2 m_Spacing = Vector2.zero;

		protected GridLayoutGroup() { }

		public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
		public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
	}

	public class ContentSizeFitter : UIBehaviour
	{
		protected ContentSizeFitter() { }

		public virtual void SetLayoutHorizontal() { }
	}
}
