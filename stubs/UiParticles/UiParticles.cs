// Stand-in for UiParticles.UiParticles: the UI graphic that draws a ParticleSystem on a canvas; plain, it keeps its material.
using UnityEngine.UI;

namespace UiParticles
{
	public class UiParticles : MaskableGraphic
	{
	}
}
