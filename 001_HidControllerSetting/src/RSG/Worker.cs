/*
 * Lazily creates one GameObject carrying a Worker component on first access and returns that
 * cached component on every later access.
 */
using UnityEngine;

namespace RSG
{
    internal class Worker : MonoBehaviour
    {
        private static Worker instance_;

        public static Worker Instance
        {
            get
            {
                if (instance_ == null)
                {
                    GameObject obj = new GameObject("<<PromiseWorker>>");
                    // Keeps the object alive across scene loads so the cached instance stays
                    // valid.
                    DontDestroyOnLoad(obj);
                    instance_ = obj.AddComponent<Worker>();
                }

                return instance_;
            }
        }
    }
}
