/*
 * Holds the settings for one particle effect and works out a lifetime from the grid cell count and
 * frame rate when none is set.
 */
using UnityEngine;

public class EffectData
{
	public class ParticleData
	{
		public int Id;

		public string Name;

		public string MaterialName;

		public string TextureName;

		public float LifeTime;

		public int Grid_X;

		public int Grid_Y;

		public int Prototype;

		public float FPS = 30f;

		public Vector3 Scale_Transform = Vector3.one;

		public Vector3 Scale_Particle = Vector3.one;

		public System.Collections.Generic.List<int> SubParticleIdList = new System.Collections.Generic.List<int>();

		public float GetLifeTime()
		{
			if (LifeTime != -1f)
			{
				return LifeTime;
			}
			// A LifeTime of -1 means the value is derived: a 4 by 4 grid at 30 FPS gives 16 / 30,
			// about 0.53.
			return (float)(Grid_X * Grid_Y) / (float)FPS;
		}
	}
}
