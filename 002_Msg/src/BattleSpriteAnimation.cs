using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One pose of a battle character's image: an object under the image whose Animator loops the
/// pose's state while it is shown.
/// </summary>
public class BattleSpriteAnimation : MonoBehaviour
{
    [Serializable]
    public class State
    {
        public string Name = "";
    }

    public State currentState = new State();

    /// <summary>
    /// Shows the pose and starts its loop at once; the returned routine has nothing left to do.
    /// </summary>
    public IEnumerator ActiveLoopAnimation()
    {
        gameObject.SetActive(true);
        var animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.speed = 1f;
            animator.Play(currentState.Name, 0, 0f);
        }
        return new object[0].GetEnumerator();
    }

    public IEnumerator PauseLoopAnimation(float delay)
    {
        yield return new WaitForSeconds(delay);
        var animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.speed = 0f;
        }
    }
}
