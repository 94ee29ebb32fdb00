/*
 * Sets the Image's alpha hit-test threshold in Awake, so clicks land only on pixels with alpha at
 * or above it (0.5 by default).
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class TransparentImageClickFixer : MonoBehaviour
{
    public float alphaTestThreshold = 0.5f;

    private void Awake()
    {
        GetComponent<Image>().alphaHitTestMinimumThreshold = alphaTestThreshold;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
