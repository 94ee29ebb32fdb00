/*
 * Plain holder pairing a model and its animation clip with a file number and a disposable pack.
 */
using System;
using UnityEngine;

public class GmoFile {
	public IDisposable	Pack;
	public int				GmoFileNo;
	public GameObject		Model;
	public AnimationClip	Animation;
}
