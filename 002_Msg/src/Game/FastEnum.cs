/*
 * Caches enum parsing and name lookup per type T in two static dictionaries, so repeated calls for
 * the same text or value skip Enum.Parse and ToString after the first.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public static class FastEnum<T>
    {
        private static Dictionary<string, T> parseCache_ = new Dictionary<string, T>();
        private static Dictionary<T, string> nameCache_ = new Dictionary<T, string>();

        public static T Parse(string name)
        {
            // Lowering the key lets "Foo" and "FOO" share one cache entry; Enum.Parse still
            // matches case-insensitively.
            name = name.ToLowerInvariant();
            T value;
            if (parseCache_.TryGetValue(name, out value)) return value;
            value = (T)Enum.Parse(typeof(T), name, true);
            parseCache_[name] = value;
            return value;
        }
        
        public static string ToString(T val)
        {
            string value;
            if (nameCache_.TryGetValue(val, out value)) return value;
            value = val.ToString();
            nameCache_[val] = value;
            return value;
        }
    }
}
