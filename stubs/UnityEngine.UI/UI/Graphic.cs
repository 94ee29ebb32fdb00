// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic: colour, material and raycast target kept as data, nothing drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		internal static readonly List<Graphic> s_Active = new List<Graphic>();
		static Material s_DefaultUI;
		static Texture2D s_WhiteTexture;

		[SerializeField] protected Material m_Material;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;

		protected Graphic() { }

		static Material defaultGraphicMaterial { get { return s_DefaultUI ?? (s_DefaultUI = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" }); } }

		/// <summary>
		/// Only stores the value; Unity's setter also marks the vertices dirty so that the graphic
		/// is rebuilt in the new colour.
		/// </summary>
		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public virtual Material material { get { return m_Material != null ? m_Material : defaultGraphicMaterial; } set { m_Material = value; } }
		public virtual Texture mainTexture { get { return s_WhiteTexture ?? (s_WhiteTexture = new Texture2D(4, 4) { name = "UnityWhite" }); } }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		public virtual void SetNativeSize() { }

		protected override void OnEnable()
		{
			base.OnEnable();
			s_Active.Add(this);
		}

		protected override void OnDisable()
		{
			s_Active.Remove(this);
			base.OnDisable();
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
		[SerializeField] bool m_Maskable = true;

		public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
	}
}
