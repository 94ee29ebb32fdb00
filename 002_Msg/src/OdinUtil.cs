using System.Reflection;

public static class OdinUtil
{
    /// <summary>
    /// Reads a field or property path ("A.B") from source. An empty path gives source itself; a
    /// missing member or a value of another type gives default.
    /// </summary>
    public static T ResolveValue<T>(object source, string path)
    {
        object value = source;
        if (!string.IsNullOrEmpty(path))
        {
            foreach (var name in path.Split('.'))
            {
                if (value == null)
                {
                    break;
                }
                var type = value.GetType();
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                var field = type.GetField(name, flags);
                var property = field == null ? type.GetProperty(name, flags) : null;
                value = field != null ? field.GetValue(value) : property?.GetValue(value);
            }
        }
        return value is T result ? result : default;
    }
}
