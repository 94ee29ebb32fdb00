using UnityEngine;

/// <summary>
/// Scrolls the board camera by moving its follow target over the map.
/// </summary>
public class CameraScroll : MonoBehaviour
{
    public void OnButton(Vector2 axis)
    {
        Vector3 direction = GameMainParameter.Instance.GameCameraScrollDirection;
        DRAGameMaster.Instance.CameraFollowAndAimTarget.position += new Vector3(axis.x * direction.x, 0f, axis.y * direction.z) * Time.deltaTime;
    }
}
