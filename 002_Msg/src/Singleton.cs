/// <summary>
/// Plain lazy singleton, made on first use; not thread-safe.
/// </summary>
public class Singleton<T> where T : Singleton<T>, new()
{
    private static T instance_;

    public static T Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new T();
                instance_.Initialize();
            }
            return instance_;
        }
    }

    protected virtual void Initialize()
    {
    }
}
