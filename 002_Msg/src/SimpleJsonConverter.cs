using System;
using System.Collections.Generic;

/// <summary>
/// A dictionary in a form JsonUtility writes and reads: the keys and the values as two lists.
/// </summary>
[Serializable]
public class SimpleJsonConverter<K, V>
{
    public List<K> Keys = new List<K>();
    public List<V> Values = new List<V>();

    public SimpleJsonConverter() { }

    public SimpleJsonConverter(Dictionary<K, V> dictionary)
    {
        Keys.AddRange(dictionary.Keys);
        Values.AddRange(dictionary.Values);
    }

    public Dictionary<K, V> ToDictionary()
    {
        var ret = new Dictionary<K, V>();
        for (int i = 0; i < Keys.Count; i++)
        {
            ret[Keys[i]] = Values[i];
        }
        return ret;
    }
}
