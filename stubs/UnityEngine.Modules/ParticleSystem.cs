// Stand-in for UnityEngine.ParticleSystem: no particles are made, so Play does nothing; the module settings the game sets are kept as data.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		float m_StartLifetime = 5f;
		Vector3 m_StartSize = Vector3.one;
		int m_TilesX = 1, m_TilesY = 1;
		bool m_TextureSheetEnabled, m_SubEmittersEnabled;

		/// <summary>
		/// Only a constant is held here, where Unity's MinMaxCurve can also hold curves and random
		/// ranges.
		/// </summary>
		public struct MinMaxCurve
		{
			public MinMaxCurve(float constant) { this.constant = constant; }
			public float constant { get; }
			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}

		public struct MainModule
		{
			readonly ParticleSystem m_System;
			internal MainModule(ParticleSystem system) { m_System = system; }
			public MinMaxCurve startLifetime { get { return m_System.m_StartLifetime; } set { m_System.m_StartLifetime = value.constant; } }
			public float startSizeXMultiplier { get { return m_System.m_StartSize.x; } set { m_System.m_StartSize.x = value; } }
			public float startSizeYMultiplier { get { return m_System.m_StartSize.y; } set { m_System.m_StartSize.y = value; } }
			public float startSizeZMultiplier { get { return m_System.m_StartSize.z; } set { m_System.m_StartSize.z = value; } }
		}

		public struct TextureSheetAnimationModule
		{
			readonly ParticleSystem m_System;
			internal TextureSheetAnimationModule(ParticleSystem system) { m_System = system; }
			public bool enabled { get { return m_System.m_TextureSheetEnabled; } set { m_System.m_TextureSheetEnabled = value; } }
			public int numTilesX { get { return m_System.m_TilesX; } set { m_System.m_TilesX = value; } }
			public int numTilesY { get { return m_System.m_TilesY; } set { m_System.m_TilesY = value; } }
		}

		public struct SubEmittersModule
		{
			readonly ParticleSystem m_System;
			internal SubEmittersModule(ParticleSystem system) { m_System = system; }
			public bool enabled { get { return m_System.m_SubEmittersEnabled; } set { m_System.m_SubEmittersEnabled = value; } }
		}

		public MainModule main { get { return new MainModule(this); } }
		public TextureSheetAnimationModule textureSheetAnimation { get { return new TextureSheetAnimationModule(this); } }
		public SubEmittersModule subEmitters { get { return new SubEmittersModule(this); } }

		public void Play() { }
	}
}
