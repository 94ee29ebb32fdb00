/*
 * Keeps two sets of 3D models in step with incoming messages. The numbered slots follow a fixed
 * order of calls: LoadModel caches a package's model under a file number, GmoLoad clones that file
 * into a slot, DrawModel positions and tints the listed slots and shows only the displayed ones,
 * and GmoUnload destroys a slot and frees swapped materials. The second set is driven by doRender,
 * which builds models from a ModelList the first time it sees them and caches them under the hash
 * of a path key. On later renders it moves, layers, billboards, recolours and swaps those models
 * into concentration materials, and it fills the observation points and the pick list that
 * HitCheck reads. Models a render does not list are hidden, and after ClearCache the hidden ones
 * are destroyed on the next render.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Msg;
using RSG;
using System.Linq;
using Game;

public class ModelManager : RenderManager<ModelManager, ModelList>
{
    /// <summary>
    /// Parent under which doRender places every model it creates, so their Position, Rotation and
    /// Scale are local to this object.
    /// </summary>
    public GameObject ObjectPlaces;

    /// <summary>
    /// Materials whose shader is this one keep their own colour when DrawModel applies the
    /// per-frame tint.
    /// </summary>
    public Shader UnlitColorShader;
    public Shader ConcentrationShader;
    public Shader ConcentrationTexShader;
    /// <summary>
    /// Template copied once per material when a background model enters concentration mode; each
    /// copy is given the original material's _MainTex.
    /// </summary>
    public Material ConcentrationMaterial;
    /// <summary>
    /// Prefab cloned under the invisible cube that doRender builds for each object part attached to
    /// a cached parent model.
    /// </summary>
    public GameObject ConcentrationParticle;
    public GameObject ObjSpotlight;
    /// <summary>
    /// Single clone of ObjSpotlight, made on the first non-empty render, hidden at the start of
    /// every render and re-attached to a character that has Spotlight set.
    /// </summary>
    private GameObject objectSpotlight;

    /// <summary>
    /// Last concentration state applied to a background model. One flag is shared by all models,
    /// and a change in it flips the material swap in doRender.
    /// </summary>
    private bool nowConcentrationMode = false;

    /// <summary>
    /// Turns on the Debug.Log traces of loading and animation playback.
    /// </summary>
    public static bool LogEnabled = false;

    /// <summary>
    /// Number of renders during which models that dropped out of the list stay as they were;
    /// doRender lowers it by one per non-empty render and hides those models once it is zero.
    /// </summary>
    public int ObservationChangeWait = 0;

    /// <summary>
    /// Motion names for character animation entries, indexed by ModelNo when FilePath contains
    /// "chara" and the path is not stand_007_20. Paired entries repeat a name, so two indices play
    /// the same clip.
    /// </summary>
    private static string[] exisal_motion_table = new string[]
    {
            "0101_wait",                     //Wait
            "0201_search",                 //Search
            "0301_rush",                     //Rush dash
            "0401_clash",                  //Clash
            "0501_walk",                     //Walk
            "0601_construction1",      //Construction
            "0602_construction2",
            "0603_trim",
            "0604_drill",
            "0605_tree",
            "0606_tree_return",
            "0607_container",
            "0608_container_return",
            "0609_roller",
            "0701_jump",             //Jump up
            "0702_jump",             //Jump Down
            "0801_momota_wait",      //Mesousa wait
            "1001_momota_talk_normal",     //Mesousa Talk 1
            "1001_momota_talk_normal",    //Mesousa Talk 2
            "1101_momota_talk_genki",     //Mesousa Genki Talk 1
            "1101_momota_talk_genki",    //Mesousa Genki Talk 2
            "1201_momota_talk_akire",     //Mesousa Disappointed Talk 1
            "1201_momota_talk_akire",    //Mesousa Disappointed Talk 2
            "1401_ohma_wait",      // Big Natsu wait
            "1601_ohma_talk_normal",// Big Natsu Talk 1
            "1601_ohma_talk_normal" ,// Big Natsu talk 2
            "1701_ohma_talk_genki", // Big Genki 1
            "1701_ohma_talk_genki", // Big Genki 2
            "1801_ohma_talk_akire", // Big Dissapointmed 1
            "1801_ohma_talk_akire", // Big Dissapointed 2
            "1901_shoot",             //Shoot
            "2001_shoot_up",        //Shoot (Up)
            "2101_blow",             //Knockback
            "2201_damage1",         // Big Large
            "2201_damage2",         // Big Small
            "2301_intimidation",    //Bluff
            "2401_power_off"         //Exhaust
    };

    /// <summary>
    /// Same lookup for entries whose path contains stand_007_20; indices 3, 4 and 5 all play the
    /// rocket punch clip.
    /// </summary>
    private static string[] kibo_motion_table = new string[]
    {
            "0101_wait",                     //Wait
            "0201_move_down",         //Move (bottom)
            "0303_move_front",            //Move (front)
            "0403_rocket",                      //Rocket Punch
            "0403_rocket",                      //Rocket Punch
            "0403_rocket",                      //Rocket Punch
            "0501_wait",                     //Wait
            "0601_left",                      //Left Turn One foot operation
            "0701_right",                     //Right One footed turn
            "0801_up",                        //Up (bottom)
            "0901_down",                    //Down (bottom)
            "1001_front",                    //Backward (bottom)
            "1101_back",                     //Forward (bottom)
            "1201_damage",                  //Damage
            "1301_blow",                       //Knockback
    };

    /// <summary>
    /// Live GMO slots keyed by slot number (the No of GmoLoad); each value is the GmoInfo on the
    /// wrapper object built by CreateModel.
    /// </summary>
    private Dictionary<int, GmoInfo> modelList_ = new Dictionary<int, GmoInfo>();
    /// <summary>
    /// Loaded model sources keyed by the number LoadModel received, which GmoLoad looks up as
    /// FileNo. Each entry owns an RcObject that is disposed when that number is loaded again.
    /// </summary>
    private Dictionary<int, GmoFile> gmoFileList_ = new Dictionary<int, GmoFile>();

    private Dictionary<Material, Shader> shaderBackupList_ = new Dictionary<Material, Shader>();

    /// <summary>
    /// Set by doRender when the path contains 135_lab_amami and the file is "model";
    /// GetKinkoModelAnimation reads it.
    /// </summary>
    private GameObject KinkoModel;

    /// <summary>
    /// Set by ClearCache and cleared by the next doRender that gets a non-empty list.
    /// </summary>
    private bool cacheClearFlag;

    /// <summary>
    /// Returns null until doRender has seen that model. The Animation is looked up on the root
    /// object only, not on its children.
    /// </summary>
    public Animation GetKinkoModelAnimation()
    {
        if(KinkoModel != null)
        {
            return KinkoModel.GetComponent<UnityEngine.Animation>();
        }
        return null;
    }

    /// <summary>
    /// Every offscreen type known here maps to layer 12. Any other value throws, which ends a
    /// DrawModel call partway through its list.
    /// </summary>
    public int GetLayerFromOffscreenType(int offscreenType)
    {
        switch (offscreenType)
        {
            case 0:
                return 12;

            case 1:
            case 2:
                return 12;

            case 3:
            case 4:
                return 12;


            case 101:
                return 12;

            default:
                throw new Exception(String.Format("Unkonwn OffscrType {0}", offscreenType));
        }
    }

    /// <summary>
    /// Only types 3 and 4 count as offscreen. The accepted set matches GetLayerFromOffscreenType,
    /// and any other value throws.
    /// </summary>
    public bool IsOffscreenType(int offscreenType)
    {
        switch (offscreenType)
        {
                case 3:
                case 4:
                    return true;

                default:
                    throw new Exception(String.Format("Unkonwn OffscrType {0}", offscreenType));

                case 0:
                case 1:
                case 2:
                case 101:
                    return false;
        }
    }

    /// <summary>
    /// Matches a picked colour against the offscreen colour of the character entries from the last
    /// doRender. colvec holds bytes from 0 to 255, not normalized floats: OffscrColor 0x10203040
    /// matches (16, 32, 48), and the low alpha byte is ignored. On a match type becomes 1 and no
    /// becomes the ModelNo; otherwise both refs keep their values.
    /// </summary>
    public bool HitCheck(Vector3 colvec,ref int type, ref int no)
    {
            // modelInfoList holds every non-animation entry, visible or not, so hidden characters
            // can still match.
            foreach (var info in modelInfoList)
            {
                if (info.Chara)
                {
                    if (new Vector3((float)((info.OffscrColor & 0xFF000000) >> 24),
                        (float)((info.OffscrColor & 0x00FF0000) >> 16),
                         (float)((info.OffscrColor & 0x0000FF00) >> 8)) == colvec)
                    {
                        type = 1;
                        no = info.ModelNo;
                        return true;
                    }
                }
            }
            return false;
    }

    /// <summary>
    /// With throwIfNotFound false, a missing number returns null instead of throwing.
    /// </summary>
    public GmoInfo FindModel(int modelNo, bool throwIfNotFound = true)
    {
        GmoInfo model = null;
        if (modelList_.TryGetValue(modelNo, out model))
            return model;

        if (throwIfNotFound == true)
            throw new Exception(String.Format("Model not found, model no = {0}", modelNo));

        return null;
    }

    public void AddCollider(int modelNo, GameObject model)
    {
        // Inactive children are skipped, because GetComponentsInChildren without includeInactive
        // returns only active ones.
        Component[] models = model.GetComponentsInChildren(typeof(MeshRenderer));
        if(models != null)
        {
            foreach (var Meshes in models)
            {
                Meshes.gameObject.AddComponent<MeshCollider>();
            }
        }
    }

    #region Message response functions
    /// <summary>
    /// Resolves a package address to its model and stores it as the GmoFile for modelNo, replacing
    /// any earlier entry. Failures are only logged: the caller gets the same empty LoadModelResult
    /// either way, and the previous entry is kept.
    /// </summary>
    public LoadModelResult LoadModel(long address, int modelNo)
    {
        var addressInfo = PkgResourceManager.Instance.FindByAddress(address, false);
        if (LogEnabled)
            Debug.Log(String.Format("LoadModel ModelFileNo:{0}", addressInfo));

        PkgObject pkgObj = null;
        // A file address yields a pack that holds the model as its first object; any other kind
        // carries its object directly.
        if (addressInfo.Kind == PkgResourceManager.AddressKind.File)
        {
            // There always is one element in the list. It's set in Import() of ModelImporter.
            pkgObj = addressInfo.AsPack().pkgObjectList[0];
        }
        else
        {
            pkgObj = addressInfo.PkgObject;
        }

        if (pkgObj == null)
        {
            Debug.LogErrorFormat("Load model failed, obj is null. no:{0}, pack:{1}", modelNo, addressInfo);
            return new LoadModelResult();
        }

        // The package object must hold a GameObject; anything else is rejected here.
        var model = pkgObj.Obj as GameObject;
        if (model == null)
        {
            Debug.LogErrorFormat("Load model failed, no:{0}, pack:{1}", modelNo, addressInfo);
            return new LoadModelResult();
        }

        // This extra clip becomes index 1 of the AnimationClipHolder built in CreateModel.
        var animation = pkgObj.AnimationClip;

        // Remove old cache if necessary.
        GmoFile oldGmo;
        // The old pack is disposed before the number is reused, so each number holds at most one
        // live RcObject.
        if (gmoFileList_.TryGetValue(modelNo, out oldGmo))
        {
            if (oldGmo.Pack != null)
                oldGmo.Pack.Dispose();

            gmoFileList_.Remove(modelNo);
        }

        gmoFileList_[modelNo] = new GmoFile()
        { 
            Pack = new RcObject<GameObject>(addressInfo.Resource, model), 
            GmoFileNo = modelNo, 
            Model = model, 
            Animation = animation 
        };

        return new LoadModelResult();
    }

    /// <summary>
    /// Builds a slot: an empty wrapper carrying GmoInfo, with a clone of the file's model under it.
    /// It registers the GmoInfo in modelList_ under gmoNo and returns it.
    /// </summary>
    private GmoInfo CreateModel(int gmoNo, GmoFile gmoFile, DrawFrame.Types.GmoInfo gmo)
    {
        var modelObj = new GameObject();
        var modelComp = modelObj.AddComponent<GmoInfo>();

        var originalObj =  gmoFile.Model;
        var targetObj = GameObject.Instantiate(originalObj);
        var anime = targetObj.GetComponent<Animation>();

        // Instantiate appends "(Clone)" to the name; this line restores the source object's name.
        targetObj.name = originalObj.name;
        targetObj.transform.SetParent(this.transform, false);


        // Clip 0 is the model's own default clip and clip 1 is the file's extra clip;
        // GmoAnimeEndGet indexes this array with srcNo.
        if (anime != null && gmoFile.Animation != null)
        {
            anime.gameObject.AddComponent<AnimationClipHolder>().Clips = new AnimationClip[] { anime.clip, gmoFile.Animation };
        }

        // Only a looping default clip starts on its own; any other clip waits until it is played.
        if (anime != null && anime.clip != null)
        {
            if (anime.clip.wrapMode == WrapMode.Loop)
	        {
                anime.playAutomatically = true;
            }
            else
	        {
                anime.playAutomatically = false;
            }
        }

        modelComp.Model = originalObj;
        modelComp.Root = targetObj;
        modelComp.GmoFile = gmoFile;

        modelComp.SetModels(targetObj.GetComponentsInChildren<Renderer>() );

        // The clone moves from the manager to the wrapper with its local transform kept, so the
        // position and scale DrawModel sets on the wrapper carry it.
        targetObj.transform.SetParent(modelObj.transform, false);

        //Add colliders
        SerializedMonoSingleton<ModelManager>.Instance.AddCollider(modelComp.GmoNo, modelObj);
        // Overwrites any GmoInfo already under gmoNo without destroying it; GmoLoad destroys a
        // duplicate before calling here.
        modelList_[gmoNo] = modelComp;
        modelObj.transform.SetParent(this.transform, false);
        // Runs on the clone, whose name was reset to the source name.
        localizeModel(targetObj);

        return modelComp;
    }

    /// <summary>
    /// Swaps main textures for the current text language; language 0 and names that do not start
    /// with "id" are skipped. The bundle path uses the name minus its last seven characters, the
    /// length of Unity's "(Clone)" suffix, so a name shorter than seven characters makes Substring
    /// throw.
    /// </summary>
    private void localizeModel(GameObject modelObj)
    {
        if(GameSetting.TextLang == 0 ||
           !modelObj.name.StartsWithFast("id") )
            return;

        string name = modelObj.name.Substring(0, modelObj.name.Length - 7);
        string dirName = String.Format("{0}/model/bg_texture/{1}", AppUtil.LangToDir(GameSetting.TextLang), name);
        var lzbundle = ResourceCache.GetBundle(dirName);

        // If the language bundle is not loaded yet, the model keeps its default textures and this
        // method does not retry.
        if (!lzbundle.IsLoaded)
        {
            UnityEngine.Debug.LogWarning(dirName + " not yet loaded");
            return;
        }

        foreach (var renderer in modelObj.GetComponentsInChildren<MeshRenderer>())
        {
            // Each material's texture is replaced by the bundle texture with the same name; a
            // material with no texture, or with no matching asset, is left alone.
            if (renderer.materials.Length > 0)
            {
                for(int i = 0; i < renderer.materials.Length; i++)
                {
                    var texture = renderer.materials[i]?.mainTexture;
                    if (texture != null)
                    {
                        var lzObj = lzbundle.LoadAsset<Texture2D>(texture.name);
                        if (lzObj != null)
                        {
                            renderer.materials[i].mainTexture = lzObj;
                        }
                    }    
                }
            }
            else
            {
                var texture = renderer.material?.mainTexture;
                if (texture != null)
                {
                    var lzObj = lzbundle.LoadAsset<Texture2D>(texture.name);
                    if (lzObj != null)
                    {
                        renderer.material.mainTexture = lzObj;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies one frame of GMO draw data. Every slot is first marked not updated, each displayed
    /// entry updates and marks its slot, and afterwards only marked slots stay active. An entry
    /// with Disp false is skipped, so its slot is hidden; a displayed entry for a number with no
    /// slot makes FindModel throw.
    /// </summary>
    public void DrawModel(DrawFrame mes, List<DrawFrame.Types.GmoInfo> gmos)
    {
        foreach (var model in modelList_.Values)
        {
            model.Updated = false;
        }

        // Counts displayed entries; a count of zero is passed to checkReverseAnimation as
        // noAction.
        int modelCnt = 0;
        foreach (var gmo in gmos)
        {
            if (gmo.Disp == false)
            {
                continue;
            }

            modelCnt++;
            
            var modelInfo = FindModel(gmo.GmoNo);

            // The converted position is multiplied by 0.1, so (100, 0, 50) lands at (10, 0, 5),
            // while Scale is multiplied by 10, so 0.1 becomes 1.
            modelInfo.transform.localPosition = gmo.Pos.ToUnityVector3() * 0.1f;
            modelInfo.transform.localScale = gmo.Scale.ToRawVector3() * 10f; //Magnification 10  

            // Billboard turns the model toward camera 0 about the vertical axis only, by moving
            // the target to the model's height; Billboard2 faces the camera fully.
            if (gmo.RotType == DrawFrame.Types.RotType.Billboard)
            {
                var target = CameraManager.Instance.Camera3D[0].transform.position;
                target.y = modelInfo.transform.position.y;
                modelInfo.transform.LookAt(target);

                // The z and x components of the quaternion built from the negated rotation are
                // then used as angles in degrees. z rolls about the horizontal line toward the
                // camera, and x tilts about the horizontal line at right angles to it, where (dx,
                // dz) is turned to (dz, -dx).
                var q = Quaternion.Euler(-gmo.Rot.ToRawVector3());
                if (q.z != 0.0f)
                    modelInfo.transform.Rotate(new Vector3(target.x - modelInfo.transform.position.x, 0,target.z - modelInfo.transform.position.z), q.z);
                if (q.x != 0.0f)
                    modelInfo.transform.Rotate(new Vector3(target.z - modelInfo.transform.position.z, 0, -(target.x - modelInfo.transform.position.x) ), -q.x);
            }
            else if (gmo.RotType == DrawFrame.Types.RotType.Billboard2)
            {
                var target = CameraManager.Instance.Camera3D[0].transform.position;
                modelInfo.transform.LookAt(target);

                var q = Quaternion.Euler(-gmo.Rot.ToRawVector3());
                if (q.z != 0.0f)
                    modelInfo.transform.Rotate(new Vector3(target.x - modelInfo.transform.position.x, 0, target.z - modelInfo.transform.position.z), q.z);
                if (q.x != 0.0f)
                    modelInfo.transform.Rotate(new Vector3(target.z - modelInfo.transform.position.z, 0, -(target.x - modelInfo.transform.position.x)), -q.x);
            }
            modelInfo.GmoNo = gmo.GmoNo;
            modelInfo.OffCol = gmo.OffColor.ToColorVec3();

            // Resolved before the renderer loop, so an unknown offscreen type throws before any
            // renderer of this slot changes.
            var layer = GetLayerFromOffscreenType(gmo.OffscrType);

            UnityEngine.Color offColor;

            // Alpha 0, or pure blue (0, 0, 255), means no off colour. Otherwise each byte is
            // divided by 255, so (255, 128, 0, 255) becomes (1, 0.502, 0, 1).
            if(gmo.OffColor.A == 0 ||
                (gmo.OffColor.R == 0 &&
                gmo.OffColor.G == 0 &&
                gmo.OffColor.B == 255 ))
            {
                offColor = UnityEngine.Color.clear;
            }   
            else
            {
                offColor = new UnityEngine.Color(
                    gmo.OffColor.R / 255.0f,
                    gmo.OffColor.G / 255.0f,
                    gmo.OffColor.B / 255.0f,
                    gmo.OffColor.A / 255.0f);
            }

            // CachedShadow holds the shadow flag applied on the last frame, so _Shadow is written
            // only when EazyShadow changes; it is stored after the loop.
            int ShadowParam = modelInfo.CachedShadow;
            foreach (var model in modelInfo.AllModels)
            {
                model.gameObject.layer = layer;
                model.gameObject.tag = "Model";
                // A renderer with several materials tints each one, and a single-material renderer
                // tints its only material. Materials on UnlitColorShader keep their colour in both
                // cases.
                if (model.materials.Count() > 1)
                {
                    foreach (var mat in model.materials)
                    {
                        if(mat.shader != UnlitColorShader)
                            mat.color = gmo.Col.ToColor();
                    }
                }
                else
                {
                    if (model.material.shader != UnlitColorShader)
                    {
                        UnityEngine.Color col = gmo.Col.ToColor();
                        model.material.color = col;
                    }
                }

                // Only the first material gets _Shadow, also on renderers with several materials.
                if(ShadowParam != gmo.EazyShadow)
                {
                    if(gmo.EazyShadow != 0)
                    {
                        model.material.SetInt("_Shadow", 1);
                    }
                    else
                    {
                        model.material.SetInt("_Shadow", 0);
                    }
                }


                // A clear off colour leaves _OffColor and sortingOrder untouched, so the last
                // non-clear values remain.
                if(offColor.a != 0)
                {
                    var mat = model.material;
                    if (mat != null && mat.HasProperty("_OffColor"))
                        mat.SetColor("_OffColor", offColor);

                    // For type 4, larger Pri values give a lower sortingOrder: Pri 3 sets it to
                    // -3.
                    if(gmo.OffscrType == 4)
                    {
                        model.sortingOrder = -gmo.Pri;
                    }
                }
            }

            modelInfo.CachedShadow = gmo.EazyShadow;
            modelInfo.Updated = true;
        }

        // A slot that was missing from this frame's list, or not displayed, ends inactive; every
        // updated slot ends active.
        foreach (var model in modelList_.Values)
        {
            if(!checkReverseAnimation(model.gameObject, model.Updated, modelCnt == 0))
            {
                model.gameObject.SetActive(model.Updated);
            }
        }
    }

    /// <summary>
    /// Returns false for every input, which leaves the activation in DrawModel to the Updated flag.
    /// </summary>
    private bool checkReverseAnimation(GameObject obj, bool updated, bool noAction)
    {
        return false;
    }

    /// <summary>
    /// Creates slot No from file FileNo. A slot already using No is logged, destroyed and replaced.
    /// A missing file returns Error true, and any old slot with that number stays removed.
    /// </summary>
    public GmoLoadResult GmoLoad(GmoLoad mes)
    {
        if (LogEnabled)
            Debug.Log(String.Format("GmoLoad {0} {1}", mes.No, mes.FileNo));

        GmoInfo model;
        if (modelList_.TryGetValue(mes.No, out model) == true)
        {
            Debug.LogError(String.Format("Gmo already exists, modelNo={0}", mes.No));
            // Destroy takes effect at the end of the frame, but the dictionary entry is removed at
            // once, so CreateModel can reuse the number.
            UnityEngine.Object.Destroy(model.gameObject);
            modelList_.Remove(mes.No);
        }

        if (gmoFileList_.ContainsKey(mes.FileNo) == false)
        {
            Debug.LogError(String.Format("GmoFile not found, FileNo={0}", mes.FileNo));
            return new GmoLoadResult { Error = true };
        }

        model = CreateModel(mes.No, gmoFileList_[mes.FileNo], null);

        return new GmoLoadResult();
    }

    public GmoUnloadResult GmoUnload(GmoUnload mes)
    {
        // The number must exist or FindModel throws. The cached materials of renderers that still
        // exist are kept; those of gone renderers are destroyed.
        UnityEngine.Object.Destroy(FindModel(mes.No, true).gameObject);
        // Keeps the cached materials of renderers that still exist, so a later swap back out of
        // concentration can restore them.
        modelList_.Remove(mes.No);

        // Collects the instance IDs of every MeshRenderer under a cached doRender model, inactive
        // ones included.
        var liveRendererIds = new HashSet<int>();
        foreach (var cached in cacheModel_.Values)
        {
            if (cached == null)
                continue;
            foreach (var r in cached.GetComponentsInChildren<MeshRenderer>(true))
                liveRendererIds.Add(r.GetInstanceID());
        }
        // Keys are copied to a list first so entries can be removed while looping.
        foreach(var key in materialCache1.Keys.ToList())
        {
            if (liveRendererIds.Contains(key))
                continue;
            UnityEngine.Object.Destroy(materialCache1[key]);
            materialCache1.Remove(key);
        }
        foreach (var key in materialCache2.Keys.ToList())
        {
            if (liveRendererIds.Contains(key))
                continue;
            UnityEngine.Object.Destroy(materialCache2[key]);
            materialCache2.Remove(key);
        }
        foreach (var key in materialCache1s.Keys.ToList())
        {
            if (liveRendererIds.Contains(key))
                continue;
            foreach (var mat in materialCache1s[key])
            {
                UnityEngine.Object.Destroy(mat);
            }
            materialCache1s.Remove(key);
        }
        foreach (var key in materialCache2s.Keys.ToList())
        {
            if (liveRendererIds.Contains(key))
                continue;
            foreach (var mat in materialCache2s[key])
            {
                UnityEngine.Object.Destroy(mat);
            }
            materialCache2s.Remove(key);
        }

        return new GmoUnloadResult();
    }

    /// <summary>
    /// Gives the length of clip srcNo in frames at 30 per second, truncated toward zero: a 2.5 s
    /// clip gives 75. Index 0 is the default clip and index 1 the extra clip. A slot without an
    /// Animation or an AnimationClipHolder, an index past the end or a null clip gives 0; a missing
    /// slot throws.
    /// </summary>
    public GmoAnimeEndGetResult GmoAnimeEndGet(int modelNo, int srcNo)
    {
        var targetObj = SerializedMonoSingleton<ModelManager>.Instance.FindModel(modelNo, true);
        var anime = targetObj.GetComponentInChildren<Animation>();
        var animeHolder = targetObj.GetComponentInChildren<AnimationClipHolder>();
        if (anime!= null && animeHolder != null && animeHolder.Clips.Length > srcNo)
        {
            var clip = animeHolder.Clips[srcNo];
            if (clip != null)
            {
                return new GmoAnimeEndGetResult { Frame= (int)(clip.length * 30) };
            }
        }

        return  new GmoAnimeEndGetResult { Frame = 0 };
    }

    #endregion

    /// <summary>
    /// Models built by doRender, keyed by the string hash of "SrdPath/FilePath", with ":ModelNo"
    /// added for objects. Entries stay across renders until ClearCache removes hidden ones.
    /// </summary>
    private Dictionary<int, GameObject> cacheModel_ = new Dictionary<int, GameObject>();
    /// <summary>
    /// Copy of cacheModel_ made on each render. Entries placed during the render are removed, and
    /// those left over are hidden, and may be destroyed, at the end.
    /// </summary>
    private Dictionary<int, GameObject> inactiveModelList_ = new Dictionary<int, GameObject>();
    private Dictionary<int, GameObject> trashModelList_ = new Dictionary<int, GameObject>();
    private Dictionary<GameObject, Material> originalMaterrial_ = new Dictionary<GameObject, Material>();

    /// <summary>
    /// Screen points rebuilt by each non-empty doRender: characters have kind 1 and id ModelNo, and
    /// objects have kind 2 and id ModelNo + 100.
    /// </summary>
    public List<TansakuView.ObservationInfo> ObsInfoList = new List<TansakuView.ObservationInfo>();
    /// <summary>
    /// Non-animation entries of the last non-empty render, read by HitCheck.
    /// </summary>
    private List<ModelList.Types.ModelInfo> modelInfoList = new List<ModelList.Types.ModelInfo>();

    /// <summary>
    /// Original materials of single-material renderers, keyed by renderer instance ID, put back
    /// when concentration ends.
    /// </summary>
    private Dictionary<int, Material> materialCache1 = new Dictionary<int, Material>();
    /// <summary>
    /// Concentration copies for the same renderers, built once and reused on every later swap.
    /// </summary>
    private Dictionary<int, Material> materialCache2 = new Dictionary<int, Material>();
    /// <summary>
    /// Array counterparts for renderers with several materials, with the same keys and the same
    /// roles.
    /// </summary>
    private Dictionary<int, Material[]> materialCache1s = new Dictionary<int, Material[]>();
    private Dictionary<int, Material[]> materialCache2s = new Dictionary<int, Material[]>();
    /// <summary>
    /// Renders one ModelList. An empty list returns at once and changes nothing, not even
    /// visibility or the wait counter. Otherwise animation entries replay motions on cached models,
    /// and other visible entries are found or built, then placed, layered and styled. At the end,
    /// models the list did not place are hidden once ObservationChangeWait reaches zero, and after
    /// ClearCache the inactive ones are destroyed.
    /// </summary>
    protected override void doRender(ModelList mes)
    {
        int len = mes.Models.Count;
        if (len == 0)
            return;
        // Snapshot of every cached model; each model placed below is removed from it, so what
        // remains is whatever this list does not show.
        inactiveModelList_ = new Dictionary<int, GameObject>(cacheModel_);

        trashModelList_.Clear();
        foreach (var model in cacheModel_)
        {
            if (model.Value.activeSelf == false)
            {
                trashModelList_.Add(model.Key, model.Value);
            }
        }


        modelInfoList.Clear();

        // The spotlight is created once, at zero scale on layer 11. Only a character with
        // Spotlight set shows it again after it is hidden here.
        if(objectSpotlight == null)
        {
            objectSpotlight = GameObject.Instantiate(ObjSpotlight);
            objectSpotlight.transform.localPosition = Vector3.zero;
            objectSpotlight.transform.localScale = Vector3.zero;
            objectSpotlight.SetLayer(11);
        }
        objectSpotlight.SetActiveEx(false);

        ObsInfoList.Clear();
        for (int i = 0; i < len; ++i)
        {
            var mdl = mes.Models[i];
            // Animation entries only drive playback; they never create, place or show a model.
            if (mdl.SrdPath.Contains("ANIM"))
            {
                if (LogEnabled)
                    Debug.Log("[ModelManager]Play Animation:" + mdl.SrdPath + "/" + mdl.FilePath);
                
                // Substring(5) drops the first five characters, so an SrdPath of "ANIM/room"
                // targets the key "room/model". That is the key a non-object entry with path
                // "room" and file "model" receives.
                var modelHash = (mdl.SrdPath.Substring(5) +"/model").GetHashCode();
                
                var playMotion = mdl.FilePath;
                // Character motions come from the tables by ModelNo, and a ModelNo past the end of
                // the table throws.
                if (playMotion.Contains("chara"))
                {
                    if (mdl.SrdPath.Contains("stand_007_20"))//kibo
                        playMotion = ModelManager.kibo_motion_table[mdl.ModelNo];
                    else
                        playMotion = ModelManager.exisal_motion_table[mdl.ModelNo];
                }
                if (cacheModel_.ContainsKey(modelHash))
                {
                    var play = cacheModel_[modelHash].GetComponent<UIPlayable>();
                    if (play != null)
                    {

                        // Play runs only when the motion exists on the UIPlayable and is not
                        // already current, so repeated entries do not restart it.
                        foreach (var state in play.states)
                        {
                            if (state.name == playMotion)
                            {
                                if(play.currentState != state)
                                {
                                    play.Play(playMotion);
                                    if (LogEnabled)
                                        Debug.Log("[ModelManager]Play:" + playMotion);
                                }
                            }
                        }
                    }
                }

            }
            else
            {

                // Added before the visibility check, so hidden entries still reach HitCheck.
                modelInfoList.Add(mdl);
                if (mdl.Visible)
                {
                    // Object entries append ModelNo so that parts sharing one path get separate
                    // cache entries: "p/f" with ModelNo 7 becomes "p/f:7".
                    string modelHash = mdl.SrdPath + "/" + mdl.FilePath;
                    if(mdl.Object)
                        modelHash = modelHash + ":" + mdl.ModelNo.ToString();
                        
                    GameObject obj = null;
                    GameObject parentObj = null;
                    var modelNameHash = modelHash.GetHashCode();
                    if (cacheModel_.ContainsKey(modelNameHash))//found cache
                    {
                        obj = cacheModel_[modelHash.GetHashCode()];
                    }
                    else
                    {
                        if(LogEnabled)
                            UnityEngine.Debug.LogWarning("Not Found Target KeyHash =" + modelNameHash.ToString() + " | Name =" + modelHash);
                    }

                    if (mdl.SrdPath.Contains("135_lab_amami") && 
                        mdl.FilePath.Equals("model") && obj != null)
                    {
                        KinkoModel = obj;
                    }
                
                    if (obj != null)//found cache
                    {
                        // A cached model takes the entry's raw Position, Rotation and Scale,
                        // without the scaling DrawModel applies, and is removed from the leftover
                        // set.
                        obj.transform.localPosition = new Vector3(mdl.Position.X, mdl.Position.Y, mdl.Position.Z);
                        obj.transform.localScale = new Vector3(mdl.Scale.X, mdl.Scale.Y, mdl.Scale.Z);
                        obj.transform.localRotation = Quaternion.Euler(new Vector3(mdl.Rotation.X, mdl.Rotation.Y, mdl.Rotation.Z));
                        obj.SetActiveEx(mdl.Visible);
                        inactiveModelList_.Remove(modelNameHash);

                        // Billboarded characters turn toward camera 0 here, and the layer step
                        // below turns them again toward the camera chosen by CameraBit.
                        if (mdl.Chara & mdl.Billboard)
                        {
                            var target = CameraManager.Instance.Camera3D[0].transform.position;
                            target.y = obj.transform.position.y;
                            obj.transform.LookAt(target);
                        }
                    }
                    else
                    {
                        // A new model is built in one of three ways: a child of a package model
                        // for object paths containing "300"; an invisible cube with a particle,
                        // tied to a part of a cached parent, for other objects; or a clone of the
                        // package model for non-objects.
                        GameObject pModel = null;
                        if (mdl.Object)
                        {

                            if (mdl.SrdPath.Contains("300")) //Found communication object:Cell phone, video, playground ball
                            {
                                var parent = PkgResourceManager.Instance.GetModel(mdl.SrdPath);
                                if (parent)
                                {                               
                                    var itemTransform = parent.transform.Find(mdl.FilePath);
                                    if (itemTransform)
                                    {
                                        obj = Instantiate(itemTransform.gameObject);
                                    }
                                }
                            }
                            else
                            {
                                // The parent is the first cached model whose name contains
                                // SrdPath. Without one, the entry is skipped on this render and
                                // tried again on the next.
                                var parentTuple = cacheModel_.FirstOrDefault(d => d.Value.name.Contains(mdl.SrdPath));
                                parentObj = parentTuple.Value;
                                if (parentObj == null)
                                    continue;
                                // The cube's renderer is disabled, so only its collider and the
                                // particle represent the part.
                                obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
                                obj.transform.localScale = new Vector3(mdl.Scale.X, mdl.Scale.Y, mdl.Scale.Z);
                                obj.transform.localRotation = Quaternion.Euler(new Vector3(mdl.Rotation.X, mdl.Rotation.Y, mdl.Rotation.Z));
                                obj.GetComponent<MeshRenderer>().enabled = false;

                                pModel = GameObject.Instantiate(ConcentrationParticle);
                                pModel.transform.SetParent(obj.transform);
                                pModel.transform.localPosition = Vector3.zero;
                                pModel.transform.localScale = Vector3.one;
                                pModel.SetLayer(11);
                            }
                        }
                        else
                        {
                            var model = PkgResourceManager.Instance.GetModel(mdl.SrdPath);
                            if (model != null)
                            {
                                obj = Instantiate(model);
                                localizeModel(obj);
                            }
                        }
                    
                        // A path that built nothing leaves obj null, and the entry is built on a
                        // later render if it can be.
                        if (obj != null)
                        {
                            // The key becomes the name, which lets object entries find this model
                            // as a parent by name.
                            obj.name = modelHash;
                            int hash = modelHash.GetHashCode();
                            cacheModel_.Add(hash, obj);
                            // Paths stand_035 to stand_039 get a capsule on model/middle with
                            // radius 1.5 and height 5, centred 2.8 up. Other stand paths with
                            // ModelNo 60 to 89 get a default capsule on model/body, and their name
                            // gets ":ModelNo" appended while the cache key stays the same.
                            if (modelHash.Contains("stand_035") || modelHash.Contains("stand_036") || modelHash.Contains("stand_037") || modelHash.Contains("stand_038") || modelHash.Contains("stand_039"))
                            {
                                var EventObj = obj.transform.Find("model/middle");
                                if (EventObj != null)
                                {
                                    var EventColision = EventObj.gameObject.AddComponent<CapsuleCollider>();
                                    if (EventColision != null)
                                    {
                                        EventColision.radius = 1.5f;
                                        EventColision.height = 5.0f;
                                        EventColision.center = new Vector3(0, 2.8f, 0);
                                    }
                                }
                            }
                            else if(modelHash.Contains("stand") && (mdl.ModelNo >= 60 && mdl.ModelNo <= 89 ))
                            {
                                obj.name = obj.name + ":" + mdl.ModelNo.ToString();
                                var EventObj = obj.transform.Find("model/body");
                                if (EventObj != null)
                                {
                                    EventObj.gameObject.AddComponent<CapsuleCollider>();
                                }
                            }

                            if (LogEnabled)
                                Debug.Log("Cache Add Model:" + mdl.ModelNo.ToString() + "->" + mdl.SrdPath + ":" + mdl.FilePath);
                            // Each new model carries a ModelInfo with the entry's number and
                            // flags; later steps read it back through GetComponent.
                            var mis = obj.AddComponent<ModelInfo>();
                            mis.ModelNo = mdl.ModelNo;
                            mis.IsCollision = mdl.Collision;
                            mis.IsReaction = mdl.Reaction;
                            obj.tag = "Model";
                            obj.SetLayer(12);
                            // Parented with the world position kept, then the local transform is
                            // set from the entry, so the model ends up relative to ObjectPlaces.
                            obj.transform.SetParent(ObjectPlaces.transform);
                            obj.transform.localPosition = new Vector3(mdl.Position.X, mdl.Position.Y, mdl.Position.Z);
                            obj.transform.localScale = new Vector3(mdl.Scale.X, mdl.Scale.Y, mdl.Scale.Z);
                            obj.transform.localRotation = Quaternion.Euler(new Vector3(mdl.Rotation.X, mdl.Rotation.Y, mdl.Rotation.Z));
                            obj.SetActiveEx(mdl.Visible);

                            if (pModel != null)
                            {
                                obj.GetComponent<ModelInfo>().ParticleObject = pModel;
                            }

                            if (parentObj != null)
                            {
                                // FilePath names a part of the parent with '|' separators and a
                                // leading '|': "|body|arm" becomes "body/arm".
                                var namestr = mdl.FilePath.Replace("|", "/").Substring(1);
                                var link = parentObj.transform.Find(namestr);
                                if (link != null)
                                {
                                    obj.GetComponent<ModelInfo>().SetupLinkObject(link.gameObject, mdl);

                                    // The cube's own collider is turned off once it is linked;
                                    // when Scale X and Y are both non-zero, the part's meshes get
                                    // colliders instead.
                                    var partsCollider = obj.GetComponent<Collider>();
                                    if (partsCollider != null)
                                    {
                                        partsCollider.enabled = false;
                                    }
                                
                                    if (mdl.Scale.X != 0 && mdl.Scale.Y != 0)
                                    {
                                        var meshs = link.GetComponentsInChildren<MeshFilter>();
                                        if (meshs != null)
                                        {
                                            if (meshs.Count() > 0)
                                            {

                                                foreach (var mesh in meshs)
                                                {
                                                    var coll = mesh.gameObject.AddComponent<MeshCollider>();
                                                    // These named meshes, and every mesh under a link
                                                    // whose name contains cusp_00, get non-convex
                                                    // colliders; all others get convex ones.
                                                    if (mesh.gameObject.name == "floor7" || mesh.gameObject.name == "window16" || mesh.gameObject.name == "grass134" || link.gameObject.name.Contains("cusp_00"))
                                                    {
                                                        coll.convex = false;
                                                    }
                                                    else
                                                    {
                                                        coll.convex = true;
                                                    }
                                                    // The ModelInfo on each mesh lets the concentration
                                                    // swap skip meshes that collide but do not react.
                                                    var modelInfo = mesh.gameObject.AddComponent<ModelInfo>();
                                                    modelInfo.ModelNo = mdl.ModelNo;
                                                    modelInfo.IsCollision = mdl.Collision;
                                                    modelInfo.IsReaction = mdl.Reaction;
                                                }
                                            }
                                        }
                                    }
                                    // A Position X of exactly 0 snaps the cube to the part's world
                                    // position instead of the entry's position.
                                    if (mdl.Position.X == 0)
                                    {
                                        obj.transform.position = link.position;
                                    }
                                }
                            }
                        }
                    }

                    if (obj != null)
                    {

                        // CameraBit packs a layer selector in the low four bits and a camera index
                        // in the next four. Single bits 1, 2 and 4 pick layers 16, 17 and 18 and
                        // force cameras 0, 1 and 2. The combinations 3, 5, 6 and 7 pick layers 19
                        // to 22 and keep the high nibble. So 0x24 gives layer 18 with camera 2,
                        // and 0x13 gives layer 19 with camera 1. The values 0 and 8 to 15 leave
                        // the layer unchanged.
                        int layth = mdl.CameraBit & 0xF;
                        int rootix = (mdl.CameraBit & 0xF0) >> 4;
                        if (layth > 0)
                        {
                            switch (layth)
                            {
                                case 1:
                                    obj.SetLayer(16, true);
                                    rootix = 0;
                                    break;
                                case 2:
                                    obj.SetLayer(17, true);
                                    rootix = 1;
                                    break;
                                case 4:
                                    obj.SetLayer(18, true);
                                    rootix = 2;
                                    break;
                                case 3:
                                    obj.SetLayer(19, true);
                                    break;
                                case 5:
                                    obj.SetLayer(20, true);
                                    break;
                                case 6:
                                    obj.SetLayer(21, true);
                                    break;
                                case 7:
                                    obj.SetLayer(22, true);
                                    break;
                            }
                        }
                        var mi = obj.GetComponent<ModelInfo>();
                        if (mdl.Chara == true)
                        {

                            // Indices outside 0 to 2 fall back to camera 0 before Camera3D is read
                            // at that index.
                            if (rootix < 0 || rootix > 2)
                                rootix = 0;
                        
                            if (mdl.Billboard == true)
                            {
                                var target = CameraManager.Instance.Camera3D[rootix].transform.position;
                                target.y = obj.transform.position.y;
                                obj.transform.LookAt(target);
                            }
                        
                            // The observation point sits 1.25 units above the character's origin
                            // and is projected through camera 0, whatever rootix is.
                            var testvec = new Vector3(obj.transform.position.x, obj.transform.position.y + 1.25f, obj.transform.position.z);
                            var screenPosition = CameraManager.Instance.Camera3D[0].WorldToScreenPoint(testvec);
                            ObsInfoList.Add(new TansakuView.ObservationInfo(mdl.ModelNo, 1, mdl.ModelNo, screenPosition.x, screenPosition.y));
                        }

                        // Objects that collide but do not react get a point at their origin, with
                        // 100 added to ModelNo to keep them apart from characters.
                        if (mdl.Object && !mdl.Reaction && mdl.Collision)
                        {
                            var screenPosition = CameraManager.Instance.Camera3D[0].WorldToScreenPoint(obj.transform.position);
                            ObsInfoList.Add(new TansakuView.ObservationInfo(mdl.ModelNo + 100, 2, mdl.ModelNo + 100, screenPosition.x, screenPosition.y));
                        }
                        mi.IsConcentration = mdl.Concentration;
                        // In concentration every kind of model is drawn at unit scale; otherwise
                        // the entry's scale applies again.
                        if (mdl.Concentration == true)
                        {
                            if (mdl.Chara == true)
                            {
                                obj.transform.localScale = Vector3.one;
                            }
                            else if (mdl.Object)
                            {
                                obj.transform.localScale = Vector3.one;
                            }
                            else
                            {
                                obj.transform.localScale = Vector3.one;
                            }
                        }
                        else
                        {
                            obj.transform.localScale = new Vector3(mdl.Scale.X, mdl.Scale.Y, mdl.Scale.Z);
                        }
                        // A linked part is made active again on each render that lists it; if it
                        // becomes a leftover, it is deactivated at the end.
                        if (mi.LinkObject != null)
                        {
                            mi.LinkObject.gameObject.SetActive(true);
                        }
                        if (mdl.Chara == true)
                        {
                            //Spotlight check if this character has spotlight
                            if (mdl.Spotlight == true)
                            {
                                // Only one spotlight instance exists, so when several characters
                                // set Spotlight, the last one processed keeps it.
                                objectSpotlight.transform.SetParent(obj.transform);
                                objectSpotlight.transform.localPosition = Vector3.zero;
                                objectSpotlight.transform.localScale = Vector3.one;
                                objectSpotlight.transform.localRotation = Quaternion.Euler(new Vector3(0, 270, 0));
                                objectSpotlight.SetActiveEx(true);
                            }


                            // Tinting needs a non-zero OffscrColor and Collision. The off colour
                            // is the four bytes divided by 255. The main colour uses the top three
                            // bytes times 3, so 0x55AAFF00 gives (1, 2, 3), with FadeNormal as
                            // alpha.
                            if (mdl.OffscrColor != 0 && mdl.Collision)
                            {
                                var offColor = new UnityEngine.Color(((mdl.OffscrColor & 0xFF000000) >> 24) / 255.0f,
                                                ((mdl.OffscrColor & 0x00FF0000) >> 16) / 255.0f,
                                                ((mdl.OffscrColor & 0x0000FF00) >> 8) / 255.0f,
                                                (mdl.OffscrColor & 0x000000FF) / 255.0f);


                                var r = ((mdl.Color & 0xFF000000) >> 24) / 255.0f * 3;
                                var g = ((mdl.Color & 0x00FF0000) >> 16) / 255.0f * 3;
                                var b = ((mdl.Color & 0x0000FF00) >> 8) / 255.0f * 3;
                                var a = mdl.FadeNormal;

                                var mainColor = new UnityEngine.Color(r, g, b, a);

                                // mainColor on ModelInfo holds the last colour written, so
                                // materials are touched only when the main colour changes.
                                if (mainColor != mi.mainColor)
                                {
                                    mi.mainColor = mainColor;
                                    foreach (var mesh in obj.GetComponentsInChildren<MeshRenderer>())
                                    {
                                        var mtl = mesh.material;
                                        if (mtl != null && mtl.HasProperty("_OffColor"))
                                            mtl.SetColor("_OffColor", offColor);
                                        if (mtl != null && mtl.HasProperty("_Color"))
                                            mtl.SetColor("_Color", mainColor);       
                                    }
                                }
                                
                            }
                        }
                        else
                        {

                            // Background models, neither character nor object, drive the shared
                            // concentration flag. The swap is applied to whichever background
                            // model finds the flag different; others in the same render then see
                            // no change.
                            if (mdl.Object == false)
                            {
                                if (nowConcentrationMode != mdl.Concentration)
                                {
                                    nowConcentrationMode = mdl.Concentration;
                                    if (mdl.Concentration == true)
                                    {
                                        foreach (var mesh in obj.GetComponentsInChildren<MeshRenderer>())
                                        {
                                            var info = mesh.gameObject.GetComponent<ModelInfo>();
                                            if (info != null && info.IsCollision == true && info.IsReaction == false)
                                            {
                                                continue;
                                            }

                                            // Caches are keyed by renderer instance ID. Originals
                                            // are saved once and concentration copies are built
                                            // once, each copy taking the matching original's
                                            // _MainTex.
                                            var hash = mesh.GetInstanceID();
                                            if (mesh.materials.Length == 1)
                                            {
                                                if (!materialCache1.ContainsKey(hash))
                                                {
                                                    materialCache1.Add(hash, mesh.material);
                                                }
                                                if (!materialCache2.ContainsKey(hash))
                                                {
                                                    var mat = new Material(ConcentrationMaterial);
                                                    mat.SetTexture("_MainTex", mesh.material.GetTexture("_MainTex"));
                                                    materialCache2.Add(hash, mat);
                                                }
                                                mesh.material = materialCache2[hash];
                                            }
                                            else if (mesh.materials.Length > 1)
                                            {
                                                if (!materialCache1s.ContainsKey(hash))
                                                {
                                                    materialCache1s.Add(hash, mesh.materials);
                                                }
                                                if (!materialCache2s.ContainsKey(hash))
                                                {
                                                    List<Material> m = new List<Material>();
                                                    for(int c = 0; c < mesh.materials.Length; c++)
                                                    {
                                                        var mat = new Material(ConcentrationMaterial);
                                                        mat.SetTexture("_MainTex", mesh.materials[c].GetTexture("_MainTex"));
                                                        m.Add(mat);
                                                    }
                                                    materialCache2s.Add(hash, m.ToArray());
                                                }
                                                mesh.materials = materialCache2s[hash];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Leaving concentration puts back the saved originals; a
                                        // renderer that was never swapped has no cache entry and
                                        // keeps its materials.
                                        foreach (var mesh in obj.GetComponentsInChildren<MeshRenderer>())
                                        {
                                            var info = mesh.gameObject.GetComponent<ModelInfo>();
                                            if (info != null && info.IsCollision == true && info.IsReaction == false)
                                            {
                                                continue;
                                            }
                                            var hash = mesh.GetInstanceID();


                                            if (materialCache1.ContainsKey(hash))
                                            {
                                                mesh.material = materialCache1[hash];
                                            }
                                            else if (materialCache1s.ContainsKey(hash))
                                            {
                                                mesh.materials = materialCache1s[hash];
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }

                }
            }

        }
        // While ObservationChangeWait is above zero, leftover models stay as they were and the
        // counter drops by one: a wait of 2 keeps them for two non-empty renders.
        if (ObservationChangeWait == 0)
        {
            foreach (var model in inactiveModelList_)
            {
                var mos = model.Value.GetComponent<ModelInfo>();
                if (mos != null)
                {
                    if (mos.LinkObject != null)
                    {
                        // Deactivates the linked part together with its model.
                        mos.LinkObject.gameObject.SetActive(false);
                    }

                }
                model.Value.SetActive(false);
            }
        }
        else
        {
            ObservationChangeWait--;
        }

        // Destroys leftovers that are inactive in the hierarchy and removes them from the cache.
        // Leftovers the wait kept active survive, and the flag is cleared anyway.
        if(cacheClearFlag == true)
        {
            cacheClearFlag = false;
            var cloneKey = inactiveModelList_.Keys.ToList();
            foreach(var key in cloneKey)
            {
                if(inactiveModelList_[key].activeInHierarchy == false)
                {
                    UnityEngine.Object.Destroy(inactiveModelList_[key]);
                    inactiveModelList_.Remove(key);
                    cacheModel_.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// Only marks the cache for clearing; the work happens in the next doRender that gets a
    /// non-empty list.
    /// </summary>
    public void ClearCache()
    {
        cacheClearFlag = true;
    }
}
