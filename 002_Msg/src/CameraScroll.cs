using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Scrolls the board camera by moving its follow target over the map.
/// </summary>
public class CameraScroll : MonoBehaviour
{
    private Vector3 lastPosition_;
    private Vector2 slide_;
    private float slideEnd_;

    // The right stick's step, called once per RAxisCanDoWaitTime while held: the speed setting per second held.
    public void OnButton(Vector2 axis)
    {
        this.Move(axis * DRAGameMaster.Instance.SGPC.RAxisCanDoWaitTime);
    }

    // Touch mode: a drag pressed on no UI button moves the view by the drag (in screen heights) at GameCameraScrollSpeed,
    // in the explore view with no pop view (both read by AnyPopView), the board built and in no square's event (its
    // Player's onMasuEvent) and the piece not moving, and its last step slides on, slowing, for GameCameraScrollDumpDuration
    // after the release, until a new press.
    public void Update()
    {
        var main = GameMainParameter.Instance;
        if (Input.GetMouseButtonDown(0))
        {
            this.slideEnd_ = 0f;
        }
        else if (GameSetting.IsTouchMode && Input.GetMouseButton(0)
            && ((CustomStandaloneInputModule)EventSystem.current.currentInputModule).GetPointData().pointerPress == null)
        {
            this.slide_ = (Input.mousePosition - this.lastPosition_) / Screen.height * main.GameCameraScrollSpeed;
            this.slideEnd_ = Time.time + main.GameCameraScrollDumpDuration;
        }

        this.lastPosition_ = Input.mousePosition;
        if (Time.time < this.slideEnd_ && !DRAGameMaster.Instance.AnyPopView() && !DRAGameMaster.Instance.isCharacterMoveing
            && DRAGameMaster.Instance.Player != null && !DRAGameMaster.Instance.Player.onMasuEvent)
        {
            this.Move(this.slide_ * (this.slideEnd_ - Time.time) / main.GameCameraScrollDumpDuration);
        }
    }

    private void Move(Vector2 step)
    {
        Vector3 direction = GameMainParameter.Instance.GameCameraScrollDirection;
        DRAGameMaster.Instance.CameraFollowAndAimTarget.position += new Vector3(step.x * direction.x, 0f, step.y * direction.z);
    }
}
