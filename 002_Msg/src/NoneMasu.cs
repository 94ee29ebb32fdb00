/*
 * Empty square: registers as type None on Awake, and its action only waits one frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
// ***********************************************************
public class NoneMasu : Masu
{
    public void Awake()
    {
        SetInit(MasuType.None);
        
    }

    public override IEnumerator BlockAction()
    {
        yield return null;
    }

}
