/*
 * Shows a die result by turning DiceTransform to a fixed local rotation picked from a six-entry
 * table by point minus one. StopLoopAndSetPoint also passes the trigger name "StopLoop" to the
 * inherited animation player, and StopSE forwards to the sound player. The two UnityEvents are
 * exposed for the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// ２D - ANIMATOR
/// ３D - ROTATION
/// 
/// によるサイコロの制作と表現方法.
/// 
/// Animator を利用して行きたい際の方法にRoteが存在している.
/// このサイコロで公開している方法は、Finite State Machineによる
/// "Animを完全に無視した"方法である.
/// </summary>
public class DiceController : SimpleAnimplayer
{
    [Header("=====【 Dice 】=====")]
    public Transform DiceTransform;
    public SimpleSEPlayer SEPlayer;
    [Header("FadeIn開始する時するイベント")]
    public UnityEvent FadeInEvent;
    [Header("FadeOut終了した時するイベント")]
    public UnityEvent FadeOutEvent;

    /// <summary>
    /// Entry i is the rotation for point i+1. Every entry keeps Y at -45 and differs only by a
    /// quarter or half turn on X or Z. A point outside 1 to 6 indexes past the array and throws
    /// IndexOutOfRangeException.
    /// </summary>
    readonly Vector3[] pointRotationConstant = new Vector3[6]
    {
        new Vector3(180, -45, 0),
        new Vector3(0, -45, -90),
        new Vector3(-90, -45, 0),
        new Vector3(0, -45, 90),
        new Vector3(90, -45, 0),
        new Vector3(0, -45, 0),
    };

    
    
    public void PresetDiceResultPoint(int point)
    {
        // Point 3 gives index 2, so the die is turned to (-90, -45, 0).
        int index = point - 1;
        Debug.Log(point);
        DiceTransform.localEulerAngles = pointRotationConstant[index];
        Debug.Log($"X={pointRotationConstant[index].x} ,Y={pointRotationConstant[index].y} ,Z={pointRotationConstant[index].z}");
    }

    public void StopSE()
    {
        SEPlayer.StopSE();
    }

    public void StopLoopAndSetPoint(int point)
    {
        Debug.Log("Managet Point = " + point);
        int index = point - 1;
        DiceTransform.localEulerAngles = pointRotationConstant[index];
        // The face is set before the trigger is passed, so the rotation is already in place when
        // the trigger is handled.
        this.SetAnimationTriggerName("StopLoop");
    }
}
