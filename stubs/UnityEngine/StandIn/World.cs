// Part of the Unity stand-in: the live objects and scenes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.StandIn
{
	public static class World
	{
		public const int DontDestroyScene = -1;
		public static readonly List<GameObject> GameObjects = new List<GameObject>();
		internal static readonly List<Behaviour> Behaviours = new List<Behaviour>();
		internal static readonly Dictionary<int, string> Scenes = new Dictionary<int, string> { { 0, "Main" } };
		internal static int ActiveScene;
		internal static int NextScene = 1;

		internal static IEnumerable<Object> Find(Type type, bool includeInactive)
		{
			if (type == typeof(GameObject)) return GameObjects.Where(g => includeInactive ? !g.m_IsAsset : g.activeInHierarchy).ToArray();
			return GameObjects.Where(g => includeInactive ? !g.m_IsAsset : g.activeInHierarchy).ToArray()
				.SelectMany(g => g.m_Components.Where(type.IsInstanceOfType));
		}

		/// <summary>Finds a game class by name (the class a scene, page, modal or prefab of that name carries).</summary>
		public static Type FindType(string name)
		{
			// The game's assembly and the plug-ins it references (a component may live in a plug-in's stand-in).
			try { foreach (var r in System.Reflection.Assembly.Load("Assembly-CSharp").GetReferencedAssemblies()) System.Reflection.Assembly.Load(r); } catch (System.IO.IOException) { }
			return AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(Component).IsAssignableFrom(t) && (t.Name == name || t.FullName == name))
				.OrderBy(t => t.FullName == name ? 0 : t.Namespace == null ? 1 : 2).FirstOrDefault();
		}

		/// <summary>Destroys every object and scene: a fresh start for the next run.</summary>
		public static void Reset()
		{
			foreach (GameObject g in GameObjects.Where(g => g.transform.parent == null).ToArray()) g.DestroyNow();
			GameObjects.Clear();
			Behaviours.Clear();
			Scenes.Clear();
			Scenes[0] = "Main";
			ActiveScene = 0;
			Loop.Reset();
			InputState.Clear(); // no key or touch is held at a start
		}
	}
}
