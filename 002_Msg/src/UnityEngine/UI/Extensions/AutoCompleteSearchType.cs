/*
 * Two search strategies: ArraySort is 0 and Linq is 1.
 */
namespace UnityEngine.UI.Extensions
{
	public enum AutoCompleteSearchType
	{
		ArraySort,
		Linq
	}
}
