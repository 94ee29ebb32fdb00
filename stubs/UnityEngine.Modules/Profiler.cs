// Stand-in for UnityEngine.Profiling.Profiler: memory figures from the .NET runtime, profiling calls do nothing.
using System;
using System.Diagnostics;

namespace UnityEngine.Profiling
{
	public static class Profiler
	{
		public static long GetTotalReservedMemoryLong() { return Process.GetCurrentProcess().WorkingSet64; }
		public static long GetTotalAllocatedMemoryLong() { return GC.GetTotalMemory(false); }
		public static long GetTotalUnusedReservedMemoryLong() { return Math.Max(0L, GetTotalReservedMemoryLong() - GetTotalAllocatedMemoryLong()); }
		public static long GetMonoHeapSizeLong() { return GC.GetGCMemoryInfo().HeapSizeBytes; }
		public static long GetMonoUsedSizeLong() { return GC.GetTotalMemory(false); }
		/// <summary>
		/// Fixed at 0 here, where Unity reports the graphics driver's memory in development players
		/// and the editor.
		/// </summary>
		public static long GetAllocatedMemoryForGraphicsDriver() { return 0L; }
		public static void EndThreadProfiling() { }
	}
}
