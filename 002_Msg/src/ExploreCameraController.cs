using Cinemachine;
using UnityEngine;

/// <summary>
/// The explore camera of one camera mode: its offset from the follow target is the zoom.
/// </summary>
public class ExploreCameraController : MonoBehaviour
{
    public bool FollowMode;

    private CinemachineTransposer transposer_;

    public bool IsCanGetTraceOffsetPosition()
    {
        return this.transposer() != null;
    }

    public Vector3 GetTraceOffsetPosition()
    {
        return this.transposer().m_FollowOffset;
    }

    /// <summary>
    /// With clamp, the height stays between CameraZoomMin and CameraZoomMax.
    /// </summary>
    public void AddTraceOffsetPosition(Vector3 value, bool clamp)
    {
        Vector3 offset = this.transposer().m_FollowOffset + value;
        if (clamp)
        {
            offset.y = Mathf.Clamp(offset.y, GameMainParameter.Instance.CameraZoomMin, GameMainParameter.Instance.CameraZoomMax);
        }

        this.transposer().m_FollowOffset = offset;
    }

    public void SetTraceOffsetPosition(Vector3 value)
    {
        this.transposer().m_FollowOffset = value;
    }

    public void DoUpdate()
    {
        this.transform.position = DRAGameMaster.Instance.CameraFollowAndAimTarget.position + this.GetTraceOffsetPosition();

        // The shop shortcut shows while the main camera looks at an equipment shop square, and goes when it looks away.
        Transform eye = DRAGameMaster.Instance.mainCamera.transform;
        if (DRAGameMaster.Instance.mainGameCameraStateMachine.canShowShopTrigger
            && Physics.Raycast(new Ray(eye.position, eye.forward), out RaycastHit hit, 300, LayerMask.GetMask("ShopMasuTrigger")))
        {
            ShopMasuTrigger.CurrentShowTrigger = hit.collider.GetComponent<ShopMasuTrigger>();
            TalentPlanGame.Instance.ShowShopShorCut(ShopMasuTrigger.CurrentShowTrigger.island);
        }
        else if (ShopMasuTrigger.CurrentShowTrigger != null)
        {
            ShopMasuTrigger.CurrentShowTrigger = null;
            TalentPlanGame.Instance.CloseShopShortCut();
        }
    }

    private CinemachineTransposer transposer()
    {
        if (this.transposer_ == null)
        {
            this.transposer_ = this.GetComponent<CinemachineVirtualCamera>().GetCinemachineComponent<CinemachineTransposer>();
        }

        return this.transposer_;
    }
}
