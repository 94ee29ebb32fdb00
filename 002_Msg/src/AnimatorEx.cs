using UnityEngine;

public static class AnimatorEx
{
    /// <summary>
    /// Whether the state playing on the base layer has reached its end.
    /// </summary>
    public static bool IsEnd(this Animator animator)
    {
        return animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f;
    }

    public static bool IsState(this Animator animator, string stateName)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
    }
}
