/*
 * Handles the rainbow submenu by turning the selected index into an action label and sending it to
 * the rainbow singleton. Every action calls the singleton through a null-conditional, so when no
 * rainbow exists the action does nothing. "Show" also logs the object's state.
 */
using UnityEngine;

public partial class GameDebugMenuListener
{
// Rainbow関連↓
    internal static void OnRainbowDebugSelected(int n) {
        // The index n picks a label and the switch dispatches on that text, so these strings and
        // the case labels must match exactly. An index outside 0 to 8 throws.
        string[] items = new string[]
        {
            "Show RainBow",
            "Close RainBow",
            "Move Rainbow forward",
            "Move Rainbow back",
            "Move Rainbow right",
            "Move Rainbow left",
            "Move Rainbow up",
            "Move Rainbow down",
            "Reset Rainbow position"
        };
        switch (items[n])
        {
            case "Show RainBow":
                MonoSingleton<MMYRainbow>.Instance?.SetRainbowActive(true);
                // activeInHierarchy is false when a parent is inactive, even if activeSelf is
                // true. Logging both shows which of the two keeps the rainbow hidden.
                if (MonoSingleton<MMYRainbow>.Instance)
                {
                    Debug.Log(
                        $"MMY Rainbow active in Hierarchy : {MonoSingleton<MMYRainbow>.Instance.RainbowObj.activeInHierarchy}");
                    Debug.Log(
                        $"MMY Rainbow active  : {MonoSingleton<MMYRainbow>.Instance.RainbowObj.activeSelf}");
                }
                else
                {
                    Debug.Log($"MMY Rainbow not Exist");
                }
                break;
            case "Close RainBow":
                MonoSingleton<MMYRainbow>.Instance?.SetRainbowActive(false);
                break;
            case "Move Rainbow forward":
                // Each move passes a vector of length five along one axis, e.g. (0, 0, 5) for
                // forward and (0, -5, 0) for down.
                MonoSingleton<MMYRainbow>.Instance?.MoveRainbow(Vector3.forward * 5);
                break;
            case "Move Rainbow back":
                MonoSingleton<MMYRainbow>.Instance?.MoveRainbow(Vector3.back * 5);
                break;
            case "Move Rainbow right":
                MonoSingleton<MMYRainbow>.Instance?.MoveRainbow(Vector3.right * 5);
                break;
            case "Move Rainbow left":
                MonoSingleton<MMYRainbow>.Instance?.MoveRainbow(Vector3.left * 5);
                break;
            case "Move Rainbow up":
                MonoSingleton<MMYRainbow>.Instance?.MoveRainbow(Vector3.up* 5);
                break;
            case "Move Rainbow down":
                MonoSingleton<MMYRainbow>.Instance?.MoveRainbow(Vector3.down* 5);
                break;
            case "Reset Rainbow position":
                MonoSingleton<MMYRainbow>.Instance?.ResetRainbowOriPosition();
                break;
        }
    }
}
