// Part of the Unity modules stand-in: ties an AsyncOperation of these modules to the core's frame loop, which polls it each frame
// until its condition holds and then marks it done and fires its completed event.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine.StandIn
{
	internal static class Operations
	{
		// The core keeps the condition and the list of polled operations internal (its AsyncOperation(Func<bool>) constructor is
		// internal): reached here by reflection until the core opens a hook.
		static readonly FieldInfo s_IsDone = typeof(AsyncOperation).GetField("m_IsDone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo s_Polled = typeof(Loop).GetField("Operations", BindingFlags.Static | BindingFlags.NonPublic);

		/// <summary>Polls op each frame until isDone returns true.</summary>
		internal static void Watch(AsyncOperation op, Func<bool> isDone)
		{
			s_IsDone.SetValue(op, isDone);
			((IList)s_Polled.GetValue(null)).Add(op);
		}

		/// <summary>Runs step once a frame until it returns false.</summary>
		internal static void EachFrame(Func<bool> step) { Watch(new AsyncOperation(), () => !step()); }
	}
}
