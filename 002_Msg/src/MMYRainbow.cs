/*
 * Manages one rainbow object. Start records its starting world position, so it can later be shown
 * or hidden, shifted by offsets and snapped back to where it began.
 */
using UnityEngine;

public class MMYRainbow : MonoSingleton<MMYRainbow>
{
    public GameObject RainbowObj;

    Vector3 oriPosition_;

    void Start()
    {
        oriPosition_ = RainbowObj.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetRainbowActive(bool active)
    {
        RainbowObj.SetActive(active);
    }
    
    public void MoveRainbow(Vector3 forward)
    {
        // The offset is added to the current position, so repeated calls accumulate until
        // ResetRainbowOriPosition restores the recorded start.
        ExtensionsMethod.AddPosition(RainbowObj.transform, forward.x, forward.y, forward.z);
        UnityEngine.Debug.Log(string.Format("rainbow Position : {0}", RainbowObj.transform.position));
    }

    public void ResetRainbowOriPosition()
    {
        RainbowObj.transform.position = oriPosition_;
        UnityEngine.Debug.Log(string.Format("rainbow Position : {0}", RainbowObj.transform.position));
    }
}
