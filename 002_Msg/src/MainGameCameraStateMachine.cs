using System;
using Cinemachine;
using UnityEngine;

/// <summary>
/// The board camera: a normal and an explore virtual camera per CameraMode (index 4 is the camera
/// editor's), of which the one for the current mode and state is live.
/// </summary>
public class MainGameCameraStateMachine : MonoBehaviour
{
    public CinemachineVirtualCamera[] NormalCameras = new CinemachineVirtualCamera[0];
    public CinemachineVirtualCamera[] ExploreCameras = new CinemachineVirtualCamera[0];
    public CinemachineVirtualCamera defaultCamera;
    public Transform followTarget;
    public MainGameCameraTypes CurrentState;
    public CameraMode CurrentCameraMode;
    // Picked by mode and state, never set by a scene.
    [NonSerialized]
    public ExploreCameraController currentxploreCameraController;
    public bool isCameraMoveing;
    public bool ThrowDiceMoveing;
    public bool hasZoomed;
    public bool OnEditorMode;
    public bool canShowShopTrigger = true;

    private Transform lookAtTarget_;
    private float normalDampTime_;

    private void Awake()
    {
        // A scene gives one camera per mode plus the editor's; missing ones are made here.
        int count = Enum.GetValues(typeof(CameraMode)).Length + 1;
        this.NormalCameras = this.fillCameras(this.NormalCameras, "Normal", count);
        this.ExploreCameras = this.fillCameras(this.ExploreCameras, "Explore", count);
        if (this.defaultCamera == null)
        {
            this.defaultCamera = this.fillCameras(new CinemachineVirtualCamera[0], "Default", 1)[0];
        }
    }

    public void BindFollowTarget(Transform target)
    {
        this.followTarget = target;
    }

    public void BindLookAtTarget(Transform target)
    {
        this.lookAtTarget_ = target;
    }

    public void ChangeCameraMode(CameraMode mode)
    {
        this.CurrentCameraMode = mode;
        this.ForceUpdateCameraModeAndState();
    }

    public void ChangeToNormalState()
    {
        this.CurrentState = MainGameCameraTypes.Normal;
        this.ForceUpdateCameraModeAndState();
    }

    public void ChangeToExploreMapState()
    {
        this.CurrentState = MainGameCameraTypes.ExploreMap;
        this.hasZoomed = false;
        this.ForceUpdateCameraModeAndState();
    }

    /// <summary>
    /// Turns on the camera for the current mode and state and picks its explore controller.
    /// </summary>
    public void ForceUpdateCameraModeAndState()
    {
        int mode = (int)this.CurrentCameraMode;
        bool explore = this.IsOnAnyExploreView();
        for (int i = 0; i < this.NormalCameras.Length; i++)
        {
            this.NormalCameras[i].gameObject.SetActive(!explore && i == mode);
        }

        for (int i = 0; i < this.ExploreCameras.Length; i++)
        {
            this.ExploreCameras[i].gameObject.SetActive(explore && i == mode);
        }

        this.currentxploreCameraController = this.ExploreCameras[mode].gameObject.GetComponentSafe<ExploreCameraController>();
    }

    public bool IsOnAnyNormalView()
    {
        return this.CurrentState == MainGameCameraTypes.Normal;
    }

    public bool IsOnAnyExploreView()
    {
        return this.CurrentState >= MainGameCameraTypes.PrepareGoXplore;
    }

    public void SetNormalCameraDampTime(float time)
    {
        this.normalDampTime_ = time;
    }

    /// <summary>
    /// After a throw the explore camera pulls up to its highest zoom step.
    /// </summary>
    public void SetNormalExploreTopViewAfterThrowDice()
    {
        float[] steps = GameMainParameter.Instance.CameraZoomStep;
        float y = steps[steps.Length - 1] - this.currentxploreCameraController.GetTraceOffsetPosition().y;
        this.currentxploreCameraController.AddTraceOffsetPosition(Vector3.up * y, true);
        DRAGameMaster.Instance.cameraStep = steps.Length - 1;
    }

    private CinemachineVirtualCamera[] fillCameras(CinemachineVirtualCamera[] cameras, string name, int count)
    {
        if (cameras.Length >= count)
        {
            return cameras;
        }

        var filled = new CinemachineVirtualCamera[count];
        for (int i = 0; i < count; i++)
        {
            filled[i] = i < cameras.Length ? cameras[i] : new GameObject(name + i).AddComponent<CinemachineVirtualCamera>();
            filled[i].transform.SetParent(this.transform, false);
        }

        return filled;
    }
}
