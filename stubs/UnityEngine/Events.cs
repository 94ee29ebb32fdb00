// Stand-in for UnityEngine.Events: UnityAction and UnityEvent (listeners added in code, and the persistent ones a prefab view sets).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	[Serializable]
	public abstract class UnityEventBase
	{
		protected readonly List<Delegate> m_Calls = new List<Delegate>();
		protected void Add(Delegate call) { m_Calls.Add(call); }
		protected void Remove(Delegate call) { int i = m_Calls.LastIndexOf(call); if (i >= 0) m_Calls.RemoveAt(i); }
		// A prefab's listeners: an object of the prefab, a method of it, and the object argument of a "Method(@path)" call,
		// copied and remapped by Instantiate.
		internal List<(Object target, string method, Object argument)> m_PersistentCalls = new List<(Object, string, Object)>();
		// Runs the persistent calls ("Method" taking the event's arguments or none, "Method(value)", or "Method(@path)"
		// taking its object), then gives the listeners added in code.
		protected Delegate[] Calls(params object[] args)
		{
			foreach (var call in m_PersistentCalls.ToArray())
			{
				if (call.target == null) continue;
				string[] parts = call.method.TrimEnd(')').Split('(');
				MethodInfo m = call.target.GetType().GetMethods().FirstOrDefault(x => x.Name == parts[0] && (parts.Length > 1 ? x.GetParameters().Length == 1 : x.GetParameters().Length <= args.Length));
				if (m == null) continue;
				object[] values = parts.Length == 1 ? args : parts[1].StartsWith("@") ? new object[] { call.argument }
					: new[] { Convert.ChangeType(parts[1], m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
				m.Invoke(call.target, m.GetParameters().Length == 0 ? null : values);
			}
			return m_Calls.ToArray();
		}
		public void RemoveAllListeners() { m_Calls.Clear(); }
		public int GetPersistentEventCount() { return m_PersistentCalls.Count; }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach (UnityAction c in Calls()) c(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in Calls(arg0)) c(arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> c in Calls(arg0, arg1)) c(arg0, arg1); }
	}

	[Serializable]
	public class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (UnityAction<T0, T1, T2> c in Calls(arg0, arg1, arg2)) c(arg0, arg1, arg2); }
	}
}
