/*
 * Renders map sprites as Unity quad meshes from incoming sprite-list messages, and keeps one
 * GameObject per sprite id plus one shared Material per material hash. Each message is applied in
 * three steps: upsert and draw the listed sprites, apply per-id operations, then optionally tear
 * down the whole map. Mesh rebuilds are skipped when a sprite's vertex hash matches the cached
 * one. Materials are reference-counted by the sprites that use them and destroyed when the count
 * reaches zero. Deleted sprite objects are recycled through a small stack pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Text;
using Unity.Collections;
using UnityEngine;
using UnityEngine.Rendering;

public class RscMapSpriteManager : RenderManager<RscMapSpriteManager, Msg.RscMapSpriteList>
{
    /// <summary>
    /// Cap on pooled sprite objects; deletes beyond this destroy the mesh and GameObject instead of
    /// pooling them.
    /// </summary>
    private const int MaxPoolObject = 32;
    /// <summary>
    /// Two triangles per quad over the four corners in the order UpdateMesh writes them.
    /// </summary>
    private static readonly int[] IndicesTemplate =
    {
        0, 1, 2, 2, 3, 0,
    };

    /// <summary>
    /// Live sprites keyed by message sprite id.
    /// </summary>
    private Dictionary<ulong, MapSpriteInfo> m_spriteCache = new Dictionary<ulong, MapSpriteInfo>();
    /// <summary>
    /// Shared materials keyed by material hash, each counted by the sprites currently using it.
    /// </summary>
    private Dictionary<ulong, MaterialInfo> m_materialCache = new Dictionary<ulong, MaterialInfo>();
    private Stack<MapSpriteInfo> m_mapSpriteInfoPool = new Stack<MapSpriteInfo>();

    [SerializeField]
    private GameObject m_root = null;

    /// <summary>
    /// The order matters: sprites are updated before operations, so a Delete or Hide in the same
    /// message acts on the state just drawn, and DeleteMap runs last and clears everything.
    /// </summary>
    protected override void doRender(Msg.RscMapSpriteList message)
    {
        DoRender(message.Sprites);
        DoOperation(message.Operations);
        DoDeleteMap(message.DeleteMap);
    }

    private void DoRender(List<Msg.RscMapSpriteList.Types.SpriteInfo> sprites)
    {
        foreach (var sprite in sprites)
        {
            if (!m_spriteCache.TryGetValue(sprite.Id, out var spriteInfo))
            {
                spriteInfo = NewMapSpriteInfo(sprite);
                m_spriteCache.Add(sprite.Id, spriteInfo);
            }

            var meshRenderer = spriteInfo.MeshRenderer;
            var mesh = spriteInfo.MeshFilter.mesh;

            meshRenderer.sortingOrder = sprite.Header.SortOrderNo;

            // A fresh or recycled entry has VertexHash 0, so any nonzero incoming hash forces the
            // first mesh build.
            if (sprite.VertexHash != spriteInfo.VertexHash)
            {
                UpdateMesh(mesh, sprite);
            }

            spriteInfo.VertexHash = sprite.VertexHash;

            // The material is built only when its hash is unseen. If the texture is missing, the
            // rest of this sprite's update is skipped, so it is not activated in this pass.
            if (!m_materialCache.TryGetValue(sprite.MaterialHash, out var materialInfo))
            {
                var texture = PkgResourceManager.Instance.GetTexture(sprite.SrdPath, sprite.FilePath);
                if (texture == null)
                {
                    continue;
                }

                materialInfo = NewMaterialInfo(sprite, texture);
                m_materialCache.Add(sprite.MaterialHash, materialInfo);
            }
            
            // Drops this sprite's reference to its previous material. For a new entry the old hash
            // is 0, which only matters if a material with hash 0 is cached.
            if (sprite.MaterialHash != spriteInfo.MaterialHash)
            {
                ReleaseMaterialInfo(spriteInfo.MaterialHash);
            }

            // Pooled entries have a null sharedMaterial, so reused and new sprites always take a
            // reference here. An unchanged material adds no second reference.
            if (meshRenderer.sharedMaterial != materialInfo.Material)
            {
                materialInfo.AddRef();
                meshRenderer.sharedMaterial = materialInfo.Material;
            }
            
            SpriteManagerEx.Scissor(meshRenderer.sharedMaterial, sprite.Shader.Scissor2d);
            spriteInfo.MaterialHash = sprite.MaterialHash;

            spriteInfo.GameObject.SetActiveEx(true);
        }
    }

    private void DoOperation(List<Msg.RscMapSpriteList.Types.MapSpriteOp> sprites)
    {
        foreach (var sprite in sprites)
        {
            var opcode = sprite.Opcode;
            switch (opcode)
            {
                case Msg.RscMapSpriteList.Types.MapSpriteOpCode.Delete:
                    // Releases the sprite's material reference before the object is pooled or
                    // destroyed, so shared materials are freed when their last user goes away.
                    if (m_spriteCache.TryGetValue(sprite.Id, out var spriteInfo))
                    {
                        ReleaseMaterialInfo(spriteInfo.MaterialHash);
                        if (m_mapSpriteInfoPool.Count < MaxPoolObject)
                        {
                            PushMapSpritePool(spriteInfo);
                        }
                        else
                        { 
                            Destroy(spriteInfo.MeshFilter.sharedMesh);
                            Destroy(spriteInfo.GameObject);
                        }
                    }

                    // The cache entry is removed even for unknown ids; that is a no-op.
                    m_spriteCache.Remove(sprite.Id);
                    break;
                case Msg.RscMapSpriteList.Types.MapSpriteOpCode.Hide:
                    if (m_spriteCache.TryGetValue(sprite.Id, out spriteInfo))
                    {
                        spriteInfo.GameObject.SetActive(false);
                    }
                    break;
                // Show has no effect here; a hidden sprite becomes active again only when DoRender
                // next receives it.
                case Msg.RscMapSpriteList.Types.MapSpriteOpCode.Show:
                    break;
                default:
                    break;
            }
        }
    }

    private void DoDeleteMap(bool deleteMap)
    {
        if (!deleteMap)
        {
            return;
        }

        // Destroys every live sprite, every cached material and every pooled object, then replaces
        // the collections instead of clearing them.
        foreach (var cache in m_spriteCache)
        {
            Destroy(cache.Value.MeshFilter.sharedMesh);
            Destroy(cache.Value.GameObject);
        }

        m_spriteCache = new Dictionary<ulong, MapSpriteInfo>();
        
        foreach (var material in m_materialCache)
        {
            Destroy(material.Value.Material);
        }

        m_materialCache = new Dictionary<ulong, MaterialInfo>();

        foreach (var pool in m_mapSpriteInfoPool)
        {
            Destroy(pool.MeshFilter.sharedMesh);
            Destroy(pool.GameObject);
        }

        m_mapSpriteInfoPool = new Stack<MapSpriteInfo>();
    }

    private MapSpriteInfo NewMapSpriteInfo(Msg.RscMapSpriteList.Types.SpriteInfo sprite)
    {
        // Reuses a pooled object when one exists. Its mesh is kept and gets rebuilt because
        // VertexHash is reset below.
        var spriteInfo = PopMapSpritePool();
        if (spriteInfo == null)
        {
            var gameObj = new GameObject();
            if (m_root != null)
            {
                // The false argument keeps the local transform, so the object sits at the root's
                // origin.
                gameObj.transform.SetParent(m_root.transform, false);
            }

            spriteInfo = new MapSpriteInfo
            {
                GameObject = gameObj,
                MeshRenderer = gameObj.AddComponent<MeshRenderer>(),
                MeshFilter = gameObj.AddComponent<MeshFilter>()
            };
            gameObj.SetActive(false);
        }

        // Properties are set on both the new and the reused paths, so a recycled object is renamed
        // for its new id.
        spriteInfo.GameObject.name = ZString.Format("RscMapSprite:0x{0:x}", sprite.Id);
        spriteInfo.GameObject.layer = 8;
        spriteInfo.GameObject.tag = "Sprite";
        spriteInfo.MeshRenderer.lightProbeUsage = LightProbeUsage.Off;
        spriteInfo.MeshRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
        spriteInfo.MeshRenderer.shadowCastingMode = ShadowCastingMode.Off;
        spriteInfo.MeshRenderer.receiveShadows = false;
        spriteInfo.MeshRenderer.allowOcclusionWhenDynamic = false;
        spriteInfo.VertexHash = 0;
        spriteInfo.MaterialHash = 0;

        return spriteInfo;
    }

    private void UpdateMesh(Mesh mesh, Msg.RscMapSpriteList.Types.SpriteInfo sprite)
    {
        // Each drawn quad needs 4 vertices and 6 indices. Temp buffers are disposed after upload.
        // Quads must hold at least QuadDrawCount entries.
        var verts = new NativeArray<Vector3>((int)sprite.QuadDrawCount * 4, Allocator.Temp, NativeArrayOptions.ClearMemory);
        var indices = new NativeArray<int>((int)sprite.QuadDrawCount * 6, Allocator.Temp, NativeArrayOptions.ClearMemory);
        var colors = new NativeArray<Color>((int)sprite.QuadDrawCount * 4, Allocator.Temp, NativeArrayOptions.ClearMemory);
        var uvs = new NativeArray<Vector2>((int)sprite.QuadDrawCount * 4, Allocator.Temp, NativeArrayOptions.ClearMemory);

        var vertsIndex = 0;
        for (var i = 0; i < sprite.QuadDrawCount; i++)
        {
            var quad = sprite.Quads[i];
            
            // Corners are written in the order 0, 1, 3, 2, which walks the quad's perimeter so the
            // index template forms two triangles. Uv[0] and Uv[1] are opposite UV corners: corner
            // 0 gets (u0,v0), 1 gets (u1,v0), 3 gets (u1,v1) and 2 gets (u0,v1).
            verts[vertsIndex] = ConvertPosition(quad.Xy[0]);
            // Per-corner colors come from the sprite, not the quad, so every quad shares the same
            // four corner tints.
            colors[vertsIndex] = ConvertColor(sprite.ColorMul[0]);
            uvs[vertsIndex] = ConvertUv(quad.Uv[0].X, quad.Uv[0].Y);
            vertsIndex++;
            
            verts[vertsIndex] = ConvertPosition(quad.Xy[1]);
            colors[vertsIndex] = ConvertColor(sprite.ColorMul[1]);
            uvs[vertsIndex] = ConvertUv(quad.Uv[1].X, quad.Uv[0].Y);
            vertsIndex++;
            
            verts[vertsIndex] = ConvertPosition(quad.Xy[3]);
            colors[vertsIndex] = ConvertColor(sprite.ColorMul[3]);
            uvs[vertsIndex] = ConvertUv(quad.Uv[1].X, quad.Uv[1].Y);
            vertsIndex++;
            
            verts[vertsIndex] = ConvertPosition(quad.Xy[2]);
            colors[vertsIndex] = ConvertColor(sprite.ColorMul[2]);
            uvs[vertsIndex] = ConvertUv(quad.Uv[0].X, quad.Uv[1].Y);
            vertsIndex++;

            // Shifts the template into this quad's vertices, e.g. quad 2 gives 8,9,10,10,11,8.
            var offset = i * 4;
            for (var j = 0; j < 6; j++)
            {
                indices[i * 6 + j] = IndicesTemplate[j] + offset;
            }
        }

        // Clearing first avoids index/vertex count mismatches while the new arrays are assigned.
        mesh.Clear();
        mesh.SetVertices(verts);
        mesh.SetIndices(indices, MeshTopology.Triangles, 0);
        mesh.SetColors(colors);
        mesh.SetUVs(0, uvs);

        uvs.Dispose();
        colors.Dispose();
        indices.Dispose();
        verts.Dispose();
    }

    private static Vector3 ConvertPosition(Msg.DrsVector2 position)
    {
        // Scales by 1/100 and flips Y against 1080, e.g. (960, 540) becomes (9.6, 5.4, 0) and (0,
        // 1080) becomes (0, 0, 0).
        var x = position.X / 100f;
        var y = (1080f - position.Y) / 100f;
        var z = 0f;

        return new Vector3(x,y,z);
    }

    private static Color ConvertColor(Msg.DrsColor color)
    {
        // Maps 0–255 channels to 0–1, e.g. 255 becomes 1.0 and 51 becomes 0.2.
        return new Color(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
    }

    private static Vector2 ConvertUv(float u, float v)
    {
        // Flips V so a source V of 0.25 becomes 0.75.
        return new Vector2(u, 1.0f - v);
    }

    private static BlendMode ConvertBlendMode(Msg.SpDrawStateBlend mode)
    {
        switch (mode)
        {
            case Msg.SpDrawStateBlend.SpDrawStateBlendZero:
                return BlendMode.Zero;
            case Msg.SpDrawStateBlend.SpDrawStateBlendOne:
                return BlendMode.One;
            case Msg.SpDrawStateBlend.SpDrawStateBlendSrcColor:
                return BlendMode.SrcColor;
            case Msg.SpDrawStateBlend.SpDrawStateBlendInvSrcColor:
                return BlendMode.OneMinusSrcColor;
            case Msg.SpDrawStateBlend.SpDrawStateBlendSrcAlpha:
                return BlendMode.SrcAlpha;
            case Msg.SpDrawStateBlend.SpDrawStateBlendInvSrcAlpha:
                return BlendMode.OneMinusSrcAlpha;
            case Msg.SpDrawStateBlend.SpDrawStateBlendDestColor:
                return BlendMode.DstColor;
            case Msg.SpDrawStateBlend.SpDrawStateBlendInvDestColor:
                return BlendMode.OneMinusDstColor;
            case Msg.SpDrawStateBlend.SpDrawStateBlendDestAlpha:
                return BlendMode.DstAlpha;
            case Msg.SpDrawStateBlend.SpDrawStateBlendInvDestAlpha:
                return BlendMode.OneMinusDstAlpha;
            case Msg.SpDrawStateBlend.SpDrawStateBlendSrcAlphaSaturate:
                return BlendMode.SrcAlphaSaturate;
            // Unlisted values fall back to Zero.
            default:
                return BlendMode.Zero;
        }
    }

    private BlendOp ConvertBlendOp(Msg.SpDrawStateBlendFunc op)
    {
        switch (op)
        {
            case Msg.SpDrawStateBlendFunc.SpDrawStateBlendFuncAdd:
                return BlendOp.Add;
            case Msg.SpDrawStateBlendFunc.SpDrawStateBlendFuncSub:
                return BlendOp.Subtract;
            case Msg.SpDrawStateBlendFunc.SpDrawStateBlendFuncMin:
                return BlendOp.Min;
            case Msg.SpDrawStateBlendFunc.SpDrawStateBlendFuncMax:
                return BlendOp.Max;
            case Msg.SpDrawStateBlendFunc.SpDrawStateBlendFuncReverseSub:
                return BlendOp.ReverseSubtract;
            // Unlisted values fall back to Add.
            default:
                return BlendOp.Add;
        }
    }

    /// <summary>
    /// The returned info has RefCount 0; DoRender adds the first reference when it assigns the
    /// material.
    /// </summary>
    private MaterialInfo NewMaterialInfo(Msg.RscMapSpriteList.Types.SpriteInfo sprite, Texture2D texture)
    {
        var materialInfo = new MaterialInfo();
        var shader = ShaderManager.Instance.GetShader(sprite);
        if (shader == null)
        {
            // Uses the general shader when no sprite-specific shader is found.
            shader = ShaderManager.Instance.GetGeneralShader();
        }
        materialInfo.Material = new Material(shader);
        materialInfo.Material.SetTexture("_samp", texture);
        materialInfo.Material.SetColor("_sp_color", ConvertColor(sprite.ColorAdd));

        // The blend factors and ops are passed as ints so the shader's blend state can read them
        // from these properties.
        materialInfo.Material.SetInt("_BlendSrcColor", (int)ConvertBlendMode(sprite.Shader.BlendParamSrcColor));
        materialInfo.Material.SetInt("_BlendDstColor", (int)ConvertBlendMode(sprite.Shader.BlendParamDestColor));
        materialInfo.Material.SetInt("_BlendSrcAlpha", (int)ConvertBlendMode(sprite.Shader.BlendParamSrcAlpha));
        materialInfo.Material.SetInt("_BlendDstAlpha", (int)ConvertBlendMode(sprite.Shader.BlendParamDestAlpha));
        materialInfo.Material.SetInt("_BlendOpColor", (int)ConvertBlendOp(sprite.Shader.BlendFuncColor));
        materialInfo.Material.SetInt("_BlendOpAlpha", (int)ConvertBlendOp(sprite.Shader.BlendFuncAlpha));

        return materialInfo;
    }

    /// <summary>
    /// Unknown hashes are ignored. When the count hits zero the material is destroyed and uncached,
    /// so a later sprite with that hash builds a new one.
    /// </summary>
    private void ReleaseMaterialInfo(ulong materialHash)
    {
        if (m_materialCache.TryGetValue(materialHash, out var materialInfo))
        {
            materialInfo.Release();
            if (materialInfo.RefCount == 0)
            {
                Destroy(materialInfo.Material);
                m_materialCache.Remove(materialHash);
            }
        }
    }

    private void PushMapSpritePool(MapSpriteInfo spriteInfo)
    {
        // Hidden and stripped of its material so the pooled object neither draws nor keeps a
        // material alive.
        spriteInfo.GameObject.SetActive(false);
        spriteInfo.MeshRenderer.sharedMaterial = null;
        m_mapSpriteInfoPool.Push(spriteInfo);
    }

    /// <summary>
    /// Returns null when the pool is empty, which tells NewMapSpriteInfo to create a new object.
    /// </summary>
    private MapSpriteInfo PopMapSpritePool()
    {
        if (m_mapSpriteInfoPool.Any())
        {
            return m_mapSpriteInfoPool.Pop();
        }

        return null;
    }

    /// <summary>
    /// Per-sprite Unity objects plus the last applied vertex and material hashes, used to skip
    /// redundant work.
    /// </summary>
    class MapSpriteInfo
    {
        public GameObject GameObject { get; set; }
        public MeshRenderer MeshRenderer { get; set; }
        public MeshFilter MeshFilter { get; set; }
        public uint VertexHash { get; set; }
        public uint MaterialHash { get; set; }
    }

    class MaterialInfo
    {
        public int RefCount { get; private set; }
        public Material Material { get; set; }

        public void AddRef()
        {
            RefCount++;
        }

        /// <summary>
        /// The count never drops below zero, so extra releases leave it at 0.
        /// </summary>
        public void Release()
        {
            if (RefCount - 1 >= 0)
            {
                RefCount--;
            }
        }
    }
}
