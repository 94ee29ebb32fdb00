/*
 * Empty MonoBehaviour subclass; it adds no members or behaviour.
 */
using UnityEngine;

public class MonoBehaviourEx : MonoBehaviour
{
}
