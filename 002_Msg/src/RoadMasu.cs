/*
 * Plain road square: registers as type Road on Awake, and its action only waits one frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
// ***********************************************************
public class RoadMasu : Masu
{
    public void Awake()
    {
        SetInit(MasuType.Road);
        
    }

    public override IEnumerator BlockAction()
    {
        yield return null;
    }
}
