/*
 * Attaches a free-form TagName string to a GameObject as a component.
 */
using UnityEngine;

public class SceneTagger : MonoBehaviour
{
    public string TagName = "";
}
