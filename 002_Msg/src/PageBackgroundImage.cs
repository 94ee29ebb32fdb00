using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The colour behind the pages, set from each page's option.
/// </summary>
[RequireComponent(typeof(Image))]
public class PageBackgroundImage : MonoBehaviour
{
    public void SetColor(Color color)
    {
        GetComponent<Image>().color = color;
    }
}
