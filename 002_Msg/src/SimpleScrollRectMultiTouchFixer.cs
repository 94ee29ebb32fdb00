/*
 * Provides a private switch for Input.multiTouchEnabled that writes and logs only when the value
 * actually changes; Start and Update are empty.
 */
using UnityEngine;

public class SimpleScrollRectMultiTouchFixer : MonoBehaviour
{
    private void SetMultiTouch(bool enable)
    {
        if (Input.multiTouchEnabled != enable)
        {
            Input.multiTouchEnabled = enable;
            Debug.Log($"Set Input.multiTouchEnabled : {Input.multiTouchEnabled}");
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
