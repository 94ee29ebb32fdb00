// Stand-in for UnityEngine.RectTransformUtility: screen points to rectangle-local points as plain math.
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = screenPoint;
			if (cam != null) world = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam.transform.InverseTransformPoint(rect.position).z));
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
