/*
 * Spawns one pooled TapEffect per press, not per frame held. Update reads the left mouse button,
 * or else the first touch, and pushed_ lets a spawn happen only when no press was active on the
 * previous frame. The effect is placed at the press point converted into this RectTransform's
 * local space.
 */
using UnityEngine;

public class TapEffectManager : MonoBehaviour
{
    public PoolBehaviour pool_;
    private bool pushed_ = false;

    private void Update()
    {
        var hasPointer = false;
        Vector2 position = Vector2.zero;

        if (Input.GetMouseButton(0))
        {
            position = Input.mousePosition;
            hasPointer = true;
        } else if (Input.touchCount > 0)
        {
            position = Input.touches[0].position;
            hasPointer = true;
        }
        
        if (pushed_) // start --> hold
        {
            if (!hasPointer) // release
            {
                pushed_ = false;
                return;
            }
        } else if(hasPointer) // monitor
        {

            pushed_ = true;
            Vector2 localPoint;
            // A null camera treats the screen point as belonging to an overlay canvas.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), position , null, out localPoint);

            var obj = pool_.LoadOrCreate(null);
            // Init restarts the effect's two-second timer, so a recycled instance gets its full
            // lifetime again.
            obj.GetComponentSafe<TapEffect>().Init(pool_);
        
            // オブジェクトを親の位置に更新
            obj.transform.localPosition = localPoint;
        }
    }
}
