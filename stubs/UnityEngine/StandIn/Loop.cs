// Part of the Unity stand-in: the frame loop (Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, end of frame, destroys).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.StandIn
{
	public static class Loop
	{
		public const float FrameTime = 1f / 60f;
		static readonly List<(Object obj, float time)> s_Destroys = new List<(Object, float)>();
		internal static readonly List<AsyncOperation> Operations = new List<AsyncOperation>();

		public static bool QuitRequested { get; internal set; }
		// whether a frame has run since the reset: the first scene loads before any
		internal static bool Started { get; private set; }

		internal static void ScheduleDestroy(Object obj, float time) { s_Destroys.Add((obj, time)); }

		/// <summary>Runs one frame.</summary>
		public static void Step() { Step(null); }

		/// <summary>Runs one frame, sending the input's events (a click, a press) where the event system sends them: after the
		/// frame's Starts, before its Updates.</summary>
		public static void Step(Action events)
		{
			Started = true;
			Time.Advance(FrameTime);
			foreach (AsyncOperation op in Operations.ToArray()) if (op.Poll()) Operations.Remove(op);
			Behaviour[] all = World.Behaviours.ToArray();
			foreach (MonoBehaviour mb in all.OfType<MonoBehaviour>())
			{
				if (mb.m_Started || !mb.isActiveAndEnabled) continue;
				mb.m_Started = true;
				Messages.Call(mb, "Start");
			}
			Each(all, "FixedUpdate"); // one fixed step a frame
			events?.Invoke();
			Each(all, "Update");
			foreach (MonoBehaviour mb in all.OfType<MonoBehaviour>())
			{
				foreach (Coroutine c in mb.m_Coroutines.ToArray()) if (c.Ready(false)) c.Advance();
				if (mb.isActiveAndEnabled) mb.RunInvokes();
			}
			Each(all, "LateUpdate");
			foreach (MonoBehaviour mb in all.OfType<MonoBehaviour>())
				foreach (Coroutine c in mb.m_Coroutines.ToArray()) if (c.Ready(true)) c.Advance();
			foreach (var d in s_Destroys.ToArray())
			{
				if (d.time > Time.time) continue;
				s_Destroys.Remove(d);
				Object.DestroyImmediate(d.obj);
			}
			Input.EndFrame();
		}

		static void Each(Behaviour[] all, string message)
		{
			foreach (MonoBehaviour mb in all.OfType<MonoBehaviour>())
				if (mb.m_Started && mb.isActiveAndEnabled) Messages.Call(mb, message);
		}

		/// <summary>Runs frames until the count runs out or the game quits; returns the frames run.</summary>
		public static int Run(int frames)
		{
			int n = 0;
			while (n < frames && !QuitRequested) { Step(); n++; }
			return n;
		}

		/// <summary>Runs frames until the condition holds (true) or the count runs out (false).</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int n = 0; n < maxFrames && !QuitRequested; n++)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		/// <summary>Sends a message such as OnApplicationQuit or OnApplicationPause to every live component.</summary>
		public static void Broadcast(string message, object value = null)
		{
			foreach (MonoBehaviour mb in World.Behaviours.OfType<MonoBehaviour>().ToArray())
				if (mb.isActiveAndEnabled) Messages.Send(mb, message, value);
		}

		internal static void Reset()
		{
			s_Destroys.Clear();
			Operations.Clear();
			QuitRequested = false;
			Started = false;
			Time.Reset();
		}
	}
}
