/*
 * Turns each frame's SpriteList message into Unity quads. doRender sorts the incoming sprites and
 * matches each one against a pool of cached SpriteInfo GameObjects: it reactivates an identical
 * one, reuses one with the same material key, or rebuilds a pooled or new object with textures,
 * material settings and a mesh. Materials live in a cache keyed by the same keyhash that pools
 * sprites; GetCacheMaterial, stencil, positonMask, scissor and CalcSortingOrder are helpers called
 * from that loop. The per-frame state (inactiveSpriteList_, trashSpriteList_, removeMaterialList_,
 * stencilId_, stencelPriority_) is rebuilt at the start of doRender, so the helpers only make
 * sense while it runs. At the end of the pass, unmatched pooled objects are hidden, unused
 * materials are destroyed, projection objects are toggled, and a pending ClearCache request
 * destroys the objects left in the trash list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Msg;
using System.Text.RegularExpressions;
using UnityEngine.Playables;
using System;
using Cysharp.Text;

/// <summary>
/// Renders SpriteList messages through its doRender override of RenderManager and parents every
/// sprite object it builds under ObjectPlaces.
/// </summary>
public class SpriteManager : RenderManager<SpriteManager, SpriteList>
{
	/// <summary>
	/// Per-instance switch for the two pool lookups in doRender; when false, every sprite goes
	/// straight to the trash-or-new path. Awake overwrites it from the static Optimize.
	/// </summary>
	public bool UseOptimize = true;

	/// <summary>
	/// Gates the log helper and the extra Debug.Log calls in doRender, and is shared by every
	/// instance.
	/// </summary>
	public static bool LogEnabled = false;

	/// <summary>
	/// When true, a texture lookup that returns nothing in the special pixel-shader branches is
	/// replaced by a dummy texture from PkgResourceManager instead of staying null.
	/// </summary>
	public static bool UseDummyTexture = false;

	/// <summary>
	/// Regex filter for stencil(): when non-empty, only sprites whose FilePath or SrdPath match it
	/// get stencil settings; when empty, every sprite qualifies.
	/// </summary>
	private readonly string	useStencil_ = "";

	/// <summary>
	/// Static default copied into UseOptimize on Awake; changing it later does not affect an
	/// instance that is already awake.
	/// </summary>
	public static bool Optimize = true;

    /// <summary>
    /// Static regex copied into testTarget on Awake; when non-empty, doRender skips sprites whose
    /// FilePath does not match it.
    /// </summary>
    public static string TestTarget = string.Empty;
    public string testTarget = string.Empty;

    /// <summary>
    /// Texture bound when FilePath contains "Fade" or "Name Unknown", and for some 3d_color work
    /// sprites; those sprites are later forced into render queue 3000.
    /// </summary>
    public Texture			FadeTexture;

	/// <summary>
	/// Parent transform for every sprite object doRender builds; a sprite is reparented only when
	/// it is not already under it.
	/// </summary>
	public GameObject		ObjectPlaces;
	public GameObject		ObjectProjection;
	/// <summary>
	/// Three objects shown instead of ObjectProjection while CameraManager reports panic mode;
	/// doRender indexes 0 to 2, so the array needs at least three entries.
	/// </summary>
	public GameObject[]		ObjectProjectionSplit;

	public Camera			CameraProjection;

	/// <summary>
	/// Pool of every SpriteInfo object this manager has created; entries leave it only when a
	/// ClearCache request destroys trashed ones.
	/// </summary>
	[UnityEngine.SerializeField]
	private List<SpriteInfo> cacheSprite_ = new List<SpriteInfo>();
	/// <summary>
	/// Rebuilt each frame as a copy of cacheSprite_; entries are removed as sprites claim them, and
	/// whatever remains at the end of the pass is hidden.
	/// </summary>
	private List<SpriteInfo> inactiveSpriteList_ = new List<SpriteInfo>();
	/// <summary>
	/// Pooled objects whose GameObject was inactive when the frame began; they are recycled first
	/// for sprites with no cache match, and destroyed on a cache clear.
	/// </summary>
	private List<SpriteInfo> trashSpriteList_ = new List<SpriteInfo>();
	/// <summary>
	/// Materials keyed by keyhash, so sprites with the same hash, status and SrdPath share one
	/// Material.
	/// </summary>
	private Dictionary<ulong, Material> cacheMaterials__ = new Dictionary<ulong, Material>();
	/// <summary>
	/// Snapshot of the material keys, taken at the start of each doRender. Keys still present after
	/// the loop belong to materials no sprite used, and those materials are destroyed. It is null
	/// before the first doRender.
	/// </summary>
	private List<ulong> removeMaterialList_;
	/// <summary>
	/// Stencil reference for the current frame, incremented for each mask-texture sprite; it is
	/// reset to 0 each frame, so the first mask uses 1.
	/// </summary>
	private int stencilId_ = 0;
	/// <summary>
	/// PriorityNo of the most recent mask-texture sprite, or int.MinValue before there is one;
	/// mask-base sprites get stencil testing only when their PriorityNo equals it.
	/// </summary>
	private int stencelPriority_ = int.MinValue;

	public HashSet<string> missingSprite = new HashSet<string>();

	/// <summary>
	/// Sprite parameter status flags, each a single bit so they combine with |; doRender tests the
	/// matching GameFlashStruct flags rather than this enum.
	/// </summary>
	enum GAME_FLASH_PARAMETER_STATUS
	{
		GAME_FLASH_PARAMETER_STATUS_TEXTURE			= 1 << 0,
		GAME_FLASH_PARAMETER_STATUS_POS				= 1 << 1,
		GAME_FLASH_PARAMETER_STATUS_UV				= 1 << 2,
		GAME_FLASH_PARAMETER_STATUS_SCALE			= 1 << 3,
		GAME_FLASH_PARAMETER_STATUS_COLOR			= 1 << 4,
		GAME_FLASH_PARAMETER_STATUS_ROTATE			= 1 << 5,
		GAME_FLASH_PARAMETER_STATUS_REVERS_U		= 1 << 6,
		GAME_FLASH_PARAMETER_STATUS_REVERS_V		= 1 << 7,
		GAME_FLASH_PARAMETER_STATUS_SCROLL_UV		= 1 << 8,
		GAME_FLASH_PARAMETER_STATUS_OFFSET_DISABLE	= 1 << 9,

		GAME_FLASH_PARAMETER_STATUS_TRANS_ADD		= 1 << 10,	// ADD
		GAME_FLASH_PARAMETER_STATUS_TRANS_SUB		= 1 << 11,	// SUB
		/// <summary>
		/// Placed at bit 18, out of sequence with the other TRANS flags, which keeps it clear of
		/// the mask bits 12 and 13.
		/// </summary>
		GAME_FLASH_PARAMETER_STATUS_TRANS_MULTI		= 1 << 18,	 // スクリーン合成

		GAME_FLASH_PARAMETER_STATUS_MASK_BASE		= 1 << 12,	// マスクベース
		GAME_FLASH_PARAMETER_STATUS_MASK_TEXTURE	= 1 << 13,	// マスクテクスチャ
		GAME_FLASH_PARAMETER_STATUS_ALPHA_ENABLE	= 1 << 14,
		GAME_FLASH_PARAMETER_STATUS_GRAY_SCALE		= 1 << 15,
		GAME_FLASH_PARAMETER_STATUS_ALPHA_CLEAR		= 1 << 16,

		GAME_FLASH_PARAMETER_STATUS_TEXTURE_FILTER_NEAREST		= 1 << 17,	// 拡大・縮小フィルタをNEARESTにする。デフォルトは、LINER_MIPMAP_LINER

		GAME_FLASH_PARAMETER_STATUS_RENDER_TARGET		= 1 << 19,	// レンダリングターゲット使用
		GAME_FLASH_PARAMETER_STATUS_RENDER_TARGET_OBJECT = 1 << 20,	// レンダリングターゲット使用（オブジェクト）

		GAME_FLASH_PARAMETER_STATUS_3D				= 1 << 21,
	};

	/// <summary>
	/// Copies the static defaults into the instance fields after the base Awake, so statics set
	/// before the component wakes take effect for it.
	/// </summary>
	protected override void Awake() {
		base.Awake();
		testTarget = TestTarget;
		UseOptimize = Optimize;
	}

	/// <summary>
	/// Returns the cached material for key, or builds and caches one. It uses a shader from
	/// ShaderManager when there is one for spr, and otherwise a general shader picked by mask
	/// status. Materials built here are destroyed only at the end of a doRender in which their key
	/// went unused.
	/// </summary>
	private Material GetCacheMaterial(SpriteList.Types.SpriteInfo spr, ulong key)
	{
		if( cacheMaterials__.ContainsKey(key) )
		{
			// A hit means this material is in use this frame, so its key is taken off the
			// end-of-frame destroy list.
			removeMaterialList_.Remove( key );

			return cacheMaterials__[key];
		}

		Material material;

		Shader shader = ShaderManager.Instance.GetShader(spr);
		if ( shader != null )
		{
			material = new Material(shader);
			// Mask shaders get their mask texture bound once, at creation; later reuse of the
			// cached material keeps it.
			if (spr.Shader.IsMaskShader)
			{
				var maskTexture = PkgResourceManager.Instance.GetTexture(spr.Shader.MaskTextureSrdPath, spr.Shader.MaskTextureFilePath);
				material.SetTexture("_sampMask", maskTexture);
			}

			// 3000 is Unity's RenderQueue.Transparent value; doRender may overwrite renderQueue on
			// the renderer's material later.
			if (spr.SrdPath.StartsWith("t_riron_rythm")) {
				material.renderQueue = 3000;
			}
		}
		else
		{
			if (LogEnabled)
			{
				log("use gernal shader: " + spr.SrdPath + "/" + spr.FilePath);
			}
			// General shader index is 1 for mask-base, 2 for mask-texture and 0 otherwise;
			// mask-base wins when both bits are set.
			if( (spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0 )
			{
				material = new Material(ShaderManager.Instance.GetGeneralShader(1));
			}
			else
			if( (spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0 )
			{
				material = new Material(ShaderManager.Instance.GetGeneralShader(2));
			}
			else
			{
				material = new Material(ShaderManager.Instance.GetGeneralShader(0));
			}
		}

		// Add cannot collide, because an existing key returned early above.
		cacheMaterials__.Add( key, material );

		return material;
	}

	/// <summary>
	/// Feeds mask-shader sprites their mask rectangle. Corners 0 and 3 are built from MaskPosition
	/// entries 0,7 and 6,1 and passed through AppUtil.NativeToWorldPosition, while MaskVert entries
	/// 0 to 3 go in unconverted. Sprites without a mask shader return untouched.
	/// </summary>
	private void positonMask(SpriteList.Types.SpriteInfo spr, Material mat)
	{
		var shader = spr.Shader;
		if ( !shader.IsMaskShader ) { return; }

		var mp = shader.MaskPosition;
		mat.SetVector("mask_position0", AppUtil.NativeToWorldPosition(new Vector4(mp[0], mp[7])));
		mat.SetVector("mask_position3", AppUtil.NativeToWorldPosition(new Vector4(mp[6], mp[1])));

		var mi = shader.MaskVert;
		mat.SetVector("mask_position_ex0", new Vector4(mi[0], mi[1]));
		mat.SetVector("mask_position_ex3", new Vector4(mi[2], mi[3]));
	}

	/// <summary>
	/// Pairs mask-texture and mask-base sprites through the stencil buffer, in doRender's
	/// SortOrderNo order, so a mask texture must come before its mask bases. Example: a mask
	/// texture at PriorityNo 5 writes reference 1 with Always/Replace, and a later mask base at
	/// PriorityNo 5 tests Equal against 1. For a mask base at PriorityNo 6 this method sets
	/// nothing.
	/// </summary>
	private void stencil(SpriteList.Types.SpriteInfo spr, Material mat)
	{
		if (!useStencil_.IsNullOrEmpty() &&
			!Regex.IsMatch(spr.FilePath, useStencil_) &&
			!Regex.IsMatch(spr.SrdPath, useStencil_)) {
			return;
		}

		if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0) {
			if (this.stencelPriority_ == spr.Header.PriorityNo) {
				mat.SetInt("_StenciId", this.stencilId_);
				mat.SetInt("_StencilComp", (int)UnityEngine.Rendering.CompareFunction.Equal);
			}
		}
		else
		if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0) {
			// Each mask texture claims the next reference value and becomes the priority that
			// later mask bases must match.
			this.stencelPriority_ = spr.Header.PriorityNo;
			mat.SetInt("_StenciId", ++this.stencilId_);
			mat.SetInt("_StencilComp", (int)UnityEngine.Rendering.CompareFunction.Always);
			mat.SetInt("_StencilOp", (int)UnityEngine.Rendering.StencilOp.Replace);
		}
	}

	/// <summary>
	/// Builds the frame from mes. For each usable sprite it computes keyhash (material identity)
	/// and updatehash (identity plus every hashed parameter). It then tries, in order: an inactive
	/// pooled sprite with equal updatehash (only stencil, mask, scissor and sorting order are
	/// refreshed), one with equal keyhash (keeps its material and textures, redoes everything
	/// after), an object from the trash list, and a new GameObject. Both lookups are skipped when
	/// UseOptimize is off, for full-screen sprites, and when Hash is -1.
	/// </summary>
	protected override void doRender( SpriteList mes )
	{
		// Every pooled sprite starts the frame unclaimed and every cached material starts marked
		// for destruction; claiming removes entries from these copies.
		inactiveSpriteList_ = new List<SpriteInfo>(cacheSprite_);
		removeMaterialList_ = new List<ulong>(cacheMaterials__.Keys);

		bool ct = false;

		// Sprites already hidden at frame start are recycling candidates; sprites hidden at the
		// end of this frame join the trash list only at the next frame's start.
		trashSpriteList_.Clear();
		foreach (SpriteInfo sprInfo in cacheSprite_) {
			if (!sprInfo.gameObject.activeSelf) {
				trashSpriteList_.Add(sprInfo);
			}
		}
		int size = (mes.Sprites != null) ? mes.Sprites.Count : 0;
		if (size > 0) {
			// Processing order follows SortOrderNo, and both stencil pairing and the first-match
			// pool lookups depend on it; List.Sort is not stable, so sprites with equal
			// SortOrderNo have no guaranteed order.
			mes.Sprites.Sort((SpriteList.Types.SpriteInfo a, SpriteList.Types.SpriteInfo b)=>a.Header.SortOrderNo.CompareTo(b.Header.SortOrderNo));
		}
		// Stencil state restarts each frame, so references run 1, 2, ... in this frame's mask
		// order.
		stencilId_ = 0;
		stencelPriority_ = Int32.MinValue;
		var texArray = new List<Texture>();

		// 64-byte scratch buffer, allocated once and rewritten for each sprite, holding keyhash,
		// the first six Pos values, colours, SpAlpha and four vertex colours; its bytes feed
		// updatehash.
		byte[] param = new byte[sizeof(int) + sizeof(float) * 15];

		for (int index = 0; index < size; ++index)
		{
			SpriteList.Types.SpriteInfo spr = mes.Sprites[index];
			bool useFullScreenRender = false;
			bool useFade = false;

			// Sprites with neither an SRD path nor a file path claim no pool entry, so any object
			// they used last frame is hidden at the end.
			if (spr.SrdPath.IsNullOrEmpty() && spr.FilePath.IsNullOrEmpty())
			{
				continue;
			}

			// These two exact SrdPath/FilePath pairs are always skipped.
			if ( spr.SrdPath == "climax_anime_page" && spr.FilePath == "dammy" ) { continue; }
			if ( spr.SrdPath == "koma_999" && spr.FilePath == "koma_999" ) { continue; }

			// Debug filter: with testTarget set, only sprites whose FilePath matches it are drawn.
			if( !testTarget.IsNullOrEmpty() && !Regex.IsMatch(spr.FilePath, testTarget) ) { continue; }

			// Sprites without position data are skipped, because everything below indexes Pos
			// directly.
			if (spr.Pos.Count == 0) {
				if( LogEnabled ) { log( string.Format("[SpriteManager] broken position size:{0}\n", spr.Pos.Count) ); }
				continue;
			}

			var pos = spr.Pos[0];
			// A sprite whose first coordinate lies outside ±1,000,000 is skipped for this frame.
			if (pos < -1000000f || pos > 1000000f)
			{
				continue;
			}

			// Any of these SrdPaths sets ct, which turns the projection objects on at the end of
			// the pass.
			if (spr.SrdPath.Contains("t_concentrate") || spr.SrdPath.Contains ("t_untrue") || spr.SrdPath.Contains("t_scrum_tex_pl")) {
				ct = true;
			}

			var depth = 0.0f;

			string pixelShaderName = ShaderManager.Instance.GetPixelShaderName(spr.Shader);
			if( !pixelShaderName.IsNullOrEmpty() )
			{
				// Full-screen sprites bypass both pool lookups, so they always go through the
				// rebuild path.
				if( spr.SrdPath.Contains("wave") || spr.SrdPath.Contains("spot") || pixelShaderName.Contains("catch_game") || pixelShaderName.Contains("anagram_item") )
				{
					useFullScreenRender = true;
				}
			}

			// A FilePath starting with 3d_color work, or any RenderTargetMode other than -1, also
			// counts as full screen.
			if (spr.FilePath.StartsWith("3d_color work") || spr.RenderTargetMode != -1)
			{
				useFullScreenRender = true;
			}

			// Material key: Hash plus Status shifted into the upper 32 bits plus the SrdPath
			// string hash, wrapping on overflow in unchecked arithmetic. For example, status 0x4
			// adds 0x4_0000_0000, so the same texture drawn with different status flags gets a
			// separate material.
			var keyhash = (ulong)spr.Hash + (((ulong)(int)spr.Status) << 32) + (ulong)spr.SrdPath.GetHashCode();
			// A sum of exactly 0 is replaced with a 32-bit hash of the status in hex and the path
			// text.
			if( keyhash == 0 ) { keyhash = StringLib.GenHashLite( ZString.Format("{0:X8}{1}{2}", (int)spr.Status, spr.FilePath, spr.FilePath)).Hash32(); }

			// Offsets are byte positions: the 8-byte keyhash fills bytes 0 to 7, and each float
			// after it takes 4 bytes at slot*4.
			BitConverter.GetBytes(keyhash).CopyTo(param, 0);
			BitConverter.GetBytes(spr.Pos[0]).CopyTo(param, 2 * 4);
			BitConverter.GetBytes(spr.Pos[1]).CopyTo(param, 3 * 4);
			BitConverter.GetBytes(spr.Pos[2]).CopyTo(param, 4 * 4);
			BitConverter.GetBytes(spr.Pos[3]).CopyTo(param, 6 * 4);
			BitConverter.GetBytes(spr.Pos[4]).CopyTo(param, 7 * 4);
			BitConverter.GetBytes(spr.Pos[5]).CopyTo(param, 8 * 4);
			BitConverter.GetBytes(spr.ColorMul).CopyTo(param, 9 * 4);
			BitConverter.GetBytes(spr.ColorAdd).CopyTo(param, 10 * 4);
			BitConverter.GetBytes(spr.Shader.SpAlpha).CopyTo(param, 11 * 4);
			// Four vertex colour values, one per quad corner, fill slots 12 to 15.
			if (spr.Vcolor.Count > 0) {
				BitConverter.GetBytes(spr.Vcolor[0]).CopyTo(param, 12 * 4);
				BitConverter.GetBytes(spr.Vcolor[1]).CopyTo(param, 13 * 4);
				BitConverter.GetBytes(spr.Vcolor[2]).CopyTo(param, 14 * 4);
				BitConverter.GetBytes(spr.Vcolor[3]).CopyTo(param, 15 * 4);
			}
			// Every position float follows the fixed slots, so any vertex or UV change alters updatehash.
			byte[] hashParam = new byte[param.Length + spr.Pos.Count * sizeof(float)];
			param.CopyTo(hashParam, 0);
			for (int pi = 0; pi < spr.Pos.Count; ++pi) {
				BitConverter.GetBytes(spr.Pos[pi]).CopyTo(hashParam, param.Length + pi * sizeof(float));
			}
			// A sprite whose key and every hashed value are unchanged yields the same updatehash,
			// which lets the first pool lookup skip all rebuilding.
			var updatehash = StringLib.GenHashLiteBytes(hashParam);

			SpriteInfo s = null;

			// キャッシュが存在すれば、歯抜けを見つける
			if (inactiveSpriteList_.Count != 0 && spr.Hash != -1)
			{
				// 歯抜けを探す
				// 歯抜けは必ず自分と同じものだから、問題ない
				if ( UseOptimize && !useFullScreenRender ) {
					// First tier: an inactive pooled object whose last build produced exactly this
					// updatehash already has its mesh, texture and material, so only per-frame
					// state is refreshed.
					s = inactiveSpriteList_.FirstOrDefault( d => d.updatehash == updatehash );
				}

				if (null != s)
				{
					// Stencil, mask and scissor are reapplied because stencil references are
					// renumbered every frame and scissor depends on the current screen size.
					s.gameObject.SetActiveEx(true);
					// ここで material 置き換え
					stencil(spr, s.MeshRenderer.material);
					positonMask (spr, s.MeshRenderer.material);
					scissor (spr, s.MeshRenderer.material);
					s.MeshRenderer.sortingOrder = CalcSortingOrder(spr);
					this.inactiveSpriteList_.Remove(s);
					this.trashSpriteList_.Remove(s);
					s.keyhash = keyhash;
					s.updatehash = updatehash;

					// Its material is in use, so it survives the end-of-frame destroy pass.
					removeMaterialList_.Remove( keyhash );

					// Texture, material and mesh work are skipped entirely for this sprite.
					continue;
				}

				// ちと再計算しなくちゃいけないが、歯抜けをさがす
				if( UseOptimize && !useFullScreenRender ) {
					// Second tier: same material key but different parameters; the object keeps
					// its material and textures and goes on to the shared update code below.
					s = inactiveSpriteList_.FirstOrDefault( d => d.keyhash == keyhash );
				}

				if ( s != null ) {
					inactiveSpriteList_.Remove(s);
					this.trashSpriteList_.Remove(s);
					s.keyhash = keyhash;
					s.updatehash = updatehash;
					removeMaterialList_.Remove( keyhash );
				}
			}


			GameObject spriteObject = null;
			Texture texture = null;

			// Only objects not matched by keyhash get the layer, parent, material and texture
			// setup inside this else; keyhash matches keep what they already have.
			if (s != null)
			{
				spriteObject = s.gameObject;
			}
			else
			{
				// キャッシュが必要か
				if (trashSpriteList_.Count != 0)
				{
					// Trash objects are recycled from the front; removing s from
					// inactiveSpriteList_ as well keeps it from being hidden at the end of the
					// pass.
					s = trashSpriteList_[0];
					spriteObject = s.gameObject;
					trashSpriteList_.RemoveAt(0);
					inactiveSpriteList_.Remove(s);
				}
				else
				{
					// A brand-new object joins cacheSprite_ permanently and gets its own Mesh,
					// which a cache clear later destroys along with it.
					spriteObject = new GameObject();
					s = spriteObject.AddComponent<SpriteInfo>();
					cacheSprite_.Add( s );
					s.MeshRenderer = spriteObject.AddComponent<MeshRenderer>();
					s.MeshFilter = spriteObject.AddComponent<MeshFilter>();
					s.Renderer = spriteObject.GetComponent<Renderer>();
					s.MeshFilter.mesh = new Mesh();
					var meshRenderer = s.MeshRenderer;
					{
		                // Light probes, reflection probes, shadows and dynamic occlusion are
		                // turned off for every sprite renderer.
		                meshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
		                meshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		                meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		                meshRenderer.receiveShadows = false;
		                meshRenderer.allowOcclusionWhenDynamic = false;
					}
				}

				// Layer 10 for background sprites and 8 otherwise, changed to 23 for the same
				// SrdPaths that set ct.
				spriteObject.layer = spr.IsBg ? 10 : 8;
				if (spr.SrdPath.Contains("t_concentrate") || spr.SrdPath.Contains ("t_untrue") || spr.SrdPath.Contains("t_scrum_tex_pl")) {
					spriteObject.layer = 23;
					ct = true;
				}
				spriteObject.tag = "Sprite";
				// The parent is set only when it differs, and the world position is zeroed so that
				// only the mesh vertices and localPosition place the sprite.
				if( spriteObject.transform.parent != ObjectPlaces.transform)
				{
					spriteObject.transform.SetParent( ObjectPlaces.transform );
				}

				spriteObject.transform.position = new Vector3( 0, 0, 0 );

				// GetCacheMaterial runs only on this path; a keyhash-matched sprite kept its
				// material alive by removing its key in the second tier.
				Util.SetMaterial(s.MeshRenderer, GetCacheMaterial(spr, keyhash), 0);

			// texArray collects the textures for the multi-texture pixel shaders, while texture
			// holds the one bound to _samp.
			texArray.Clear();
			// テクスチャ取得
			if( pixelShaderName == "DRS/pixel_shader_catch_game_bg" )
			{
				// Catch-game backgrounds need two textures from the same SRD, chosen by whether
				// SrdPath contains bg_00 or bg_01; any other SrdPath leaves texArray empty, and
				// the binding below is skipped.
				if (spr.SrdPath.Contains("bg_00"))
				{
					var tex1 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "bg_00_0");
					if (!tex1 && UseDummyTexture) {
						tex1 = PkgResourceManager.Instance.DummySpriteTexture;
					}
					texArray.Add(tex1);
					texture = tex1;
					var tex2 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "bg_00_1");
					if (!tex2 && UseDummyTexture) {
						tex2 = PkgResourceManager.Instance.DummySpriteTexture;
					}
					texArray.Add(tex2);
				}
				else if (spr.SrdPath.Contains("bg_01"))
				{
					var tex1 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "bg_01_0");
					if (!tex1 && UseDummyTexture) {
						tex1 = PkgResourceManager.Instance.DummySpriteTexture;
					}
					texArray.Add(tex1);
					texture = tex1;
					var tex2 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "bg_01_1");
					if (!tex2 && UseDummyTexture) {
						tex2 = PkgResourceManager.Instance.DummySpriteTexture;
					}
					texArray.Add(tex2);
				}

				// The wave and spot globals are reset to -10000 each time a catch-game background
				// is built; a wave or spot sprite processed after it in this frame sets real
				// values near the end of the loop.
				Texture2D waveTex = PkgResourceManager.Instance.GetTexture("wave", "wave");
				Shader.SetGlobalTexture(ShaderManager.CatchGameWaveTextureId, waveTex);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveLeftId, -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveTopId, -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveRightId, -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveBottomId, -10000f);

				Texture2D spotTex = PkgResourceManager.Instance.GetTexture("spot", "spot");
				Shader.SetGlobalTexture(ShaderManager.CatchGameSpotTextureId, spotTex);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotLeftId,   -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotTopId,    -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotRightId,  -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotBottomId, -10000f);
			}
			else
			if( pixelShaderName == "DRS/pixel_shader_catch_game_bg3" )
			{
				// This shader takes three textures; texture ends as the second one, but only
				// texArray is bound below.
				var tex1 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "bg_0");
				if (!tex1 && UseDummyTexture) {
					tex1 = PkgResourceManager.Instance.DummySpriteTexture;
				}
				texArray.Add(tex1);
				texture = tex1;
				var tex2 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "bg_00");
				if (!tex2 && UseDummyTexture) {
					tex2 = PkgResourceManager.Instance.DummySpriteTexture;
				}
				texArray.Add(tex2);
				texture = tex2;
				var tex3 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "bg_01");
				if (!tex3 && UseDummyTexture) {
					tex3 = PkgResourceManager.Instance.DummySpriteTexture;
				}
				texArray.Add(tex3);

				Texture2D waveTex = PkgResourceManager.Instance.GetTexture("wave", "wave");
				Shader.SetGlobalTexture(ShaderManager.CatchGameWaveTextureId, waveTex);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveLeftId, -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveTopId, -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveRightId, -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameWaveBottomId, -10000f);

				Texture2D spotTex = PkgResourceManager.Instance.GetTexture("spot", "spot");
				Shader.SetGlobalTexture(ShaderManager.CatchGameSpotTextureId, spotTex);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotLeftId,   -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotTopId,    -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotRightId,  -10000f);
				Shader.SetGlobalFloat(ShaderManager.CatchGameSpotBottomId, -10000f);
			}
			else
			if( pixelShaderName == "DRS/pixel_shader_anagram_item_base" )
			{
				var tex1 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, spr.FilePath );
				if (!tex1 && UseDummyTexture) {
					tex1 = PkgResourceManager.Instance.DummySpriteTexture;
				}
				texArray.Add(tex1);
				texture = tex1;
				var tex2 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, "item_000" );
				if (!tex2 && UseDummyTexture) {
					// A missing second texture falls back to the black dummy, unlike the other
					// branches.
					tex2 = PkgResourceManager.Instance.DummyBlackSpriteTexture;
				}
				texArray.Add(tex2);
			}
			else
			if( pixelShaderName == "DRS/pixel_shader_anagram_item_bas2" )
			{
				// Both slots receive the same file's texture.
				var tex1 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, spr.FilePath);
				if (!tex1 && UseDummyTexture) {
					tex1 = PkgResourceManager.Instance.DummySpriteTexture;
				}
				texArray.Add(tex1);
				texture = tex1;
				var tex2 = PkgResourceManager.Instance.GetTexture(spr.SrdPath, spr.FilePath);
				if (!tex2 && UseDummyTexture) {
					tex2 = PkgResourceManager.Instance.DummySpriteTexture;
				}
				texArray.Add(tex2);
			}
			else
			if (spr.FilePath.Contains("Fade") || spr.FilePath.Contains("Name Unknown"))
			{
				// Fade sprites bind FadeTexture and are forced to render queue 3000 further down.
				texture = FadeTexture;
				useFade = true;
			}
			else
			if( !spr.SrdPath.IsNullOrEmpty() )
			{
				// Ordinary sprites load SrdPath/FilePath from PkgResourceManager; a missing
				// texture stays null and may be filled by the render-target switch below.
				texture = PkgResourceManager.Instance.GetTexture(spr.SrdPath, spr.FilePath);
			}
			else
			if( !texture )
			{
				// Sprites with an empty SrdPath whose FilePath contains 3d_color work get
				// FadeTexture, unless they carry the render-target-object or TransMulti flag.
				if (
					!((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusRenderTargetObject) != 0 || (spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusTransMulti) != 0)
					&& spr.FilePath.Contains("3d_color work") )
				{
					Debug.Log("set fade texure:" + spr.SrdPath + "/" + spr.FilePath);
					texture = FadeTexture;
					useFade = true;
				}
			}

			if ( pixelShaderName == "DRS/pixel_shader_catch_game_bg" )
			{
				// Textures go to every material on the renderer, and only when the expected number
				// were collected.
				foreach( var m in s.MeshRenderer.materials )
				{
					if ( texArray.Count >= 2 )
					{
						m.SetTexture("_samp0", texArray[0]);
						m.SetTexture("_samp1", texArray[1]);
					}
				}
			}
			else
			if( pixelShaderName == "DRS/pixel_shader_catch_game_bg3" )
			{
				foreach( var m in s.MeshRenderer.materials )
				{
					if ( texArray.Count >= 3 )
					{
						m.SetTexture("_samp0", texArray[0]);
						m.SetTexture("_samp1", texArray[1]);
						m.SetTexture("_samp2", texArray[2]);
						// _ratio is the low byte of ColorAdd; for example 0x...80 gives 128/255 ≈
						// 0.502.
						m.SetFloat("_ratio", ((float)(spr.ColorAdd & 0xff))/255.0f);
					}
				}
			}
			else
			if( pixelShaderName == "DRS/pixel_shader_anagram_item_base" )
			{
				foreach( var m in s.MeshRenderer.materials )
				{
					if ( texArray.Count >= 2 )
					{
						m.SetTexture("_samp0", texArray[0]);
						m.SetTexture("_samp1", texArray[1]);
					}
				}
			}
			else
			if( pixelShaderName == "DRS/pixel_shader_anagram_item_bas2" )
			{
				foreach( var m in s.MeshRenderer.materials )
				{
					if ( texArray.Count >= 2 )
					{
						m.SetTexture("_samp0", texArray[0]);
						m.SetTexture("_samp1", texArray[1]);
					}
				}
			}
			else
			{
				// With no texture yet, RenderTargetMode selects a captured screen texture; any
				// other mode leaves texture null.
				if (!texture)
				{
					switch ((CameraManager.eGameRenderTarget)spr.RenderTargetMode)
					{
						case CameraManager.eGameRenderTarget.GAME_RENDERTARGET_CAPTURE:
							texture = CameraTakeCaptureManager.Instance.GetCapturedTexture(TakeScreenCaptureKind.TakeScreenCaptureKind_Capture);
							break;
						case CameraManager.eGameRenderTarget.GAME_RENDERTARGET_CAPTURE_BG:
							texture = CameraTakeCaptureManager.Instance.GetCapturedTexture(TakeScreenCaptureKind.TakeScreenCaptureKind_CaptureBg);
							break;
						case CameraManager.eGameRenderTarget.GAME_RENDERTARGET_SNAP:
							texture = CameraTakeCaptureManager.Instance.GetCapturedTexture( TakeScreenCaptureKind.TakeScreenCaptureKind_Snap);
							break;
					}
				}

				// texture, which may be null, is bound as _samp on every material.
				foreach( var m in s.MeshRenderer.materials )
				{
					m.SetTexture("_samp", texture);
				}
			}
			}

			// Binary-effect settings go on sharedMaterial, so in Unity they reach every renderer
			// that shares that material.
			if (spr.BinaryEnabled) {
				var mat = s.MeshRenderer.sharedMaterial;
				if (spr.BinaryUseMul) {
					mat.SetFloat ("_sp_blend", spr.BinaryMulBlend);
					var tex = PkgResourceManager.Instance.GetTexture(spr.BinaryMulTexSrd, spr.BinaryMulTexPath);
					if (tex != null) {
						mat.SetTexture("add_samp", tex);
					}
				}
				mat.SetFloat ("_sp_weight0", spr.BinaryNum0);
				mat.SetFloat ("_sp_weight1", spr.BinaryNum1);
				mat.SetFloat ("_sp_power", spr.BinaryPower);
			}

			// Activates objects on the keyhash and rebuild paths; the exact-match path activated
			// its object earlier.
			spriteObject.SetActiveEx(true);

			// Render-target-object sprites take their texture from a camera and never keep the
			// fade treatment.
			if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusRenderTargetObject) != 0)
			{
				useFade = false;
				if (LogEnabled)
				{
					UnityEngine.Debug.Log("RenderTarget:" + spr.FilePath);
				}
				// The camera index follows the first colon in FilePath. For example, "rt:2" gives
				// 2 and binds Camera3D[2].targetTexture; 0 or below uses the 3D screen capture
				// instead.
				int cameraIndex = int.Parse(spr.FilePath.Substring(spr.FilePath.IndexOf(":") + 1));
				if (cameraIndex > 0)
				{
					texture = CameraManager.Instance.Camera3D[cameraIndex].targetTexture;
				}
				else
				{
					spriteObject.transform.localScale = new Vector3(1f, 1f, 1f);
					texture = CameraCaptureManager.Instance.ScreenCaptureTexture3D();
					if (texture == null)
					{
						spriteObject.SetActiveEx(false);
						// Zeroing both hashes discards the stored identity, so the next frame does
						// not reuse this object's stale state by hash.
						s.updatehash = 0;
						s.keyhash = 0;
						continue;
					}
				}
				foreach (var m in s.MeshRenderer.materials)
				{
					m.SetTexture("_samp", texture);
				}
			}

			// Unity's Renderer.material returns this renderer's own instance, copying the shared
			// material the first time it is read.
			Material material = s.MeshRenderer.material;

			{
				// 色設定
				Msg.ShaderParam shader = spr.Shader;

				// ColorAdd is packed as 0xRRGGBBAA; for example, 0xFF800040 gives (1, 0.502, 0,
				// 0.251).
				Color addColor = new Color((float)((spr.ColorAdd >> 24) & 0xff) / 255.0f, (float)((spr.ColorAdd >> 16) & 0xff) / 255.0f, (float)((spr.ColorAdd >> 8) & 0xff) / 255.0f, (float)(spr.ColorAdd & 0xff) / 255.0f);

				material.color = addColor;

				// Mask-texture sprites get _ColorMask 1. Mask-base sprites with a mask shader, and
				// sprites without AlphaEnable, get 14. Any other sprite keeps the value its
				// material already had.
				if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0) {
					material.SetFloat("_ColorMask", 1.0f);
				}
				else
				if( (spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0 && shader.IsMaskShader)
				{
					material.SetFloat("_ColorMask", 14.0f);
				}
				else
				if( (spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusAlphaEnable) == 0 )
				{
					material.SetFloat("_ColorMask", 14.0f);
				}

				material.SetColor ("_sp_color", addColor);
				material.SetFloat("_sp_alpha", spr.Shader.SpAlpha);

				// Sprites not on the general shader take their blend factors, blend ops and
				// alpha-test reference straight from their ShaderParam. ConverdBlendFunc throws on
				// an unmapped op, which ends this doRender call.
				if (!ShaderManager.Instance.UseGernalShader(spr, true))
				{
					material.SetOverrideTag("RenderType", "Transparent");
					material.SetInt("_BlendSrcColor", (int)ConvertBlendParam(shader.BlendParamSrcColor));
					material.SetInt("_BlendDstColor", (int)ConvertBlendParam(shader.BlendParamDestColor));
					material.SetInt("_BlendSrcAlpha", (int)ConvertBlendParam(shader.BlendParamSrcAlpha));
					material.SetInt("_BlendDstAlpha", (int)ConvertBlendParam(shader.BlendParamDestAlpha));
					material.SetInt("_BlendOpColor", (int)ConverdBlendFunc(shader.BlendFuncColor));
					material.SetInt("_BlendOpAlpha", (int)ConverdBlendFunc(shader.BlendFuncAlpha));

					material.SetFloat("_alpha_test_value", shader.AlphaTestRef);

					// stencil must run here, in sort order, after earlier mask-texture sprites
					// have set stencilId_ and stencelPriority_.
					stencil (spr, material);

					positonMask (spr, material);

					scissor (spr, material);
				}
				else
				{
					// Vertex colours are enabled when the Texture status bit is set or Vcolor has
					// entries.
					if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusTexture) != 0)
					{
						material.SetInt("_UseVertexColor", 1);
					}
					else if (spr.Vcolor.Count > 0) {
						material.SetInt("_UseVertexColor", 1);
					}
					else
					{
						material.SetInt("_UseVertexColor", 0);
					}

					// The blend choice checks TransAdd, TransSub, TransMulti, then AlphaEnable,
					// and the first match wins. Every case uses render queue 3000, and only the
					// fallback also sets _CullMode and _Discard.
					if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusTransAdd) != 0)
					{
						material.SetOverrideTag("RenderType", "Transparent");
						material.SetInt("_BlendSrc", 5);
						material.SetInt("_BlendDst", 1);
						material.renderQueue = 3000;
					}
					else if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusTransSub) != 0)
					{
						material.SetOverrideTag("RenderType", "Transparent");
						material.SetInt("_BlendSrc", 0);
						material.SetInt("_BlendDst", 6);
						material.renderQueue = 3000;
					}
					else if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusTransMulti) != 0)
					{
						material.SetOverrideTag("RenderType", "Transparent");
						material.SetInt("_BlendSrc", 2);
						material.SetInt("_BlendDst", 10);
						material.renderQueue = 3000;
					}
					else if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusAlphaEnable) != 0)
					{
						material.SetOverrideTag("RenderType", "Transparent");
						material.SetInt("_BlendSrc", 1);
						material.SetInt("_BlendDst", 10);
						material.renderQueue = 3000;
					}
					else
					{
						material.SetOverrideTag("RenderType", "Transparent");
						material.SetInt("_BlendSrc", 5);
						material.SetInt("_BlendDst", 10);
						material.renderQueue = 3000;

						material.SetInt("_CullMode", 2);
						material.SetFloat("_Discard", 0.0f);
					}
				}

				// A non-zero RenderQueue from the ShaderParam overrides the queue chosen above,
				// but fade and ext_flash/ext_cutin sprites are forced back to 3000 afterwards.
				if (spr.Shader.RenderQueue != 0) {
					material.renderQueue = spr.Shader.RenderQueue;
				}

				if (useFade)
				{
					material.renderQueue = 3000;
				}

				if (spr.SrdPath.Contains("ext_flash") || spr.FilePath.Contains("ext_flash") || spr.SrdPath.Contains("ext_cutin"))
				{
					material.renderQueue = 3000;
				}

				{
					// 描画計算
					//		0--2
					//		| /|
					//		|/ |
					//		1--3
					int vcount = spr.Pos.Count == 1 * 4 * 4 ? 4 : 3;		// とりあえず簡易対応で
					// Always four corners: a three-vertex sprite leaves the fourth at zero, and draws
					// only its triangle 0-1-2 below.
					Vector3[] vert = new Vector3[4];
					Vector2[] uv = new Vector2[4];

					// Pos holds four floats per vertex (x, y, u, v); 16 floats make a quad, and
					// any other count is read as three vertices.
					for ( int i = 0; i < vcount; ++i)
					{
						// Native pixels become world units by dividing by 100, with y flipped
						// against 1080; for example, Pos (960, 540) becomes (9.6, 5.4).
						vert[i].x = spr.Pos[0 + 4 * i] / 100.0f;
						vert[i].y = (1080f- spr.Pos[1 + 4 * i])/ 100.0f;
						uv[i].x = spr.Pos[2 + 4 * i];
						uv[i].y = spr.Pos[3 + 4 * i];
					}

					var mesh = s.MeshFilter.mesh;
					mesh.name = "";

					// The mesh is rebuilt only when some corner's x or y differs from the corners
					// stored on s at the end of its last build.
					if ( s.vert0.x != vert[0].x || s.vert1.x != vert[1].x || s.vert2.x != vert[2].x || s.vert3.x != vert[3].x ||
						 s.vert0.y != vert[0].y || s.vert1.y != vert[1].y || s.vert2.y != vert[2].y || s.vert3.y != vert[3].y )
					{
					// オブジェクトの回転・移動は
					// transformを使う。
					if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatus3D) != 0) {
						// 3D-flagged sprites keep their vertices as given, with no transform
						// offset.
						s.transform.localPosition = Vector3.zero;
						s.transform.localRotation = Quaternion.identity;
					} else {
						float px = 0;
						float py = 0;

						Vector2[] p = new Vector2[4];

						// Non-3D sprites move a pivot into localPosition and express their
						// vertices relative to it.
						float minS = vert[0].x;
						float minT = vert[0].y;

						for (int i = 0; i < 4; ++i) {
							minS = Mathf.Min (minS, vert [i].x);
							minT = Mathf.Min (minT, vert [i].y);
						}

						// p is vert shifted by the absolute values of the smallest x and the
						// smallest y.
						minS = Mathf.Abs (minS);
						minT = Mathf.Abs (minT);

						for (int i = 0; i < 4; ++i) {
							p [i] = new Vector2 (vert [i].x + minS, vert [i].y + minT);
						}

						// a and b are half cross products of corner differences, and the pivot
						// lies on the corner-0-to-corner-3 diagonal at fraction a/(a+b). For
						// p0=(0,2), p1=(0,0), p2=(2,2), p3=(2,0), a is 0 and b is 2, so the pivot
						// is corner 0.
						float a = ((p [2].x - p [3].x) * (p [0].y - p [1].y) - (p [2].y - p [1].y) * (p [0].x - p [1].x)) / 2;
						float b = ((p [2].x - p [1].x) * (p [1].y - p [3].y) - (p [2].y - p [1].y) * (p [1].x - p [3].x)) / 2;

						px = vert [0].x + (vert [3].x - vert [0].x) * a / (a + b);
						py = vert [0].y + (vert [3].y - vert [0].y) * a / (a + b);

						// When a+b is 0 the fraction is 0/0, which is NaN, so the sprite sits at
						// the origin with its vertices unchanged.
						if (float.IsNaN (px) || float.IsNaN (py)) {
							s.transform.localPosition = Vector3.zero;
						} else {
							vert [0].x -= px;
							vert [0].y -= py;
							vert [1].x -= px;
							vert [1].y -= py;
							vert [2].x -= px;
							vert [2].y -= py;
							vert [3].x -= px;
							vert [3].y -= py;

							// depth is 0 here, so these sprites share one z plane and their draw
							// order comes from sortingOrder and render queue.
							s.transform.localPosition = new Vector3 (px, py, depth);
						}
						s.transform.localRotation = Quaternion.identity;
					}

						mesh.vertices = new [] { new Vector3(vert[0].x, vert[0].y, vert[0].z),
                                        		 new Vector3(vert[1].x, vert[1].y, vert[1].z),
                                        		 new Vector3(vert[2].x, vert[2].y, vert[2].z),
                                        		 new Vector3(vert[3].x, vert[3].y, vert[3].z) };
						// V is flipped with 1 - v, matching the y flip of the positions.
						mesh.uv = new [] { new Vector2( uv[0].x,  1f - uv[0].y ),
										   new Vector2( uv[1].x,  1f - uv[1].y ),
										   new Vector2( uv[2].x,  1f - uv[2].y ),
										   new Vector2( uv[3].x,  1f - uv[3].y ) };
						mesh.RecalculateBounds();
					}

					// Vertex colours are written every frame, even when the geometry was not
					// rebuilt; for three-vertex sprites the fourth colour stays transparent black.
					if (ShaderManager.UseSpShader)
					{
						if (spr.Vcolor.Count > 0) {
							Color[] f = new Color[4];
							for ( int i = 0; i < vcount; ++i)
							{
								uint pc = (uint)spr.Vcolor[i];
								f[i] = new Color((float)((pc >> 24) & 0xff) / 255.0f, (float)((pc >> 16) & 0xff) / 255.0f, (float)((pc >> 8) & 0xff) / 255.0f, (float)(pc & 0xff) / 255.0f);
							}

							mesh.colors = f;
						} else {
							// Without per-vertex colours, ColorMul (0xRRGGBBAA) is applied to
							// every used corner; Color32 converts to Color by dividing each byte
							// by 255.
							var col = new Color32( (byte)((spr.ColorMul >> 24) & 0xff), (byte)((spr.ColorMul >> 16) & 0xff), (byte)((spr.ColorMul >> 8) & 0xff), (byte)((spr.ColorMul) & 0xff));
							Color[] f = new Color[4];
							for ( int i = 0; i < vcount; ++i)
							{
								f[i] = col;
							}

							mesh.colors = f;
						}
					}
					else
					{
						// Without the sp shader, Texture-status sprites get white corners, and
						// sprites with neither that bit nor Vcolor keep the mesh's previous
						// colours.
						if ((spr.Status & GameFlashStruct.Types.GameFlashParameterStatus.GameFlashParameterStatusTexture) != 0)
						{
							mesh.colors = new [] { Color.white, Color.white, Color.white, Color.white };
						}
						else if (spr.Vcolor.Count > 0) {
							Color[] f = new Color[4];
							for ( int i = 0; i < vcount; ++i)
							{
								uint pc = (uint)spr.Vcolor[i];
								f[i] = new Color((float)((pc >> 24) & 0xff) / 255.0f, (float)((pc >> 16) & 0xff) / 255.0f, (float)((pc >> 8) & 0xff) / 255.0f, (float)(pc & 0xff) / 255.0f);
							}
							mesh.colors = f;
						}
					}

					// Two triangles, 3-0-1 and 3-2-0, cover the 0-2 / 1-3 quad laid out above; a
					// three-vertex sprite draws its one triangle, 0-1-2.
					mesh.triangles = vcount == 4 ? new [] { 3, 0, 1, 3, 2, 0 } : new [] { 0, 1, 2 };

					// sortingOrder is SortOrderNo plus the path bonuses from CalcSortingOrder.
					s.MeshRenderer.sortingOrder = CalcSortingOrder(spr);

					// Passing false keeps the CPU copy of the mesh, so it can be edited again next
					// frame.
					mesh.UploadMeshData(false);

					// Wave sprites are hidden and instead publish their texture and rectangle to
					// the catch-game shaders: left and top from corner 0, right and bottom from
					// Pos[12] and Pos[13], which are corner 3.
					if (spr.SrdPath.Contains("wave") && spr.FilePath.Contains("wave")) {
						spriteObject.SetActiveEx(false);
						Shader.SetGlobalTexture(ShaderManager.CatchGameWaveTextureId, texture);
						Shader.SetGlobalFloat(ShaderManager.CatchGameWaveLeftId,   spr.Pos [0]);
						Shader.SetGlobalFloat(ShaderManager.CatchGameWaveTopId,    spr.Pos [1]);
						Shader.SetGlobalFloat(ShaderManager.CatchGameWaveRightId,  spr.Pos [12]);
						Shader.SetGlobalFloat(ShaderManager.CatchGameWaveBottomId, spr.Pos [13]);
					}
					else if (spr.SrdPath.Contains("spot") && spr.FilePath.Contains("spot") && !spr.SrdPath.Contains("_spot")) {
						spriteObject.SetActiveEx(false);
						Shader.SetGlobalTexture(ShaderManager.CatchGameSpotTextureId, texture);
						// Spot coordinates are offset by half the screen size; for example, Pos[0]
						// = -100 on a 1920-wide screen gives 860.
						Shader.SetGlobalFloat(ShaderManager.CatchGameSpotLeftId,   Screen.width * 0.5f + spr.Pos [0]);
						Shader.SetGlobalFloat(ShaderManager.CatchGameSpotTopId,    Screen.height * 0.5f + spr.Pos [1]);
						Shader.SetGlobalFloat(ShaderManager.CatchGameSpotRightId,  Screen.width * 0.5f + spr.Pos [12]);
						Shader.SetGlobalFloat(ShaderManager.CatchGameSpotBottomId, Screen.height * 0.5f + spr.Pos [13]);
					}

				{
					// Paths and hashes are stored so that the next frame's pool lookups can match
					// this object.
					s.filePath = spr.FilePath;
					s.srdPath = spr.SrdPath;
				}

                s.keyhash = keyhash;
                s.updatehash = updatehash;
				// Corners are stored after any pivot subtraction, and the next frame compares
				// against them to decide on a mesh rebuild.
				s.vert0 = vert[0];
				s.vert1 = vert[1];
				s.vert2 = vert[2];
				s.vert3 = vert[3];
				}
			}
		}

		// ここにあっていいか
		foreach( SpriteInfo s in inactiveSpriteList_ )
		{
			// Pooled objects that no sprite claimed are hidden, and they become trash candidates
			// at the start of the next frame.
			s.gameObject.SetActiveEx(false);
		}

		// Destroys each cached material that no sprite reached this frame, either through a pool
		// lookup or through GetCacheMaterial.
		foreach (var key in removeMaterialList_)
		{
			UnityEngine.Object.Destroy(cacheMaterials__[key]);
			cacheMaterials__.Remove(key);
		}

		// With ct set, panic mode shows the three split projection objects and otherwise the
		// single one, and the projection camera is switched on; without ct, all projection objects
		// are hidden.
		if ( ct ) {
			if (CameraManager.Instance.IsPanicMode) {
				for (int i = 0; i < 3; i++) {
					ObjectProjectionSplit [i].SetActiveEx (true);
				}
				ObjectProjection.SetActiveEx (false);
			} else {
				for (int i = 0; i < 3; i++) {
					ObjectProjectionSplit [i].SetActiveEx (false);
				}
				ObjectProjection.SetActiveEx (true);
			}
			CameraProjection.gameObject.SetActiveEx (true);
		} else {
			for (int i = 0; i < 3; i++) {
				ObjectProjectionSplit [i].SetActiveEx (false);
			}
			ObjectProjection.SetActiveEx (false);
		}

		// A ClearCache request is served once, here: objects left in trash (hidden at frame start
		// and not recycled this frame) are removed from the pool and destroyed together with their
		// meshes.
		if (this.cacheClearFlag)
		{
			this.cacheClearFlag = false;

			foreach (var s in this.trashSpriteList_)
			{
				this.cacheSprite_.Remove(s);
				UnityEngine.Object.Destroy(s.MeshFilter.sharedMesh);
				UnityEngine.Object.Destroy(s.gameObject);
			}

			this.trashSpriteList_.Clear();
		}
	}

	/// <summary>
	/// Set by ClearCache and consumed at the end of the next doRender.
	/// </summary>
	private bool cacheClearFlag = false;

	/// <summary>
	/// Only raises the flag, so this call modifies no pool state itself; the destruction happens at
	/// the end of the next doRender.
	/// </summary>
	public void ClearCache() { this.cacheClearFlag = true; }

	private const float ScissorYoffset = -6.5f;

	/// <summary>
	/// Converts Scissor2d (start x, y, then end x, y) into screen pixels with y measured up from
	/// the bottom, and writes them to _scissor2d_0 and _scissor2d_3. When both start values are 0
	/// there is no scissor, and the material is left as it was.
	/// </summary>
	private void scissor(SpriteList.Types.SpriteInfo spr, Material mat)
	{
		if( spr.Shader.Scissor2d[0] == 0 && spr.Shader.Scissor2d[1] == 0 ) { return; }

        // Screens taller than 16:9 (height/width above 0.5625) take this branch, scaled from a
        // 1920-wide layout and centred vertically on a 1088 height.
        if((float)Screen.height / (float)Screen.width > 0.5625f) { 
            const float baseWidth = 480f;
            var sc2d = spr.Shader.Scissor2d;
            float sx = (sc2d[0] == 0 ? 0 : sc2d[0]);
            float sy = sc2d[1];
            // Example on 1920×1440: start (100, 200) gives sx ≈ 100/1.0074075×0.99375 ≈ 98.6, adjy
            // = (1440 − 1088)/2 = 176, and sy = 1440 − 376 = 1064.
            sx = sx / 1.0074075f * 0.99375f;
            sx *= (float)Screen.width / 1920.0f;
            float smg = 1920.0f / Screen.width;
            sy /= smg;
            float adjy = (Screen.height - 1088f / smg) / 2;
            sy = Screen.height - (sy + adjy);

            mat.SetVector("_scissor2d_0", new Vector4(sx, sy));

            float ex = (sc2d[2] == 0 ? 0 : sc2d[2]);
            float ey = sc2d[3];
            // The end x is stretched about x = 480 by the same 1.0074075 factor, so a value of 480
            // stays 480 before screen scaling.
            ex = (ex - baseWidth) * 1.0074075f + baseWidth;
            ex *= (float)Screen.width / 1920.0f;
            ey /= smg;
            ey = Screen.height - (ey + adjy);

            mat.SetVector("_scissor2d_3", new Vector4(ex, ey));
        }
        else {
            var sc2d = spr.Shader.Scissor2d;
            float sx = (sc2d[0] == 0 ? 0 : sc2d[0]);
            float sy = sc2d[1];
            const float hscl = 1088.0f;

            // 16:9 or wider: x is scaled from the UiPspHeight-based layout and centred
            // horizontally by adjx, while y is scaled from 1088 rows.
            float mg = 1f * CamScaler.ResolutionInfo.UiPspHeight / Screen.height;
            sx /= mg;
            float adjx = (Screen.width - CamScaler.ResolutionInfo.UiPspWidth / mg) / 2;
            sx += adjx;

            // Example on 1920×1080: mgy = 1080/1088, so start y 544 maps to 1080 − 540 = 540.
            float mgy = 1f * Screen.height / hscl;
            sy = Screen.height - (sy * mgy);

            mat.SetVector("_scissor2d_0", new Vector4(sx, sy));

            float ex = (sc2d[2] == 0 ? 0 : sc2d[2]);
            float ey = sc2d[3];
            ex /= mg;
            ex += adjx;

            ey = Screen.height - (ey * mgy);

            mat.SetVector("_scissor2d_3", new Vector4(ex, ey));
        }
	}

	/// <summary>
	/// Maps an alpha-test ShaderParam to Unity's CompareFunction; a disabled test or an unmapped
	/// function gives Disabled.
	/// </summary>
	private UnityEngine.Rendering.CompareFunction ConvertCompareFunc(ShaderParam param)
	{
		if(!param.AlphaTestEnabled) {
			return UnityEngine.Rendering.CompareFunction.Disabled;
		}

		switch (param.AlphaTestFunc)
		{
            case SpDrawStateCmpFunc.SpDrawStateCmpNever:
				return UnityEngine.Rendering.CompareFunction.Never;
                case SpDrawStateCmpFunc.SpDrawStateCmpLess:
				return UnityEngine.Rendering.CompareFunction.Less;
                case SpDrawStateCmpFunc.SpDrawStateCmpEqual:
				return UnityEngine.Rendering.CompareFunction.Equal;
                case SpDrawStateCmpFunc.SpDrawStateCmpLessEqual:
				return UnityEngine.Rendering.CompareFunction.LessEqual;
                case SpDrawStateCmpFunc.SpDrawStateCmpGreater:
				return UnityEngine.Rendering.CompareFunction.Greater;
                case SpDrawStateCmpFunc.SpDrawStateCmpNotEqual:
				return UnityEngine.Rendering.CompareFunction.NotEqual;
                case SpDrawStateCmpFunc.SpDrawStateCmpGreaterEqual:
				return UnityEngine.Rendering.CompareFunction.GreaterEqual;
			default:
				return UnityEngine.Rendering.CompareFunction.Disabled;
		}
	}

	/// <summary>
	/// Maps the sprite blend op to Unity's BlendOp; unlike the other converters, an unknown value
	/// throws instead of falling back to a default.
	/// </summary>
	private UnityEngine.Rendering.BlendOp ConverdBlendFunc(SpDrawStateBlendFunc param)
	{
		switch (param)
		{
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncAdd:
			return UnityEngine.Rendering.BlendOp.Add;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncSub:
			return UnityEngine.Rendering.BlendOp.Subtract;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncMin:
			return UnityEngine.Rendering.BlendOp.Min;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncMax:
			return UnityEngine.Rendering.BlendOp.Max;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncReverseSub:
			return UnityEngine.Rendering.BlendOp.ReverseSubtract;
		default:
			throw new System.Exception(string.Format("Unknown SpDrawStateBlendFunc: {0}", param));
		}
	}

	/// <summary>
	/// Maps sprite blend factors to Unity's BlendMode, where Dest becomes Dst and Inv becomes
	/// OneMinus; an unknown value becomes Zero.
	/// </summary>
	private UnityEngine.Rendering.BlendMode ConvertBlendParam(SpDrawStateBlend param)
	{
		switch (param)
		{
		case SpDrawStateBlend.SpDrawStateBlendZero:
			return UnityEngine.Rendering.BlendMode.Zero;
		case SpDrawStateBlend.SpDrawStateBlendOne:
			return UnityEngine.Rendering.BlendMode.One;

		case SpDrawStateBlend.SpDrawStateBlendSrcColor:
			return UnityEngine.Rendering.BlendMode.SrcColor;
		case SpDrawStateBlend.SpDrawStateBlendInvSrcColor:
			return UnityEngine.Rendering.BlendMode.OneMinusSrcColor;

		case SpDrawStateBlend.SpDrawStateBlendSrcAlpha:
			return UnityEngine.Rendering.BlendMode.SrcAlpha;
		case SpDrawStateBlend.SpDrawStateBlendInvSrcAlpha:
			return UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha;

		case SpDrawStateBlend.SpDrawStateBlendDestColor:
			return UnityEngine.Rendering.BlendMode.DstColor;
		case SpDrawStateBlend.SpDrawStateBlendInvDestColor:
			return UnityEngine.Rendering.BlendMode.OneMinusDstColor;

		case SpDrawStateBlend.SpDrawStateBlendDestAlpha:
			return UnityEngine.Rendering.BlendMode.DstAlpha;
		case SpDrawStateBlend.SpDrawStateBlendInvDestAlpha:
			return UnityEngine.Rendering.BlendMode.OneMinusDstAlpha;
		case SpDrawStateBlend.SpDrawStateBlendSrcAlphaSaturate:
			return UnityEngine.Rendering.BlendMode.SrcAlphaSaturate;
		default:
			return UnityEngine.Rendering.BlendMode.Zero;
		}
	}

	/// <summary>
	/// Writes to DebugMenu only while LogEnabled is set.
	/// </summary>
	private void log(string value)
	{
		if (!LogEnabled) { return; }

		DebugMenu.PutLog( value );
	}

	/// <summary>
	/// Uses the first four vectors as matrix columns through Unity's four-Vector4 Matrix4x4
	/// constructor; fewer than four throws an index exception.
	/// </summary>
	private static UnityEngine.Matrix4x4 Vector4toMatrix4x4(IEnumerable<UnityEngine.Vector4> vector4)
	{
		var array = vector4.ToArray();
		return new Matrix4x4(array[0], array[1], array[2], array[3]);
	}

	/// <summary>
	/// Flips UseOptimize for this instance only and logs the new value; Optimize and other
	/// instances keep theirs.
	/// </summary>
	public void OptimizeToggle() {
		this.UseOptimize = !this.UseOptimize;
		DebugMenu.PutLog (string.Format ("SpriteManager.UseOptimize: {0}", this.UseOptimize));
	}

	/// <summary>
	/// Adds fixed bonuses to SortOrderNo by path, and the bonuses stack: SortOrderNo 20 with a
	/// help_page SrdPath and a Curtain FilePath gives 20 + 1010 + 2000 = 3030. Only the renderer's
	/// sortingOrder uses this value; doRender's processing order uses the raw SortOrderNo.
	/// </summary>
	private int CalcSortingOrder(SpriteList.Types.SpriteInfo spr) {
		int sortOrderNo = spr.Header.SortOrderNo;
		if (spr.SrdPath.Contains ("t_hkt_mondai")) {
			sortOrderNo += 500;
		}
		if (spr.SrdPath.Contains ("help_page") || spr.SrdPath.Contains("help_tutorial_")) {
			sortOrderNo += 1010;
		}
		if (spr.SrdPath.Contains ("help_black") || spr.SrdPath.Contains ("help_top")) {
			sortOrderNo += 1000;
		}
		if (spr.FilePath.Contains ("Curtain")) {
			sortOrderNo += 2000;
		}
		return sortOrderNo;
	}

}
