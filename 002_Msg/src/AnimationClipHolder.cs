/*
 * Keeps an inspector-assigned array of animation clips on a component.
 */
using UnityEngine;

public class AnimationClipHolder : MonoBehaviour
{
    // 書き出す Animationの
    public AnimationClip[] Clips;
}
