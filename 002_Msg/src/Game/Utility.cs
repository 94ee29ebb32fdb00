/*
 * Derives an int seed from the current local clock's ticks.
 */
using System;

namespace Game
{
	public static class Utility
	{
		public static int NewSeed => (int)DateTime.Now.Ticks;
	}
}
