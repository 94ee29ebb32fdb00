/*
 * Drives the scene cameras from each CameraList message. Awake caches the post-effect components
 * and creates one render texture per target camera. doRender then sizes the 2D orthographic
 * cameras, chooses panic mode from the first entry, and poses up to three 3D cameras from the
 * entries. In panic or hanron mode each 3D camera's image is also drawn on a quad whose corners
 * come from the entry's display coordinates. fovAdjustValue, the last*x cache and the mode flags
 * carry state between doRender calls. Touch hit tests and the offscreen texture are forwarded to
 * touchMaterialRender_.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Msg;
using System;

/// <summary>
/// Camera3D needs at least four cameras, because doRender indexes 0 to 3. RenderCamera3D and
/// RenderMesh need at least three entries for the split-screen quads.
/// </summary>
public class CameraManager : RenderManager<CameraManager, CameraList>
{
    /// <summary>
    /// When true, doRender logs every message entry as one string and, in panic or hanron mode, the
    /// four quad vertices before they are replaced.
    /// </summary>
    public static bool LogEnabled = false;
    public static bool PostEffectLogEnabled = false;

    [SerializeField]
    private Dictionary<int, string> cameraList_ = new Dictionary<int, string>();
    /// <summary>
    /// Awake gives each camera here its own render texture and gives the same texture to
    /// PanicCameras at that index, so PanicCameras must have at least as many entries.
    /// </summary>
    [SerializeField]
    private Camera[] m_camera3dRenderTextureTargets;
    RenderTexture[] m_camera3dRenderTextures;

    public Camera[] Camera3D;
    public Camera Camera2D;
    public Camera Camera2DBg;
    public Camera Camera3DOffscreen;
    public Camera CameraSprite3D;
    public Camera Camera3Dminigame;
    public Camera CameraTextView;
    public TouchMaterialRender touchMaterialRender_;

    public GameObject[] RenderCamera3D;
    public MeshRenderer[] RenderMesh;
    /// <summary>
    /// Recomputed on every non-empty doRender from the first entry. It is true when that entry is
    /// camera 0 and its Screen0X is not -960.
    /// </summary>
    public bool IsPanicMode = false;

    /// <summary>
    /// Read by doRender alongside IsPanicMode to enable the quad projection and ObjSeparateCamera.
    /// </summary>
    public bool IsHanronMode = false;

    public GameObject[] PanicCameras = new GameObject[4];

    private Vector3 camera2dTopLeft_;
    private Vector3 camera2dBottomRight_;

    /// <summary>
    /// Quad scale in world units: 1920x1080 gives 1.92 by 1.08. Applied to RenderMesh as x and z,
    /// both negated.
    /// </summary>
    private Vector2 m_scale = Vector2.zero;
    /// <summary>
    /// Always about (9.6, 5.4), since the screen size cancels out of the Awake formula.
    /// </summary>
    private Vector2 m_screenOffset = Vector2.zero;


    public GameObject ObjSeparateCamera;

    /// <summary>
    /// Multiplier that turns the message's FovY into the Unity field of view for cameras 0 to 2. It
    /// is 0.625 from Awake and is updated by doRender only when screen info exists.
    /// </summary>
    private float fovAdjustValue;
    /// <summary>
    /// Display X values from the last camera-0 entry that was applied. Entries with CamNo above 0
    /// and Priority above -1 are skipped while all four of their Display X values match these.
    /// </summary>
    private float last0x;
    private float last1x;
    private float last2x;
    private float last3x;


    protected override void Awake()
    {
        base.Awake();

        // CameraPostEffect is camera 0's component, and CameraPostEffects holds each Camera3D's
        // component at the same index.
        CameraPostEffect = Camera3D[0].GetComponent<CameraPostEffect>();
        CameraPostEffect[] effList = new CameraPostEffect[Camera3D.Length];
        for (int i=0; i< Camera3D.Length; i++)
        {
            effList[i] = Camera3D[i].GetComponent<CameraPostEffect>();
        }
        CameraPostEffects = effList;

        fovAdjustValue = 0.625f;

        m_camera3dRenderTextures = new RenderTexture[m_camera3dRenderTextureTargets.Length];
        for (int i = 0; i < m_camera3dRenderTextureTargets.Length; i++)
        {
            // Dimensions of 1920 by 1080 or more are cut to two thirds. For example, 2560x1440
            // gives 1706x960, while 1600x900 is kept as is.
            int width = Screen.width < 1920 ? Screen.width : (int)(Screen.width * 0.6666667f);
            int height = Screen.height < 1080 ? Screen.height : (int)(Screen.height * 0.6666667f);

            // 24-bit depth, 16-bit RGB565 colour and 2x multisampling.
            RenderTexture renderTexture = new RenderTexture(width, height, 24, RenderTextureFormat.RGB565);
            renderTexture.antiAliasing = 2;
            m_camera3dRenderTextures[i] = renderTexture;
            m_camera3dRenderTextureTargets[i].targetTexture = m_camera3dRenderTextures[i];
            PanicCameras[i].GetComponent<Camera>().targetTexture = m_camera3dRenderTextures[i];
        }

        float width2 = Screen.width;
        float height2 = Screen.height;
        // If either dimension is below full HD, both are replaced by 1920x1080, so the quad scale
        // never drops below 1.92 by 1.08.
        if (width2 < 1920f || height2 < 1080f)
        {
            width2 = 1920f;
            height2 = 1080f;
        }

        m_scale.x = width2 * 0.001f;
        m_scale.y = height2 * 0.001f;

        // width2 * 0.005 * (1920 / width2) reduces to 1920 * 0.005 = 9.6, and the y value reduces
        // to 5.4.
        m_screenOffset.x = width2 * 0.005f * (1920f / width2);
        m_screenOffset.y = height2 * 0.005f * (1080f / height2);
    }


    public Vector2 GetCaptureTextureSize()
    {
        // Both results use integer arithmetic, multiplying before dividing. A UiFullWidth of 1960
        // gives 1920, and the height comes back unchanged.
        var resolutioninfo = CamScaler.CurrentScreenInfo;

        int UiWidthm = resolutioninfo.UiFullWidth * 1920 / 1960;
        int UiHeight = resolutioninfo.UiFullHeight * 1080 / 1080;

        return new Vector2(UiWidthm, UiHeight);
    }



    /// <summary>
    /// Applies one frame's CameraList. The orthographic size is updated even when the list is
    /// empty, but the camera activation, panic flag and quad updates only run when there is at
    /// least one entry.
    /// </summary>
    protected override void doRender(CameraList mes)
    {
        if (CamScaler.CurrentScreenInfo != null)
        {
            var aspect = CamScaler.CurrentScreenInfo.AspectRatio;
            float cameraSize;
            // An aspect of 0.5625 or less (9:16) uses a fixed size of 5.4 and an FOV factor of
            // 0.625.
            if (aspect <= 0.5625f)
            {
                cameraSize = 5.4f;
                fovAdjustValue = 0.625f;
            }
            else
            {
                // Multiplying by 1f first keeps the division in floating point. When UiFullHeight
                // equals MaxHeight, the result is 272 / 50 = 5.44, divided by 1.0074075, which
                // gives 5.4. This matches the narrow-aspect value.
                cameraSize = 1f * CamScaler.CurrentScreenInfo.UiFullHeight / CamScaler.MaxHeight * 272f / 50.0f / 1.0074075f;
                fovAdjustValue = 0.79999995f;
            }

            Camera2D.orthographicSize = cameraSize;
            Camera2DBg.orthographicSize = cameraSize;
        }

        if (mes.Camera.Count == 0)
        {
            return;
        }
        if (LogEnabled)
        {
            var debugString = new StringBuilder();
            debugString.AppendLine(string.Format("[CameraManager] count:{0}", mes.Camera.Count));
            for (int i = 0; i < mes.Camera.Count; i++)
            {
                var type = mes.Camera[i];
                // Enum.GetName returns null for numbers with no member, and string.Format prints
                // null as empty text, so unknown values log as blanks.
                var typeName = Enum.GetName(typeof(eGameCameraNo), type.CamNo);
                var camTypeName = Enum.GetName(typeof(CameraType), type.CamType);
                debugString.AppendLine(string.Format("sortNo:{0} no:{1} [{2}] type:({3}){4} mat:{5} screen:{6},{7},{8},{9},{10},{11},{12},{13} display:{14},{15},{16},{17},{18},{19},{20},{21}"
                    , type.Header.SortOrderNo
                    , typeName
                    , type.Priority
                    , type.CamType
                    , camTypeName
                    , type.Mat.Count
                    , type.Screen0X
                    , type.Screen0Y
                    , type.Screen1X
                    , type.Screen1Y
                    , type.Screen2X
                    , type.Screen2Y
                    , type.Screen3X
                    , type.Screen3Y
                    , type.Display0X
                    , type.Display0Y
                    , type.Display1X
                    , type.Display1Y
                    , type.Display2X
                    , type.Display2Y
                    , type.Display3X
                    , type.Display3Y));

            }
            Debug.Log(debugString);
        }


        // Cameras 1 to 3 start every frame inactive and are switched on again only by a matching
        // entry below. Camera 0 keeps its state from the previous frame.
        for (int i = 1; i <= 3; ++i)
        {
            (Camera3D[i].gameObject).SetActiveEx(false);
        }

        if (mes.Camera[0].CamNo == (int)eGameCameraNo.GAME_CAMERA_NO0 && mes.Camera[0].Screen0X != -960)
        {
            IsPanicMode = true;
        }
        else
        {
            IsPanicMode = false;
        }


        // All PanicCameras follow the flag together, whatever their count.
        for (int i = 0; i < PanicCameras.Length; ++i)
        {
            PanicCameras[i].SetActiveEx(IsPanicMode);
        }

        for (int i = 0; i < mes.Camera.Count; ++i)
        {
            var camerainfo = mes.Camera[i];

            // An entry goes on to the camera code if its CamNo is 0 or below, if its Priority is
            // -1 or below, or if any Display X differs from the cached camera-0 values. Otherwise
            // it is skipped.
            if (camerainfo.CamNo <= 0)
            {

            }
            else if (camerainfo.Priority <= -1)
            {
                
            }
            else if(camerainfo.Display0X != last0x 
                || camerainfo.Display1X != last1x 
                || camerainfo.Display2X != last2x
                || camerainfo.Display3X != last3x)
            {
                
            }
            else
            {
                continue;
            }

            if (MonoSingleton<AppBrowser>.Instance.CurtainManager.IsSaiban && !IsPanicMode && !IsHanronMode && camerainfo.CamNo > 0 && camerainfo.Priority == -1)//咎人ONI集合の時は御祓い背景以外は描画しない(3Dで試験管等を再生するため)
            {
                continue;
            }

            // Camera 0 is applied only when PositionX is non-zero. Cameras 1 and 2 check the
            // Enable flag instead.
            if (camerainfo.CamNo == (int)eGameCameraNo.GAME_CAMERA_NO0 && camerainfo.CamType == (int)CameraType.None && camerainfo.PositionX != 0)
            {
                Camera3D[0].transform.localPosition = new Vector3(camerainfo.PositionX, camerainfo.PositionY, camerainfo.PositionZ);
                Camera3D[0].transform.localRotation = Quaternion.Euler(new Vector3(camerainfo.RotationX, camerainfo.RotationY, camerainfo.RotationZ));
                // For example, a FovY of 60 becomes 37.5 with the 0.625 factor, or about 48 with
                // the 0.8 factor.
                Camera3D[0].fieldOfView = camerainfo.FovY * fovAdjustValue;
                Camera3D[0].gameObject.SetActive(true);

                // These cached values drive the skip test for later entries, in this frame and the
                // next.
                last0x = camerainfo.Display0X;
                last1x = camerainfo.Display1X;
                last2x = camerainfo.Display2X;
                last3x = camerainfo.Display3X;

                if (IsPanicMode || IsHanronMode)
                {
                    Camera3D[3].transform.localPosition = new Vector3(camerainfo.PositionX, camerainfo.PositionY, camerainfo.PositionZ);
                    Camera3D[3].transform.localRotation = Quaternion.Euler(new Vector3(camerainfo.RotationX, camerainfo.RotationY, camerainfo.RotationZ));
                    // Camera 3 always uses a fixed 5/8 factor, whatever the aspect ratio.
                    Camera3D[3].fieldOfView = camerainfo.FovY * 5f / 8;
                    Camera3D[3].gameObject.SetActive(true);
                    var mesh = SerializedMonoSingleton<CameraManager>.Instance.RenderCamera3D[0].GetComponent<MeshFilter>().mesh;
                    if (LogEnabled)
                    {
                        Debug.Log("xy0:" + mesh.vertices[0].x.ToString() + "," + mesh.vertices[0].y.ToString());
                        Debug.Log("xy1:" + mesh.vertices[1].x.ToString() + "," + mesh.vertices[1].y.ToString());
                        Debug.Log("xy2:" + mesh.vertices[2].x.ToString() + "," + mesh.vertices[2].y.ToString());
                        Debug.Log("xy3:" + mesh.vertices[3].x.ToString() + "," + mesh.vertices[3].y.ToString());
                    }

                    // Display coordinates are centred on the screen. The formula moves them to a
                    // 0-based grid in hundredths and flips y: Display (-960, -544) maps to (0,
                    // 10.88). The vertex order is Display2, Display1, Display0, Display3.
                    mesh.vertices = new Vector3[]{
                         new Vector3((camerainfo.Display2X + 960f) / 100, (1088f - (camerainfo.Display2Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display1X + 960f) / 100, (1088f - (camerainfo.Display1Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display0X + 960f) / 100, (1088f - (camerainfo.Display0Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display3X + 960f) / 100, (1088f - (camerainfo.Display3Y + 544f)) / 100, 0)
                    };
                    // Two triangles, (0,2,1) and (0,1,3), share the 0-1 edge and cover the quad.
                    mesh.triangles = new int[]{
                        0, 2, 1,
                        0, 1, 3,
                    };
                    // Recalculated so that culling uses the new corner positions.
                    mesh.RecalculateBounds();

                    // Quad 0 shows camera 3's texture, while quads 1 and 2 below show their own
                    // camera's texture.
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[0].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", SerializedMonoSingleton<CameraManager>.Instance.Camera3D[3].targetTexture);
                    // When Display0 equals Screen0, the quad sits at the fixed offset (9.6, 5.4).
                    // Each 100-unit difference moves it one world unit, with y inverted.
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[0].transform.localPosition =
                    new Vector3((camerainfo.Display0X - camerainfo.Screen0X) / 100 + m_screenOffset.x, (camerainfo.Display0Y - camerainfo.Screen0Y) / -100 + m_screenOffset.y, 0);
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[0].transform.localScale = new Vector3(-m_scale.x, 1, -m_scale.y);
                }
            }
            // Camera 1 follows the same steps as camera 0 but does not update the last*x cache or
            // use camera 3.
            if (camerainfo.CamNo == (int)eGameCameraNo.GAME_CAMERA_NO1 && camerainfo.CamType == (int)CameraType.None && camerainfo.Enable)
            {
                Camera3D[1].transform.localPosition = new Vector3(camerainfo.PositionX, camerainfo.PositionY, camerainfo.PositionZ);
                Camera3D[1].transform.localRotation = Quaternion.Euler(new Vector3(camerainfo.RotationX, camerainfo.RotationY, camerainfo.RotationZ));
                Camera3D[1].fieldOfView = camerainfo.FovY * fovAdjustValue;
                Camera3D[1].gameObject.SetActive(true);

                if (IsPanicMode || IsHanronMode)
                {
                    var mesh = SerializedMonoSingleton<CameraManager>.Instance.RenderCamera3D[1].GetComponent<MeshFilter>().mesh;
                    mesh.vertices = new Vector3[]{
                         new Vector3((camerainfo.Display2X + 960f) / 100, (1088f - (camerainfo.Display2Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display1X + 960f) / 100, (1088f - (camerainfo.Display1Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display0X + 960f) / 100, (1088f - (camerainfo.Display0Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display3X + 960f) / 100, (1088f - (camerainfo.Display3Y + 544f)) / 100, 0)
                    };
                    mesh.triangles = new int[]{
                        0, 2, 1,
                        0, 1, 3,
                    };
                    mesh.RecalculateBounds();

                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[1].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", SerializedMonoSingleton<CameraManager>.Instance.Camera3D[1].targetTexture);
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[1].transform.localPosition =
                    new Vector3((camerainfo.Display0X - camerainfo.Screen0X) / 100 + m_screenOffset.x, (camerainfo.Display0Y - camerainfo.Screen0Y) / -100 + m_screenOffset.y, 0);
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[1].transform.localScale = new Vector3(-m_scale.x, 1, -m_scale.y);
                }
            }
            // Camera 2 works the same way as camera 1, using RenderCamera3D[2] and RenderMesh[2].
            if (camerainfo.CamNo == (int)eGameCameraNo.GAME_CAMERA_NO2 && camerainfo.CamType == (int)CameraType.None && camerainfo.Enable)
            {
                Camera3D[2].transform.localPosition = new Vector3(camerainfo.PositionX, camerainfo.PositionY, camerainfo.PositionZ);
                Camera3D[2].transform.localRotation = Quaternion.Euler(new Vector3(camerainfo.RotationX, camerainfo.RotationY, camerainfo.RotationZ));
                Camera3D[2].fieldOfView = camerainfo.FovY * fovAdjustValue;
                Camera3D[2].gameObject.SetActive(true);
                if (IsPanicMode || IsHanronMode)
                {
                    var mesh = SerializedMonoSingleton<CameraManager>.Instance.RenderCamera3D[2].GetComponent<MeshFilter>().mesh;
                    mesh.vertices = new Vector3[]{
                         new Vector3((camerainfo.Display2X + 960f) / 100, (1088f - (camerainfo.Display2Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display1X + 960f) / 100, (1088f - (camerainfo.Display1Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display0X + 960f) / 100, (1088f - (camerainfo.Display0Y + 544f)) / 100, 0),
                         new Vector3((camerainfo.Display3X + 960f) / 100, (1088f - (camerainfo.Display3Y + 544f)) / 100, 0)
                    };
                    mesh.triangles = new int[]{
                        0, 2, 1,
                        0, 1, 3,
                    };
                    mesh.RecalculateBounds();

                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[2].GetComponent<MeshRenderer>().material.SetTexture("_MainTex", SerializedMonoSingleton<CameraManager>.Instance.Camera3D[2].targetTexture);
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[2].transform.localPosition =
                        new Vector3((camerainfo.Display0X - camerainfo.Screen0X) / 100 + m_screenOffset.x, (camerainfo.Display0Y - camerainfo.Screen0Y) / -100 + m_screenOffset.y, 0);
                    SerializedMonoSingleton<CameraManager>.Instance.RenderMesh[2].transform.localScale = new Vector3(-m_scale.x, 1, -m_scale.y);
                }
            }
        }

        // The screen origin and the (width, height) corner are converted through Camera2D, and the
        // sign of y is flipped on both.
        camera2dTopLeft_ = Camera2D.ScreenToWorldPoint(Vector3.zero);
        camera2dTopLeft_.Scale(new Vector3(1, -1, 1));
        camera2dBottomRight_ = Camera2D.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        camera2dBottomRight_.Scale(new Vector3(1, -1, 1));

        if (ObjSeparateCamera != null)
        {
            // Shown only in panic or hanron mode.
            ObjSeparateCamera.SetActiveEx(IsPanicMode||IsHanronMode);
            // activeInHierarchy also needs active parents. When it is true, camera 0 is turned off
            // even if an entry above enabled it.
            if (ObjSeparateCamera.activeInHierarchy)
            {
                Camera3D[0].gameObject.SetActive(false);
            }
        }
        
        
    }

    /// <summary>
    /// Forwards to touchMaterialRender_, as do the hit-test and texture methods below.
    /// </summary>
    public void SetEnableOffscreen(bool enable)
    {
        touchMaterialRender_.OffscreenEnable = enable;
    }

    public bool HitCheck(float x, float y, out int type, out int no, out Color color)
    {
        return touchMaterialRender_.HitCheck(x, y, out type, out no, out color);
    }

    public int GetHitColor(float x, float y)
    {
        return touchMaterialRender_.GetHitColor2(x, y);
    }

    public UnityEngine.RenderTexture GetOffscreenTexture()
    {
        return touchMaterialRender_.RenderTexture;
    }

    public CameraPostEffect CameraPostEffect { get; private set; }

    public CameraPostEffect[] CameraPostEffects { get; private set; }

    /// <summary>
    /// Camera numbers carried in CamNo. doRender compares only the values 0 to 2, and the other
    /// names appear only in the log.
    /// </summary>
    private enum eGameCameraNo
    {
        GAME_CAMERA_NO0 = 0,
        GAME_CAMERA_NO1 = 1,
        GAME_CAMERA_NO2 = 2,

        GAME_CAMERA_NO0_BG = 10,
        GAME_CAMERA_NO1_BG = 11,
        GAME_CAMERA_NO2_BG = 12,

        GAME_CAMERA_NO0_2D_MODEL = 20,
        GAME_CAMERA_NO1_2D_MODEL = 21,
        GAME_CAMERA_NO2_2D_MODEL = 22,
        GAME_CAMERA_NO_ALL = 30,
        GAME_CAMERA_NO_ALL_BG = 31,
        GAME_CAMERA_NO_ALL_2D_MODEL = 32,

        GAME_CAMERA_DISPLAY = -1,
        GAME_CAMERA_FOREGROUND = -2,
    }
    /// <summary>
    /// Values of CamType. doRender applies a pose only for None, and the other names appear only in
    /// the log.
    /// </summary>
    private enum CameraType
    {
        None = 0,
        Back = 1,
        In = 2,
        Front = 3,
        Ui = -1,
        Top = -2,
    }

    public enum eGameRenderTarget
    {
        GAME_RENDERTARGET_NON = -1,
        GAME_RENDERTARGET_3D = 0,
        GAME_RENDERTARGET_DISPLAY = 1,
        GAME_RENDERTARGET_CAPTURE = 2,
        GAME_RENDERTARGET_CAPTURE_BG = 3,
        GAME_RENDERTARGET_SNAP = 4,
    }
}
