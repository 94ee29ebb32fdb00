/*
 * Before each camera renders the object, OnWillRenderObject stores its local rotation and turns it
 * so its forward and up axes match the camera's. This keeps the board parallel to the screen.
 * OnPostRender writes the stored rotation back.
 */
using UnityEngine;

// 3D空間で板(板ポリ)を常にカメラの方向に向かせるコンポーネント.
// (常に同一方向からしか見えないの描画を疑似的に3Dにする用)
[ExecuteInEditMode]  // 再生モードじゃなくても処理させたいとき用
public class SimpleBillboard : MonoBehaviour
{
    private Quaternion backupQuaternion;

    public void OnWillRenderObject()
    {
        Camera cameraComponent = Camera.current;
        if (cameraComponent == null)
            return;
        backupQuaternion = this.transform.localRotation;
        // The camera's backward vector in world space. Subtracting it from the position gives a
        // target straight ahead along the camera's view.
        var boardNormalInCameraSpace = cameraComponent.transform.TransformVector(new Vector3(0.0f, 0.0f, -1.0f));
        var updirectionInCameraSpace = cameraComponent.transform.TransformVector(new Vector3(0.0f, 1.0f, 0.0f));
        this.transform.LookAt(this.transform.position - boardNormalInCameraSpace, updirectionInCameraSpace);  // 板を向かせる
    }

    public void OnPostRender()
    {
        this.transform.localRotation = backupQuaternion;
    }
}
