using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// MonoSingleton on Odin's serialized behaviour: Instance finds the live component, else makes one
/// from the prefab of the class's name where there is one, else on a new object.
/// </summary>
public class SerializedMonoSingleton<T> : SerializedMonoBehaviour where T : MonoBehaviour
{
    private static T instance_;

    public static T Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = FindObjectOfType<T>();
            }
            if (instance_ == null)
            {
                var prefab = Resources.Load<GameObject>(typeof(T).Name);
                var obj = prefab != null ? Instantiate(prefab) : new GameObject(typeof(T).Name);
                instance_ = obj.GetComponent<T>();
                if (instance_ == null)
                {
                    instance_ = obj.AddComponent<T>();
                }
            }
            return instance_;
        }
    }

    public static bool HasInstance
    {
        get { return instance_ != null; }
    }

    protected virtual void Awake()
    {
        if (instance_ == null)
        {
            instance_ = this as T;
        }
        DontDestroyOnLoad(gameObject);
    }

    protected void Update()
    {
    }
}
