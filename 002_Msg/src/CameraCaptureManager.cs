/*
 * Answers a ScreenCaptureRequest by asking the CameraPostEffect on the first 3D camera and on the
 * 2D camera to capture, keeping each returned texture in a field. The two callbacks share a
 * pendingCaptures counter, and one ScreenCaptureResponse is written when it reaches 0. If neither
 * camera has the component, a response is written at once. The stored textures remain readable
 * through the accessors until the next capture overwrites them.
 */
using UnityEngine.Rendering;

/// <summary> カメラキャプチャのリクエスト受け側 </summary>
public class CameraCaptureManager : RenderManager< CameraCaptureManager, Msg.ScreenCaptureRequest >
{
    /// <summary>
    /// Null until the first 3D capture callback, then holds the latest texture.
    /// </summary>
    private UnityEngine.Texture CaptureTex3D = null;
    private UnityEngine.Texture CaptureTex2D = null;

    public static bool LogEnabled = false;

    protected override void doRender( Msg.ScreenCaptureRequest mes )
	{
        if (LogEnabled)
        {
            UnityEngine.Debug.Log($"[ResvMessage][ScreenCaptureRequest] type:{mes.CaptureType} mode:{mes.CaptureMode}");
        }

        // try capture camera 3D
        CameraPostEffect cameraPostEffect3D = SerializedMonoSingleton<CameraManager>.Instance.Camera3D[0].GetComponent<CameraPostEffect>();
        CameraPostEffect cameraPostEffect2D = SerializedMonoSingleton<CameraManager>.Instance.Camera2D.GetComponent<CameraPostEffect>();
        // With both components present the count is 2: the first callback lowers it to 1 and the
        // second to 0, which sends the response. With only one present, its callback sends it.
        int pendingCaptures = (cameraPostEffect3D ? 1 : 0) + (cameraPostEffect2D ? 1 : 0);
		if( cameraPostEffect3D )
		{
			// The 3D capture is taken after forward alpha, while the 2D camera below captures
			// after everything.
			CameraEvent beforeForward = CameraEvent.AfterForwardAlpha;
			bool AllowGrabbingTexture = false;
			cameraPostEffect3D.TakeCapture( beforeForward, AllowGrabbingTexture, ( texture ) =>
				{
					this.CaptureTex3D = texture;
					if( --pendingCaptures == 0 ) CaptureDone( mes.CaptureType );
				}
			);
		}

        // try capture camera 2D
        if (cameraPostEffect2D)
        {
            CameraEvent beforeForward = CameraEvent.AfterEverything;
            bool AllowGrabbingTexture = false;
            cameraPostEffect2D.TakeCapture(beforeForward, AllowGrabbingTexture, (texture) =>
            {
                this.CaptureTex2D = texture;
                if (--pendingCaptures == 0) CaptureDone(mes.CaptureType);
            }
            );
        }

		// Any pending capture means the response comes from a callback, so nothing more is sent
		// here.
		if( cameraPostEffect3D || cameraPostEffect2D )
		{
			return;
		}

		// 起こりえない。失敗
		var done = new Msg.ScreenCaptureResponse();
		done.CaptureType = mes.CaptureType;

		SerializedMonoSingleton< GameManager >.Instance.WriteMessage( done );
	}

    /// <summary> 3Dカメラでキャプチャした texture を返す </summary>
    public UnityEngine.Texture ScreenCaptureTexture3D()
    {
        return this.CaptureTex3D;
    }

    /// <summary> 2Dカメラでキャプチャした texture を返す </summary>
    public UnityEngine.Texture ScreenCaptureTexture2D()
    {
        return this.CaptureTex2D;
    }

    /// <summary>
    /// Sets only CaptureType on the response, so receivers read the textures through the accessors.
    /// </summary>
    internal static void CaptureDone( int captureType )
	{
        var done = new Msg.ScreenCaptureResponse { CaptureType = captureType };

		SerializedMonoSingleton< GameManager >.Instance.WriteMessage( done );
	}
}
