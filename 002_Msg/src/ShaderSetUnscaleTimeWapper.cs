/*
 * Publishes the unscaled time as a global shader value every frame, so shaders can animate when
 * Time.timeScale is zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShaderSetUnscaleTimeWapper : MonoBehaviour
{
    public static ShaderSetUnscaleTimeWapper Instance;

    public List<string> findTargetShaderNames = new List<string>();

    public List<Material> shardedMaterials = new List<Material>();

    public Transform FindParent;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // With both lists empty, the component disables itself, which also stops the global time
        // update.
        if (findTargetShaderNames.Count <= 0 && shardedMaterials.Count <= 0)
        {
            base.enabled = false;
        }
    }

    public void UpdateMaterialList()
    {
    }

    public void AddNewMaterialFromTargetContainer(Transform target)
    {
    }

    public void AddNewMaterialFromTarget(Transform target)
    {
    }

    private void Update()
    {
        Shader.SetGlobalFloat("_UnscaledTime", Time.unscaledTime);
    }
}
