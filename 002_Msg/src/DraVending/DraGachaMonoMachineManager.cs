using UnityEngine;

namespace DraVending
{
    /// <summary>
    /// Adds nothing to DraGachaMachineSystem; the empty Unity callbacks run but do nothing.
    /// </summary>
    public class DraGachaMonoMachineManager : DraGachaMachineSystem
    {
        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
