/*
 * A component that holds a DraGachaMachineSystem reference and has no behaviour of its own.
 */
using DraVending;
using UnityEngine;

public class Gacha : MonoBehaviour
{
    public DraGachaMachineSystem GachaMachine;
}
