/*
 * Spawns particle effects described by EffectDataManager records, taken from pooled prototypes,
 * and gives each one a material copy and a texture looked up by name. DoInit must run first: it
 * fills the material, texture and in-game effect caches, and falls back to asset-bundle textures
 * when the inspector array holds none. Bundle textures enter the texture cache through the
 * LoadTempEffectTextureFromAbFile coroutine, which settles a promise when loading finishes, and
 * leave it through ReleaseAllCacheTextures. SpawnEffect configures the root particle and its
 * children through SetUpParticle, which accumulates the longest lifetime in two fields, and
 * destroys the object after that time.
 */
using RSG;
using Sirenix.Utilities;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UiParticles;

public class EffectSpawnManager : MonoSingleton<EffectSpawnManager>
{
    public PoolBehaviour[] AllEffectParticlePrototype;

    public Material[] AllEffectMaterials;
    public Texture[] AllEffectTextures;

    public PoolBehaviour[] InGameNormalEffects; 
    /// <summary>
    /// Keyed by asset name; SetUpParticle logs an error and skips the texture when either name is
    /// missing.
    /// </summary>
    public Dictionary<string, Material> effectMaterialCache = new Dictionary<string, Material>();
    public Dictionary<string, Texture> effectTextureCache = new Dictionary<string, Texture>();
    public Dictionary<string, PoolBehaviour> InGameNormalEffectCache = new Dictionary<string,PoolBehaviour>();

    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so asset names in each array must be unique and
    /// DoInit must run only once per set of caches.
    /// </summary>
    public void DoInit()
    {
        for (int i = 0; i < AllEffectMaterials.Length; i++)
        {
            effectMaterialCache.Add(AllEffectMaterials[i].name, AllEffectMaterials[i]);
        }

        // Null slots are skipped; in bundle mode the array is emptied, leaving the cache empty
        // until bundles are loaded.
        if (!GameSetting.UseEffectAbFile)
        {
            //loadTextureFromResourceFolder
            bool IsDataExit = false;
            for (int i = 0; i < AllEffectTextures.Length; i++)
            {
                if (AllEffectTextures[i] != null)
                {
                    IsDataExit = true;
                    effectTextureCache.Add(AllEffectTextures[i].name, AllEffectTextures[i]);
                }
            }
            if (!IsDataExit)
            {
                //cannot find effect texture in resouce folder
                //change to ab
                GameSetting.UseEffectAbFile = true;
                AllEffectTextures = new Texture[0];
            }
        }
        else
            AllEffectTextures = new Texture[0];

        for (int i = 0; i < InGameNormalEffects.Length; i++)
        {
            InGameNormalEffectCache.Add(InGameNormalEffects[i].name, InGameNormalEffects[i]);
        }
    }

