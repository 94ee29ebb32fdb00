using UnityEngine;

/// <summary>
/// The sun's lens flare: shown on the open main map, hidden inside dungeons.
/// </summary>
public class LensFlareSensor : MonoBehaviour
{
    public static bool IsInside;

    [SerializeField]
    private GameObject lensFlare_;

    public void SetLensFlareVisable()
    {
        this.lensFlare_.SetActive(true);
    }

    public void SetLensFlareUnvisable()
    {
        this.lensFlare_.SetActive(false);
    }
}
