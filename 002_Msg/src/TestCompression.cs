using UnityEngine;

/// <summary>
/// Both message methods are empty, so attaching this has no effect.
/// </summary>
public class TestCompression : MonoBehaviour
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
