/*
 * Holds two empty methods, Start and Update, and keeps no state.
 */
using UnityEngine;
using UnityEngine.UI;

public class IListButonNavigationSetter 
{
    void Start()
    {
    }

    void Update()
    {
    }
}
