/*
 * Points on-screen arrows toward target transforms that lie off screen, recomputed every
 * LateUpdate against the bound camera. ShowArrowMarker supplies the targets and either takes one
 * pooled Image per target or, in four-direction mode, uses four fixed edge images.
 * CloearAllArrowMarker returns the pooled images and hides the canvas. BindRenderCamera must run
 * before anything is drawn. The canvas group's alpha is the visibility switch, which ShowEnable
 * forces to 0 while the character moves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OffScreenArrowMarker : MonoBehaviour
{
    public static OffScreenArrowMarker Instance;

    public Camera mainCamera;

    public PoolBehaviour UiArrowPoolObject;

    public bool AllowShowAllArrowMarker;
    public List<Transform> IkuseiMasuHintArrows = new List<Transform>();
    /// <summary>
    /// One pooled Image per target, filled by ShowArrowMarker; LateUpdate indexes it by each target
    /// and abandons the frame if a mapped Image is null.
    /// </summary>
    public Dictionary<Transform, Image> UiArrows = new Dictionary<Transform, Image>();

    public CanvasGroup canvasGroup;

    public float ArrowDistanceToEdge = 45f;
    
    public Transform cameraFollower;
    public bool onlyShowFourDirection;

    /// <summary>
    /// Helper transform used only to read a rotation back as Euler angles.
    /// </summary>
    public Transform rotationChecker;
    public Image UpDirection;
    public Image DownDirection;
    public Image LeftDirection;
    public Image RightDirection;

    bool forceCenterMarkOn;
    public Image CenterMark;
    public void Start()
    {
        Instance = this;
    }

    public void BindRenderCamera(Camera camera)
    {
        mainCamera = camera;
        cameraFollower = DRAGameMaster.Instance.CameraFollowAndAimTarget;
    }

    private void LateUpdate()
    {
        if (!AllowShowAllArrowMarker)
            return;
        if (mainCamera == null)
            return;
        // In four-direction mode there are no per-target images, so the loop runs even with an
        // empty dictionary.
        if(!onlyShowFourDirection && UiArrows.Count == 0)
            return;
        
        int arrowCount = IkuseiMasuHintArrows.Count;

        bool showUp = false;
        bool showDown = false;
        bool showRight = false;
        bool showLeft = false;
        
        for (int i = 0; i < arrowCount; i++)
        {
            Vector3 targetPosition = IkuseiMasuHintArrows[i].position;

            Vector3 screenPos = mainCamera.WorldToScreenPoint(targetPosition);

            Vector3 screenCenter = new Vector3(Screen.width, Screen.height) / 2;
            Image currentArrow = null;
            if (!onlyShowFourDirection)
            {
                currentArrow = UiArrows[IkuseiMasuHintArrows[i]];

                if (currentArrow == null) return;
            }

            Vector3 screenCenterToPosition = screenPos;
            screenCenterToPosition.z = 0;
            Vector3 screenCenterToArrow = screenCenterToPosition - screenCenter;
            float dist = Vector3.Distance(targetPosition, cameraFollower.position);

            // A point behind the camera projects mirrored through the centre, so the offset is
            // flipped to point toward the target.
            if (screenPos.z < 0)
            {
                screenCenterToArrow *= -1f;
            }

            // Only off-screen targets get a rotated, edge-placed arrow; on-screen ones have theirs
            // hidden.
            if (screenPos.x > Screen.width || screenPos.x < 0 || screenPos.y > Screen.height || screenPos.y < 0)
            {
                Quaternion rot = Quaternion.FromToRotation(Vector3.up, screenCenterToArrow);
                rotationChecker.rotation = rot;
                float rotValue = rotationChecker.localEulerAngles.z;

                if (currentArrow)
                {
                    currentArrow.enabled = true;
                    currentArrow.transform.rotation = rot;
                }
                // The angle runs counter-clockwise from screen up: about 90 is left, 180 down, 270
                // right.
                if (onlyShowFourDirection)
                {
                    if (rotValue > 240 && rotValue < 300)
                    {
                        showRight = true;
                    }
                    if (rotValue > 60 && rotValue < 120)
                    {
                        showLeft = true;
                    }
                    if ((rotValue < 60 && rotValue > 0) || (rotValue > 300 && rotValue < 360))
                    {
                        showUp = true;
                    }
                    if (rotValue > 120 && rotValue < 240 )
                    {
                        showDown = true;
                    }
                }

                Vector3 arrowDir = screenCenterToArrow.normalized;
                // Avoids dividing by zero below for a purely horizontal or vertical direction.
                if (arrowDir.x == 0)
                    arrowDir.x = 0.01f;
                if (arrowDir.y == 0)
                    arrowDir.y = 0.01f;

                // Stretches the direction until it meets the vertical or the horizontal screen
                // edge, and the shorter stretch is where the ray leaves the screen. On 1920x1080
                // with direction (0.8, 0.6) the lengths are 1200 and 900, so the point is (960,
                // 540) + (720, 540) = (1680, 1080), clamped below to (1680, 1035).
                Vector3 maxXExpand = arrowDir * (screenCenter.x / Mathf.Abs(arrowDir.x));
                Vector3 maxYExpand = arrowDir * (screenCenter.y / Mathf.Abs(arrowDir.y));

                if (maxXExpand.sqrMagnitude < maxYExpand.sqrMagnitude)
                {
                    screenPos = screenCenter + maxXExpand;
                }
                else
                {
                    screenPos = screenCenter + maxYExpand;
                }
            }
            else
            {
                if (currentArrow)
                {
                    currentArrow.enabled = false;
                }
            }

            // Keeps every arrow, on screen or not, at least this many pixels inside the screen.
            float arrowDistanceToEdge = ArrowDistanceToEdge;
            screenPos.z = 0;
            screenPos.x = Mathf.Clamp(screenPos.x, arrowDistanceToEdge, Screen.width - arrowDistanceToEdge);
            screenPos.y = Mathf.Clamp(screenPos.y, arrowDistanceToEdge, Screen.height - arrowDistanceToEdge);

            if (currentArrow)
                currentArrow.transform.position = screenPos;
        }
        if (onlyShowFourDirection)
        {
            RightDirection.enabled = showRight;
            LeftDirection.enabled = showLeft;
            UpDirection.enabled = showUp;
            DownDirection.enabled = showDown;
        }
    }

    #region Arrow Control

    public void ShowArrowMarker(List<Transform> markTargets)
    {
        // Clearing first hides the canvas; four-direction mode shows it again below.
        CloearAllArrowMarker();
        // The caller's list is stored, not copied.
        IkuseiMasuHintArrows = markTargets;

        if (!onlyShowFourDirection)
        {
            for (int i = 0; i < IkuseiMasuHintArrows.Count; i++)
            {
                Image imgTemp = UiArrowPoolObject.LoadOrCreate().GetComponent<Image>();
                if (!UiArrows.ContainsKey(IkuseiMasuHintArrows[i]))
                    UiArrows.Add(IkuseiMasuHintArrows[i], imgTemp);
            }
        }
        else 
        {
            ShowEnable(true);
        }
        AllowShowAllArrowMarker = true;
    }

    public void CloearAllArrowMarker()
    {
        AllowShowAllArrowMarker = false;
        IkuseiMasuHintArrows = new List<Transform>();
        if (UiArrows.Count > 0)
        {
            foreach (var item in UiArrows)
            {
                UiArrowPoolObject.Release(item.Value.gameObject);
            }
            UiArrows.Clear();
        }
        ShowEnable(false);
    }

    /// <summary>
    /// Hides the canvas while the character is moving, whatever isEnable says; otherwise true gives
    /// alpha 1 and false alpha 0.
    /// </summary>
    public void ShowEnable(bool isEnable)
    {
        if (DRAGameMaster.Instance.isCharacterMoveing)
        {
            canvasGroup.alpha = 0;
            return;
        }
        canvasGroup.alpha = System.Convert.ToInt32(isEnable);
    }

    /// <summary>
    /// Does nothing without a game master; shows the canvas only while canMoveAmount is positive.
    /// </summary>
    public void SetShowEnableWithCache(bool isEnable)
    {
        if (DRAGameMaster.Instance)
        {
            if (DRAGameMaster.Instance.canMoveAmount > 0)
                canvasGroup.alpha = System.Convert.ToInt32(isEnable); 
            else
                canvasGroup.alpha = 0;
        }
    }
    public void ForceMarkVisable()
    {
        forceCenterMarkOn = true;
    }
    public void StopForceMarkVisable()
    {
        forceCenterMarkOn = false;
    }
    /// <summary>
    /// While the mark is forced on, a request to hide it is ignored unless forceClose is set.
    /// </summary>
    public void SetMoveCenterMarkEnable(bool isEnable,bool forceClose = false)
    {
        if(CenterMark != null)
        {
            if (forceCenterMarkOn && !isEnable && !forceClose)
                return;
            CenterMark.enabled = isEnable;
        }
    }
    #endregion

}
