/*
 * Handles screen-capture requests by turning each request's timing into a camera and a
 * CameraEvent, then asking that camera's CameraPostEffect to capture at that point. When the
 * callback delivers the texture, it is stored in a slot for the request's kind and a
 * TakeScreenCaptureResponse is posted through GameManager. GetCapturedTexture reads those slots.
 * If no camera is chosen, the response is sent at once and the slot keeps its old texture.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

public class CameraTakeCaptureManager : RenderManager<CameraTakeCaptureManager, Msg.TakeScreenCaptureRequest>
{
    // Capture画像を保持する配列
    private Texture[] m_captured = new Texture[Enum.GetValues(typeof(Msg.TakeScreenCaptureKind)).Length];// 種類0～最後の要素番号
    // 指定種類のキャプチャをテクスチャで取得
    public Texture GetCapturedTexture(Msg.TakeScreenCaptureKind kind)
    {
        // The slot stays null until the first capture of this kind completes, and each later
        // capture of the same kind replaces it.
        return m_captured[(int)kind];
    }
    // 指令に従ってキャプチャを行う(キャプチャ終わりに応答を返す)
    protected override void doRender(Msg.TakeScreenCaptureRequest mes)
    {
        // 宣言
        CameraManager camMane = SerializedMonoSingleton<CameraManager>.Instance;
        Camera cam = null;                      // ターゲットとなるカメラ
        CameraEvent evt = CameraEvent.AfterEverything;        // キャプチャ実行タイミング
        bool is2D = false;
        // 変換準備
        switch( mes.Timing )
        {
            // 3D背景カメラ
            case Msg.TakeScreenCaptureTiming.TakeScreenCaptureTiming_Camera3d:
                // An out-of-range CamNo falls back to camera 0: with two 3D cameras, CamNo -1 or 2
                // both give index 0.
                cam = camMane.Camera3D[ ( mes.CamNo >= 0 && mes.CamNo < camMane.Camera3D.Length ) ? mes.CamNo : 0 ];
                // Camera3d and CameraDisplay use the same 3D camera. This one captures right after
                // the transparent forward pass, with is2D false.
                evt = CameraEvent.AfterForwardAlpha;    // 半透明描画後
                is2D = false;
                break;

            // 3D背景カメラ
            case Msg.TakeScreenCaptureTiming.TakeScreenCaptureTiming_CameraDisplay:
                cam = camMane.Camera3D[ ( mes.CamNo >= 0 && mes.CamNo < camMane.Camera3D.Length ) ? mes.CamNo : 0 ];
                // Same camera as Camera3d, but captured after every pass and flagged as 2D.
                evt = CameraEvent.AfterEverything;    // 3D全部描画のとあき
                is2D = true;
                break;

            // 解像度変換
            case Msg.TakeScreenCaptureTiming.TakeScreenCaptureTiming_Integrate:
                // Integrate and Display both use the 2D camera. Integrate captures before image
                // effects run, Display after everything.
                cam = camMane.Camera2D;
                evt = CameraEvent.BeforeImageEffects;     // イメージエフェクト前
                is2D = true;
                break;

            // 最終描画
            case Msg.TakeScreenCaptureTiming.TakeScreenCaptureTiming_Display:
                cam = camMane.Camera2D;
                evt = CameraEvent.AfterEverything;    // 2D処理含め全部終わったあと
                is2D = true;
                break;
        }

        // 指示したタイミングをブロックして取得完了命令がくれば、その時点で返す
        // Capture要求部
        if( cam != null )
        {
            // OpenGLに対応するためには、RT経因必須
            cam.forceIntoRenderTexture = true;
            // The chosen camera must carry a CameraPostEffect component, because the capture is
            // delegated to it.
            var postEffect = cam.GetComponent<CameraPostEffect>();
            postEffect.TakeCapture( evt, is2D, (Texture texture ) => {
                // The texture is stored before the response is sent, so a handler reacting to the
                // response can already read it through GetCapturedTexture.
                m_captured[(int)mes.Kind] = texture;
                SendMessage( mes.Kind, mes.Timing, mes.CamNo );
            } );
        }
        else
        {
            // 取れなかった（即完了を送る）
            SendMessage( mes.Kind, mes.Timing, mes.CamNo );
        }
    }
    // 取得後応答送信
    static internal void SendMessage( Msg.TakeScreenCaptureKind kind, Msg.TakeScreenCaptureTiming timing, int camNo )
    {
        // The response echoes the request's kind, timing and camera number so the receiver can
        // match it to its request.
        Msg.TakeScreenCaptureResponse mes = new Msg.TakeScreenCaptureResponse() {
                        Kind = kind,
                        Timing = timing,
                        CamNo = camNo
                    };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage( mes );
    }
}