    /// <summary>
    /// Empties the inspector array, then destroys and releases every cached texture.
    /// </summary>
    public void ClearHoldTextures()
    {
        if (AllEffectTextures != null && AllEffectTextures.Length > 0)
            AllEffectTextures = new Texture[0];
        ReleaseAllCacheTextures();
    }
    /// <summary>
    /// Meant to be yielded on: it waits until the bundle load succeeds or fails and settles the
    /// promise either way. A name containing "JP" is rewritten for the current language, so
    /// "FireJP" with language index 2 becomes "FireZH", loaded from
    /// "all/minigame/rsc/effect/firezh". The cast indexes languageNames by the enum's integer
    /// value, so the enum order must match that array.
    /// </summary>
    public  IEnumerator LoadTempEffectTextureFromAbFile(Promise<bool> promise, string effectTextureName)
    {
        if (effectTextureName.Contains("JP") && CommonTextManager.CurrentUseLanguage != LanguageKey.JP)
            effectTextureName = effectTextureName.Replace("JP", languageNames[(int)CommonTextManager.CurrentUseLanguage]);

        // A cached null entry is reloaded rather than reported as loaded.
        if (effectTextureCache.ContainsKey(effectTextureName) && effectTextureCache[effectTextureName] != null)
        {
            promise.Resolve(true);
            yield break;
        }

        string targetAssetBundlePath_ = $"all/minigame/rsc/effect/{effectTextureName.ToLowerInvariant()}";
        Debug.Log(targetAssetBundlePath_);
        bool onLoadTexture = true;
        ResourceCache.LoadBundle(targetAssetBundlePath_).Then(ab =>
        {
            Debug.Log("Loaded =>" + effectTextureName);
            var loadContent = ab.LoadAsset<Texture2D>(effectTextureName);
            // An existing key is overwritten, replacing a null left in the cache.
            if (!effectTextureCache.ContainsKey(effectTextureName))
                effectTextureCache.Add(effectTextureName, loadContent);
            else
                effectTextureCache[effectTextureName] = loadContent;
            onLoadTexture = false;
            promise.Resolve(true);
        }
        , e =>
        {
            Debug.Log("Load Reject =>" + effectTextureName);
            onLoadTexture = false;
            promise.Reject(e);
        });
        yield return new WaitUntil(() => !onLoadTexture);
    }
    /// <summary>
    /// Each key is released through the same bundle path the loader builds, including textures that
    /// came from the inspector array.
    /// </summary>
    public void ReleaseAllCacheTextures()
    {
        if (effectTextureCache.Count > 0)
        {
            foreach (var effectTextureItem in effectTextureCache)
            {
                if (effectTextureItem.Value != null)
                    Destroy(effectTextureItem.Value);
                ResourceCache.Release($"all/minigame/rsc/effect/{effectTextureItem.Key.ToLowerInvariant()}");
            }
        }
        effectTextureCache.Clear();
    }
    /// <summary>
    /// The list passed in is consumed, since AutoEffect removes entries as it spawns them.
    /// </summary>
    public void SpawnEffectByList(List<string> effectNames)
    {
        StartCoroutine(AutoEffect(effectNames));
    }

    IEnumerator AutoEffect(List<string> effectNames)
    {
        // Only the first "All" entry is removed; the rest are spawned one at a time in order, each
        // waiting for its own lifetime before the next.
        effectNames.Remove("All");
        while (effectNames.Count > 0)
        {
            string currentEffectName = effectNames[0];
            SpawnEffect(currentEffectName, Vector2.zero, true);
            EffectData.ParticleData targetData_ = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleName(currentEffectName);
            effectNames.Remove(currentEffectName);
            yield return new WaitForSeconds(targetData_.GetLifeTime());
        }
    }

    /// <summary>
    /// Position is applied as a RectTransform anchored position for UI effects, which needs the
    /// prototype to carry a RectTransform, or as a world position otherwise.
    /// </summary>
    public void SpawnEffect(string effectName, Vector2 position, bool useUITransform = false, Transform partentTransform = null)
    {
        // Resets the accumulators SetUpParticle fills; with sub-emitters the root's lifetime is
        // also added to every child. Example: a root of 2 s with sub-emitters and a child of 1.5 s
        // gives max(2, 1.5 + 2) = 3.5 s; without sub-emitters it gives 2 s.
        currentLifeTime_ = -1;
        currentSubLifeTime_ = -0;
        EffectData.ParticleData targetData_ = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleName(effectName);
        if (targetData_ == null)
        {
            Debug.LogWarning("Not found Target Effect => " + effectName);
            return;
        }

        if (targetData_.TextureName.Contains("JP") && CommonTextManager.CurrentUseLanguage != LanguageKey.JP)
            targetData_.TextureName = targetData_.TextureName.Replace("JP", languageNames[(int)CommonTextManager.CurrentUseLanguage]);

        GameObject effectParticle = AllEffectParticlePrototype[targetData_.Prototype].LoadOrCreate(null);
        SetUpParticle(effectParticle, targetData_);
        // Children are paired with SubParticleIdList by order; children beyond the list are left
        // untouched.
        if (targetData_.SubParticleIdList.Count > 0)
        {
            int currentChildIndex = 0;
            foreach (var childParticle in effectParticle.EachChildren())
            {
                if (currentChildIndex >= targetData_.SubParticleIdList.Count)
                    break;
                EffectData.ParticleData childTargetData_ = DataConvertBase<EffectDataManager>.Instance.GetParticleDataByParticleId(targetData_.SubParticleIdList[currentChildIndex]);
                SetUpParticle(childParticle, childTargetData_, true);
                childParticle.SetActive(true);
                currentChildIndex++;
            }
        }

        if (useUITransform)
            effectParticle.GetComponent<RectTransform>().anchoredPosition = position;
        else
            effectParticle.transform.position = position;

        if (partentTransform != null)
            effectParticle.transform.SetParent(partentTransform);
        effectParticle.SetActive(true);
        // Destroys rather than returning to the pool, after the longest lifetime computed above.
        Destroy(effectParticle, currentLifeTime_);
    }

