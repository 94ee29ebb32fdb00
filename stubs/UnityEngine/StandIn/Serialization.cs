// Part of the Unity stand-in: Unity's serialized-field rules, used by Instantiate (copy), placeholders and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public static class SerializedData
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		/// <summary>Public fields and [SerializeField] ones, not static, const, readonly or [NonSerialized], down to the engine's own classes.</summary>
		public static FieldInfo[] SerializedFields(Type type)
		{
			lock (s_Fields)
			{
				if (s_Fields.TryGetValue(type, out FieldInfo[] fields)) return fields;
				var list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
				return s_Fields[type] = list.ToArray();
			}
		}

		/// <summary>Copies the serialized fields, deep for arrays, lists, dictionaries and serializable classes and structs, mapping references through map.</summary>
		public static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				object value = f.GetValue(src);
				// queues, sets and the like are not serialized: the copy keeps its own, as its constructor made it
				if (value is IEnumerable && !(value is string || value is Object || value is IList || value is IDictionary)) continue;
				f.SetValue(dst, Copy(value, map));
			}
		}

		static object Copy(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				// A null field stays null here, while Unity's serializer fills a null field of a
				// serializable class with a new instance in the copy.
				case null: return null;
				case Object o: return map != null && map.TryGetValue(o, out Object m) ? m : o;
				case string _: return value;
				case Events.UnityEventBase e:
					var ev = (Events.UnityEventBase)Activator.CreateInstance(e.GetType());
					foreach (var call in e.m_PersistentCalls) ev.m_PersistentCalls.Add(((Object)Copy(call.target, map), call.method, (Object)Copy(call.argument, map)));
					return ev;
				case Array a:
					Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map), i);
					return arr;
				// Dictionaries are copied here, but Unity's serializer skips them, so after
				// Unity's Instantiate such a field holds only what the new instance's own
				// initializer made.
				case IDictionary d when value.GetType().GetConstructor(Type.EmptyTypes) != null:
					var dict = (IDictionary)Activator.CreateInstance(value.GetType());
					foreach (DictionaryEntry e in d) dict[Copy(e.Key, map)] = Copy(e.Value, map);
					return dict;
				case IList l when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var list = (IList)Activator.CreateInstance(value.GetType());
					foreach (object e in l) list.Add(Copy(e, map));
					return list;
			}
			Type t = value.GetType();
			if (t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.IsSerializable)
			{
				object box = System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value);
				CopyFields(value, box, map);
				return box;
			}
			if (t.IsClass && t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null && !(value is IDictionary))
			{
				object copy = Activator.CreateInstance(t);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}

		internal static GameObject CloneTree(GameObject src, Transform parent, bool worldPositionStays)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = Create(src, map);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
			root.m_ActiveSelf = false;
			if (parent != null) root.transform.SetParent(parent, worldPositionStays);
			root.SetActive(src.m_ActiveSelf);
			return root;
		}

		static GameObject Create(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, m_ActiveSelf = src.m_ActiveSelf };
			go.m_ActiveSelf = false;
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			if (st is RectTransform sr && t is RectTransform r) { r.anchorMin = sr.anchorMin; r.anchorMax = sr.anchorMax; r.sizeDelta = sr.sizeDelta; r.pivot = sr.pivot; }
			map[st] = t;
			foreach (Component c in src.m_Components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = go;
				go.m_Components.Add(copy);
				if (copy is Behaviour b) { World.Behaviours.Add(b); b.enabled = ((Behaviour)c).enabled; }
				map[c] = copy;
			}
			foreach (Transform child in st.m_Children)
			{
				GameObject cg = Create(child.gameObject, map);
				cg.transform.SetParent(t, false);
				cg.m_ActiveSelf = child.gameObject.m_ActiveSelf;
			}
			return go;
		}
	}
}
