using UnityEngine;

/// <summary>
/// One of the four direction arrows shown around the player's square.
/// </summary>
public class GoDirectionSimpleEvent : MonoBehaviour
{
}
