// Stand-in for UnityEngine.JsonUtility: public and [SerializeField] fields, nested [Serializable] classes, arrays and lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			var stream = new MemoryStream();
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				WriteObject(w, obj);
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			// Types derived from UnityEngine.Object, such as MonoBehaviour or ScriptableObject,
			// are still created and filled in this stub, unlike Unity's FromJson, which throws an
			// ArgumentException for them and accepts only plain classes and structs.
			object obj = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			FromJsonOverwrite(json, obj);
			return obj;
		}
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }))
				ReadObject(doc.RootElement, objectToOverwrite);
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static void WriteObject(Utf8JsonWriter w, object obj)
		{
			w.WriteStartObject();
			foreach (FieldInfo f in SerializedData.SerializedFields(obj.GetType()))
			{
				w.WritePropertyName(f.Name);
				WriteValue(w, f.GetValue(obj), f.FieldType);
			}
			w.WriteEndObject();
		}

		static void WriteValue(Utf8JsonWriter w, object v, Type type)
		{
			switch (v)
			{
				case null when type == typeof(string): w.WriteStringValue(""); return;
				case null when type.IsArray || IsList(type): w.WriteStartArray(); w.WriteEndArray(); return;
				case null when typeof(Object).IsAssignableFrom(type): w.WriteStartObject(); w.WriteNumber("instanceID", 0); w.WriteEndObject(); return;
				case null: w.WriteStartObject(); w.WriteEndObject(); return;
				case string s: w.WriteStringValue(s); return;
				case bool b: w.WriteBooleanValue(b); return;
				case Enum e: w.WriteNumberValue(Convert.ToInt64(e)); return;
				case float f: w.WriteNumberValue(f); return;
				case double d: w.WriteNumberValue(d); return;
				case Object o: w.WriteStartObject(); w.WriteNumber("instanceID", o.GetInstanceID()); w.WriteEndObject(); return;
				case IList l:
					Type elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
					w.WriteStartArray();
					foreach (object e in l) WriteValue(w, e, elem);
					w.WriteEndArray();
					return;
			}
			if (v.GetType().IsPrimitive || v is decimal) { w.WriteNumberValue(Convert.ToDecimal(v)); return; }
			WriteObject(w, v);
		}

		static void ReadObject(JsonElement e, object obj)
		{
			if (e.ValueKind != JsonValueKind.Object) return;
			foreach (FieldInfo f in SerializedData.SerializedFields(obj.GetType()))
				if (e.TryGetProperty(f.Name, out JsonElement v)) f.SetValue(obj, ReadValue(v, f.FieldType, f.GetValue(obj)));
		}

		static object ReadValue(JsonElement e, Type type, object current)
		{
			if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? null : e.GetRawText();
			if (type == typeof(bool)) return e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0;
			if (type.IsEnum) return Enum.ToObject(type, e.ValueKind == JsonValueKind.Number ? e.GetInt64() : Convert.ToInt64(Enum.Parse(type, e.GetString())));
			if (type.IsPrimitive || type == typeof(decimal)) return e.ValueKind == JsonValueKind.Number ? Convert.ChangeType(e.GetDecimal(), type) : current;
			if (typeof(Object).IsAssignableFrom(type)) return current;
			if (type.IsArray || IsList(type))
			{
				if (e.ValueKind != JsonValueKind.Array) return current;
				Type elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var items = new List<object>();
				foreach (JsonElement item in e.EnumerateArray()) items.Add(ReadValue(item, elem, elem.IsValueType ? Activator.CreateInstance(elem) : null));
				if (type.IsArray)
				{
					Array a = Array.CreateInstance(elem, items.Count);
					for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
					return a;
				}
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in items) list.Add(item);
				return list;
			}
			if (e.ValueKind != JsonValueKind.Object) return current;
			object obj = current ?? Activator.CreateInstance(type, true);
			ReadObject(e, obj);
			return obj;
		}
	}
}
