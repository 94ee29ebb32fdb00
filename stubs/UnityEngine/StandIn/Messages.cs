// Part of the Unity stand-in: calls Unity's messages (Awake, Start, Update...) on game components by name.
using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public static class Messages
	{
		static readonly ConcurrentDictionary<(Type, string, int), MethodInfo> s_Cache = new ConcurrentDictionary<(Type, string, int), MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static MethodInfo Find(Type type, string name, int argc)
		{
			return s_Cache.GetOrAdd((type, name, argc), key =>
			{
				for (Type t = key.Item1; t != null && t != typeof(Behaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(Flags))
						if (m.Name == key.Item2 && m.GetParameters().Length == key.Item3 && !m.IsGenericMethodDefinition) return m;
				return null;
			});
		}

		/// <summary>Calls a message with no argument; a returned IEnumerator runs as a coroutine. Exceptions are logged.</summary>
		public static void Call(Behaviour target, string name)
		{
			MethodInfo m = Find(target.GetType(), name, 0);
			if (m == null) return;
			try
			{
				object r = m.Invoke(target, null);
				if (r is System.Collections.IEnumerator e && target is MonoBehaviour mb && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		public static object Send(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = Find(target.GetType(), name, value == null ? 0 : 1) ?? Find(target.GetType(), name, 1);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}
	}
}
