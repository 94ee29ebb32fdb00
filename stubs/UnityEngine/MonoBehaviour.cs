// Stand-in for UnityEngine.MonoBehaviour: lifecycle messages, coroutines and Invoke, stepped by UnityEngine.StandIn.Loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		internal bool m_Started;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal readonly List<(string method, float time, float repeat)> m_Invokes = new List<(string, float, float)>();

		public bool useGUILayout { get; set; } = true;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			m_Coroutines.Add(co);
			co.Advance();
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Messages.Send(this, methodName, value);
			var co = StartCoroutine((IEnumerator)r);
			if (co != null) co.m_MethodName = methodName;
			return co;
		}
		public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in m_Coroutines.Where(c => c.m_Root == routine).ToArray()) c.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in m_Coroutines.Where(c => c.m_MethodName == methodName).ToArray()) c.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines.ToArray()) c.Stop(); }

		public void Invoke(string methodName, float time) { m_Invokes.Add((methodName, Time.time + time, -1f)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { m_Invokes.Add((methodName, Time.time + time, repeatRate)); }
		public void CancelInvoke() { m_Invokes.Clear(); }
		public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking() { return m_Invokes.Count > 0; }
		public bool IsInvoking(string methodName) { return m_Invokes.Any(i => i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }

		internal void RunInvokes()
		{
			for (int i = 0; i < m_Invokes.Count; i++)
			{
				var inv = m_Invokes[i];
				if (inv.time > Time.time) continue;
				if (inv.repeat >= 0f) m_Invokes[i] = (inv.method, inv.time + Mathf.Max(inv.repeat, 0.0001f), inv.repeat);
				else m_Invokes.RemoveAt(i--);
				Messages.Call(this, inv.method);
				if (!isActiveAndEnabled) return;
			}
		}

		internal override void OnDeactivated()
		{
			base.OnDeactivated();
			if (m_GameObject == null || !m_GameObject.activeInHierarchy) StopAllCoroutines();
		}

		internal override void DestroyComponent()
		{
			StopAllCoroutines();
			m_Invokes.Clear();
			base.DestroyComponent();
		}
	}
}
