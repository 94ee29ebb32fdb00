/*
 * Contract for a selectable object: selected and preSelected flags plus a read-only Transform.
 */
namespace UnityEngine.UI.Extensions
{
	public interface IBoxSelectable
	{
		bool selected
		{
			get;
			set;
		}

		bool preSelected
		{
			get;
			set;
		}

		Transform transform
		{
			get;
		}
	}
}
