/*
 * Render modes for UI particles: plain or stretched billboards.
 */
using UnityEngine;

namespace UiParticles
{
public enum UiParticleRenderMode
{
		Billboard,
		StreachedBillboard
}
}