    float currentLifeTime_;
    float currentSubLifeTime_;
    /// <summary>
    /// The object is deactivated first, so the settings are applied while it is inactive and
    /// callers activate it afterwards.
    /// </summary>
    void SetUpParticle(GameObject target,EffectData.ParticleData data,bool isChild = false)
    {
        target.SetActive(false);
        var ps = target.GetComponent<ParticleSystem>();
        var targetMat = target.GetComponent<UiParticles.UiParticles>();
        // Particle system modules such as main write through to the system, so assigning to these
        // locals changes it directly.
        var main = ps.main;
        var textureAnimation = ps.textureSheetAnimation;
        
        main.startLifetime = data.GetLifeTime();

        if (!isChild)
        {
            if (ps.subEmitters.enabled)
                currentSubLifeTime_ = main.startLifetime.constant;
            target.transform.localScale = data.Scale_Transform;
            currentLifeTime_ = Mathf.Max(currentLifeTime_, main.startLifetime.constant);
        }
        else
            currentLifeTime_ = Mathf.Max(currentLifeTime_, main.startLifetime.constant + currentSubLifeTime_);

        main.startSizeXMultiplier= data.Scale_Particle.x;
        main.startSizeYMultiplier = data.Scale_Particle.y;
        main.startSizeZMultiplier = data.Scale_Particle.z;

        if (ps.textureSheetAnimation.enabled)
        {
            textureAnimation.numTilesX = data.Grid_X;
            textureAnimation.numTilesY = data.Grid_Y;
        }
        
        // An empty texture name keeps the prototype's own material.
        if (data.TextureName.Length> 0)
        {
            if (!effectMaterialCache.ContainsKey(data.MaterialName))
            {
                Debug.LogError($"Count:{effectMaterialCache.Count} EffectID:{data.Id} MaterialName:{data.MaterialName}");
                return;
            }
            if (!effectTextureCache.ContainsKey(data.TextureName))
            {
                Debug.LogError($"Count:{effectTextureCache.Count} EffectID:{data.Id} MaterialName:{data.TextureName}");
                return;
            }

            // A new Material is built from the cached one, so setting the texture does not change
            // the shared asset used by other spawns.
            Material mat = new Material(effectMaterialCache[data.MaterialName]);
            targetMat.material = mat;
            Debug.Log(data.TextureName);
            targetMat.material.SetTexture("_MainTex", effectTextureCache[data.TextureName]);
        }
    }

    /// <summary>
    /// Indexed by the language enum in the "JP" substitution.
    /// </summary>
    string[] languageNames = new string[]{ "JP", "US", "ZH" };

    /// <summary>
    /// Returns null for an unknown name; otherwise the pooled object is activated at the given
    /// world or local position.
    /// </summary>
    public GameObject SpawnInNormalEffect(string effectName,Vector3 position,GameObject parent = null,bool isLocal = false)
    {
        if (InGameNormalEffectCache.ContainsKey(effectName))
        {
            var obj = InGameNormalEffectCache[effectName].LoadOrCreate(parent);
            if (isLocal)
                obj.transform.localPosition = position;
            else
                obj.transform.position = position;
            obj.SetActive(true);
            return obj;
        }
        return null;
    }

}
