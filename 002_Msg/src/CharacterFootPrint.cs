/*
 * Leaves copies of the bound character model on board squares as footprints and removes them
 * again. Each footprint clone and its square are pushed onto two parallel stacks in the same call,
 * so both stacks hold the same count and pop together. BindNewCharacter must run first, because
 * CreateFootPrint does nothing while no character is bound.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharacterFootPrint : MonoBehaviour
{
    public Stack<GameObject> footprints = new Stack<GameObject>();
    public Stack<Masu> footprintMasus = new Stack<Masu>();

    public Material FrontMaterial;
    public Material BackMaterial;
    public GameObject characterObj;

    /// <summary>
    /// With scene asset bundles, the front material's shader name is added to the scene loader's
    /// collector once. Both materials then get their shader looked up again by name through
    /// Shader.Find.
    /// </summary>
    public void BindNewCharacter(GameObject spawnObj)
    {
        characterObj = spawnObj;
        if (GameSetting.UseSceneAssetbundle)
        {
            if (!MonoSingleton<SceneLoadManager>.Instance.shaderCollecter.Contains(FrontMaterial.shader.name))
            {
                MonoSingleton<SceneLoadManager>.Instance.shaderCollecter.Add(FrontMaterial.shader.name);
            }
            FrontMaterial.shader = Shader.Find(FrontMaterial.shader.name);
            BackMaterial.shader = Shader.Find(BackMaterial.shader.name);
        }
    }

    public void CreateFootPrint(Masu masu, DraPlayer player)
    {
        if (!GameMainParameter.Instance.AllowCreatePlayerFootPrint)
        {
            return;
        }

        if(characterObj == null)
        {
            return;
        }

        var cloneObj = GameObject.Instantiate(characterObj);
        // Vector3.back is (0,0,-1), so the clone sits 0.2 units toward negative z from the
        // square's position.
        cloneObj.transform.position = masu.GetPosition() + Vector3.back * 0.2f;
        cloneObj.transform.localScale = Vector3.one;
        var cloneObjRenderer = cloneObj.GetComponent<MeshRenderer>();

        var frontMaterial = new Material(FrontMaterial);
        var backMaterial = new Material(BackMaterial);

        // The clone's renderer needs at least two materials: slot 0 supplies the front texture and
        // scale, and slot 1 the back ones. New copies of the shared materials are made, so these
        // edits stay on this footprint only.
        frontMaterial.SetTexture("_MainTex", cloneObjRenderer.materials[0].GetTexture("_MainTex"));
        backMaterial.SetTexture("_MainTex", cloneObjRenderer.materials[1].GetTexture("_MainTex"));

        frontMaterial.SetTextureScale("_MainTex", cloneObjRenderer.materials[0].GetTextureScale("_MainTex"));
        backMaterial.SetTextureScale("_MainTex", cloneObjRenderer.materials[1].GetTextureScale("_MainTex"));

        // Both faces get the offset of the player's first idle frame, so the footprint shows that
        // pose.
        var newOffset = player.AnimationManager.GetIdleFirst();
        frontMaterial.SetTextureOffset("_MainTex", newOffset);
        backMaterial.SetTextureOffset("_MainTex", newOffset);

        cloneObjRenderer.materials = new Material[] { frontMaterial, backMaterial };

        footprints.Push(cloneObj);
        footprintMasus.Push(masu);
    }

    public Masu GetFirstMasu()
    {
        if(footprintMasus.Count == 0)
        {
            return null;
        }
        // Stack enumeration runs from top to bottom, so Last() is the bottom entry, which is the
        // square of the oldest footprint still held.
        return footprintMasus.Last();
    }

    public void DestoryLastFootPrint()
    {
        if (footprints.Count > 0)
        {
            footprintMasus.Pop();
            Destroy(footprints.Pop());
        }
    }

    public void ClearAllFootPrints()
    {
        if (footprints.Count > 0)
        {
            foreach (var footprint in footprints)
            {
                Destroy(footprint);
            }

            footprints = new Stack<GameObject>();
            footprintMasus = new Stack<Masu>();
        }
    }
}
