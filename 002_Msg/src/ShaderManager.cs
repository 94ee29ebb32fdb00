/*
 * Picks the Unity Shader used to draw a sprite from its ShaderParam. It first resolves a name by
 * trying an explicit override, then the flash table, then the standard table, and then finds and
 * caches the Shader for that name. Awake must run first: it loads the eight built-in shaders into
 * shaders_ and fills the static property IDs. GetShader first asks useGeneralShader whether the
 * sprite should skip per-sprite shaders, and if so it returns null. Shaders that are found are
 * kept in shaderCache_ under their final name, so later calls skip Shader.Find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cysharp.Text;

using UnityEngine;
using UnityEngine.Rendering;

using Msg;

using static ExtensionsMethod;

public class ShaderManager : SerializedMonoSingleton<ShaderManager> {
	public static bool LogEnabled = false;

	/// <summary>
	/// When false, useGeneralShader returns the caller's fallback value instead. getShader passes
	/// its default of true, so every GetShader call then returns null.
	/// </summary>
	public static bool UseSpShader = true;

	const int shaderCount_ = 8;
	/// <summary>
	/// Fixed slots for the built-in shaders loaded in Awake. GetGeneralShader reads them by raw
	/// index, so valid indices are 0 to 7 and any other index throws IndexOutOfRangeException.
	/// </summary>
	Shader[] shaders_ = new Shader[shaderCount_];
		/// <summary>
		/// Maps a resolved pixel shader name, including any _alpha suffix, to its Shader. Only
		/// successful finds are added, so a name that cannot be found is searched for and logged
		/// again on every call.
		/// </summary>
		[SerializeField]	Dictionary<string, Shader>		shaderCache_			= new Dictionary<string, Shader>();
	/// <summary>
	/// Regular-expression pattern tested against sprite paths in useGeneralShader. An empty value
	/// makes that check return false before any regex runs.
	/// </summary>
	readonly string useGeneralShaderItems_ = string.Empty;

	#region game_flash_shader_name_array

	/// <summary>
	/// Indexed by the integer value of FlashPixelShaderType in GetPixelShaderName. Entries already
	/// carry the DRS/ prefix, so they are returned as they are.
	/// </summary>
	string[] spFlashPixelShaderTypeNames = {
		"DRS/game_flash_pixel_shader_n_c_c_1",
		"DRS/game_flash_pixel_shader_n_c_ct_1",
		"DRS/game_flash_pixel_shader_n_c_ct_1_gray_scale",
		"DRS/game_flash_pixel_shader_n_c_ct_1_at",
		"DRS/game_flash_pixel_shader_n_c_ct_1_gray_scale_at",
		"DRS/game_flash_pixel_shader_n_c_ct_1_atr",
		"DRS/game_flash_pixel_shader_n_c_ct_1_gray_scale_atr",
		"DRS/game_flash_pixel_shader_n_c_ct_1_at_mask",
		"DRS/game_flash_pixel_shader_n_c_ct_1_binary_aa",
		"DRS/game_flash_pixel_shader_n_c_ct_1_binary_aa_atr",
		"DRS/game_flash_pixel_shader_n_c_ct_1_binary_aa_mul",
		"DRS/game_flash_pixel_shader_n_c_ct_1_binary_aa_atr_mul",
	};

	#endregion

	#region sp2_pixel_shader_name_array

	/// <summary>
	/// Indexed by the integer value of Sp2PixelShaderTableId; for example, value 1 gives
	/// DRS/sp_pixel_shader_n_n_t_1.
	/// </summary>
	string[] spPixelShaderNames_ = {
		"DRS/sp_pixel_shader_n_n_c_1",
		"DRS/sp_pixel_shader_n_n_t_1",
		"DRS/sp_pixel_shader_n_n_h_1",
		"DRS/sp_pixel_shader_n_n_ct_1",
		"DRS/sp_pixel_shader_n_n_ch_1",
		"DRS/sp_pixel_shader_n_n_st_1",
		"DRS/sp_pixel_shader_n_n_sh_1",
		"DRS/sp_pixel_shader_n_n_cst_1",
		"DRS/sp_pixel_shader_n_n_csh_1",
		"DRS/sp_pixel_shader_n_c_n_1",
		"DRS/sp_pixel_shader_n_c_t_1",
		"DRS/sp_pixel_shader_n_c_h_1",
		"DRS/sp_pixel_shader_n_c_st_1",
		"DRS/sp_pixel_shader_n_c_sh_1",
		"DRS/sp_pixel_shader_h_n_c_1",
		"DRS/sp_pixel_shader_h_n_t_1",
		"DRS/sp_pixel_shader_h_n_h_1",
		"DRS/sp_pixel_shader_h_n_ct_1",
		"DRS/sp_pixel_shader_h_n_ch_1",
		"DRS/sp_pixel_shader_h_n_st_1",
		"DRS/sp_pixel_shader_h_n_sh_1",
		"DRS/sp_pixel_shader_h_n_cst_1",
		"DRS/sp_pixel_shader_h_n_csh_1",
		"DRS/sp_pixel_shader_h_c_n_1",
		"DRS/sp_pixel_shader_h_c_t_1",
		"DRS/sp_pixel_shader_h_c_h_1",
		"DRS/sp_pixel_shader_h_c_st_1",
		"DRS/sp_pixel_shader_h_c_sh_1",
		"DRS/sp_pixel_shader_n_n_n_1",
		"DRS/sp_pixel_shader_b_d1_ttnt_1",
		"DRS/sp_pixel_shader_b_d1_cttnt_1",
		"DRS/sp_pixel_shader_d_n_t_1",
		"DRS/sp_pixel_shader_nc_n_n_1",
		"DRS/sp_pixel_shader_debug_print",
		"DRS/sp_pixel_shader_font_x8",
		"DRS/sp_pixel_shader_font_one_x8",
		"DRS/sp_pixel_shader_font_frame_x8",
		"DRS/sp_pixel_shader_font_frame_lite_x8",
		"DRS/sp_pixel_shader_font_bc1",
		"DRS/sp_pixel_shader_font_one_bc1",
		"DRS/sp_pixel_shader_font_frame_bc1",
		"DRS/sp_pixel_shader_font_frame_lite_bc1",
		"DRS/sp_pixel_shader_font_bc4",
		"DRS/sp_pixel_shader_font_one_bc4",
		"DRS/sp_pixel_shader_font_frame_bc4",
		"DRS/sp_pixel_shader_font_frame_lite_bc4",
		"DRS/sp_pixel_shader_movie",
		"DRS/sp_pixel_shader_n_n_tr_1",
		"DRS/sp_pixel_shader_n_n_tg_1",
		"DRS/sp_pixel_shader_n_n_tb_1",
		"DRS/sp_pixel_shader_n_n_ta_1",
		"DRS/sp_pixel_shader_cubemap_n_n_1",
		"DRS/sp_pixel_shader_cubemap_n_n_r",
		"DRS/sp_pixel_shader_cubemap_n_n_g",
		"DRS/sp_pixel_shader_cubemap_n_n_b",
		"DRS/sp_pixel_shader_cubemap_n_n_a",
	};

	#endregion

	#region sp2_vertex_shader_name_array

	/// <summary>
	/// Indexed by Sp2VertexShaderTableId in GetVertexShaderName. Unlike the pixel tables, these
	/// names carry no DRS/ prefix, and index 0 is never returned because id 0 is handled as an
	/// error.
	/// </summary>
	string[] spVertexShaderNames = {
		"sp_vertex_shader_n_n_p_p",
		"sp_vertex_shader_n_n_pc_pc",
		"sp_vertex_shader_n_n_pt_pt",
		"sp_vertex_shader_n_n_pct_pct",
		"sp_vertex_shader_n_c_p_pc",
		"sp_vertex_shader_n_c_pt_pct",
		"sp_vertex_shader_n_z_pc_pc",
		"sp_vertex_shader_n_z_pt_pt",
		"sp_vertex_shader_n_z_pct_pct",
		"sp_vertex_shader_n_cz_p_pc",
		"sp_vertex_shader_n_cz_pt_pct",
		"sp_vertex_shader_l_l_pc_pc",
		"sp_vertex_shader_l_l_pt_pt",
		"sp_vertex_shader_l_l_pct_pct",
		"sp_vertex_shader_l_lc_p_pc",
		"sp_vertex_shader_l_lc_pt_pct",
		"sp_vertex_shader_l_lz_pc_pc",
		"sp_vertex_shader_l_lz_pt_pt",
		"sp_vertex_shader_l_lz_pct_pct",
		"sp_vertex_shader_l_lcz_p_pc",
		"sp_vertex_shader_l_lcz_pt_pct",
		"sp_vertex_shader_v2n_n_p_p",
		"sp_vertex_shader_v2n_n_pc_pc",
		"sp_vertex_shader_v2n_n_pt_pt",
		"sp_vertex_shader_v2n_n_pct_pct",
		"sp_vertex_shader_v2n_c_p_pc",
		"sp_vertex_shader_v2n_c_pt_pct",
		"sp_vertex_shader_v2n_z_pc_pc",
		"sp_vertex_shader_v2n_z_pt_pt",
		"sp_vertex_shader_v2n_z_pct_pct",
		"sp_vertex_shader_v2n_cz_p_pc",
		"sp_vertex_shader_v2n_cz_pt_pct",
		"sp_vertex_shader_n_mm_ps_ps",
		"sp_vertex_shader_n_mm_pcs_pcs",
		"sp_vertex_shader_n_cmm_ps_pcs",
		"sp_vertex_shader_n_zmm_pcs_pcs",
		"sp_vertex_shader_n_czmm_ps_pcs",
		"sp_vertex_shader_l_lmm_pcs_pcs",
		"sp_vertex_shader_l_lcmm_ps_pcs",
		"sp_vertex_shader_l_lzmm_pcs_pcs",
		"sp_vertex_shader_l_lczmm_ps_pcs",
		"sp_vertex_shader_v2n_mm_ps_ps",
		"sp_vertex_shader_v2n_mm_pcs_pcs",
		"sp_vertex_shader_v2n_cmm_ps_pcs",
		"sp_vertex_shader_v2n_zmm_pcs_pcs",
		"sp_vertex_shader_v2n_czmm_ps_pcs",
		"sp_vertex_shader_l_l_p_p",
		"sp_vertex_shader_l_l_pn_pn",
		"sp_vertex_shader_l_l_ptt_ptt",
		"sp_vertex_shader_l_l_ptn_ptn",
		"sp_vertex_shader_l_l_ptnt_ptnt",
		"sp_vertex_shader_l_l_ptnt_pttnt",
		"sp_vertex_shader_l_l_pctnt_pcttnt",
		"sp_vertex_shader_l_l_pttn_pttn",
		"sp_vertex_shader_l_l_pttnt_pttnt",
		"sp_vertex_shader_l_l_pcttnt_pcttnt",
		"sp_vertex_shader_light_full",
		"sp_vertex_shader_light_volume",
		"sp_vertex_shader_debug_model_sc",
		"sp_vertex_shader_debug_model_uc",
		"sp_vertex_shader_font",
		"sp_vertex_shader_font_one",
		"sp_vertex_shader_font_frame",
		"sp_vertex_shader_font_frame_lite",
		"sp_vertex_shader_movie",
		"sp_vertex_shader_cubemap_n_pn_pn",
		"sp_vertex_shader_max",
	};

	#endregion

	#region background_catch_property

	/// <summary>
	/// Static IDs from Shader.PropertyToID, set in Awake. They stay 0 until then, so readers must
	/// run after this object has awoken.
	/// </summary>
	public static int CatchGameWaveTextureId;

	public static int CatchGameWaveLeftId;

	public static int CatchGameWaveTopId;

	public static int CatchGameWaveRightId;

	public static int CatchGameWaveBottomId;

	public static int CatchGameSpotTextureId;

	public static int CatchGameSpotLeftId;

	public static int CatchGameSpotTopId;

	public static int CatchGameSpotRightId;

	public static int CatchGameSpotBottomId;

	#endregion

	#region MonoBehaviour

	protected override void Awake() {
		base.Awake();

		// shader
		shaders_[0] = Shader.Find("Drs/Sprite/TransparentUberShader");
		// The slot order here is what GetGeneralShader indices refer to, and slot 0 is also
		// getShader's fallback. Shader.Find returns null for a name it cannot find, and that null
		// is stored as is.
		shaders_[1] = Shader.Find("Drs/Sprite/TransparentUberStencilBaseShader");
		shaders_[2] = Shader.Find("Drs/Sprite/TransparentUberStencilTargetShader");
		shaders_[3] = Shader.Find("DRS/Sprite3d");
		shaders_[4] = Shader.Find("DRS/Sprite3d_add");
		shaders_[5] = Shader.Find("DRS/Sprite3dAlways");
		shaders_[6] = Shader.Find("DRS/Sprite3d_mask_base");
		shaders_[7] = Shader.Find("DRS/Sprite3d_mask_texture");

		// Turning the names into IDs once lets callers set these material properties by int
		// instead of by string.
		CatchGameWaveTextureId		= Shader.PropertyToID("_CatchGameWaveTexture");
		CatchGameWaveLeftId			= Shader.PropertyToID("_CatchGameWaveLeft");
		CatchGameWaveTopId			= Shader.PropertyToID("_CatchGameWaveTop");
		CatchGameWaveRightId		= Shader.PropertyToID("_CatchGameWaveRight");
		CatchGameWaveBottomId		= Shader.PropertyToID("_CatchGameWaveBottom");

		CatchGameSpotTextureId		= Shader.PropertyToID("_CatchGameSpotTexture");
		CatchGameSpotLeftId			= Shader.PropertyToID("_CatchGameSpotLeft");
		CatchGameSpotTopId			= Shader.PropertyToID("_CatchGameSpotTop");
		CatchGameSpotRightId		= Shader.PropertyToID("_CatchGameSpotRight");
		CatchGameSpotBottomId		= Shader.PropertyToID("_CatchGameSpotBottom");
	}

	#endregion

	public Shader GetGeneralShader(int generalIndex = 0) {
		return this.shaders_[generalIndex];
	}

	/// <summary>
	/// Both overloads pass the sprite's two paths to useGeneralShader. The default of true is what
	/// callers get back when UseSpShader is off.
	/// </summary>
	public bool UseGernalShader(SpriteList.Types.SpriteInfo spr, bool unUseSpShaderReturnValue = true) {
		return this.useGeneralShader(spr.SrdPath, spr.FilePath, unUseSpShaderReturnValue);
	}
	public bool UseGernalShader(Sprite3dList.Types.Sprite3dInfo spr, bool unUseSpShaderReturnValue = true) {
		return this.useGeneralShader(spr.SrdPath, spr.FilePath, unUseSpShaderReturnValue);
	}

	/// <summary>
	/// Checks run in this order: the UseSpShader switch, an empty pattern, an empty srdPath, then
	/// the pattern against srdPath and finally against filePath. A match on either path selects the
	/// general shader.
	/// </summary>
	private bool useGeneralShader(string srdPath, string filePath, bool unUseSpShaderReturnValue = true) {
		if(!UseSpShader) {
			return unUseSpShaderReturnValue;
		}
		if(useGeneralShaderItems_.IsNullOrEmpty()) {
			return false;
		}
		if(srdPath == string.Empty) {
			return false;
		}
		if(Regex.IsMatch(srdPath, useGeneralShaderItems_)) {
			return true;
		}
		if(Regex.IsMatch(filePath, useGeneralShaderItems_)) {
			return true;
		}
		return false;
	}

	public Shader GetShader(SpriteList.Types.SpriteInfo spr) {
		return getShader(spr.Shader, spr.SrdPath, spr.FilePath);
	}
	public Shader GetShader(Sprite3dList.Types.Sprite3dInfo spr) {
		return getShader(spr.Shader, spr.SrdPath, spr.FilePath);
	}
	public Shader GetShader(RscMapSpriteList.Types.SpriteInfo spr) {
		return getShader(spr.Shader, spr.SrdPath, spr.FilePath);
	}
	/// <summary>
	/// Returns null when the general shader applies. Otherwise it resolves the pixel shader name,
	/// looks it up in shaderCache_, falls back to Shader.Find, and returns shaders_[0] with an
	/// error log when the find fails.
	/// </summary>
	private Shader getShader(ShaderParam shaderParam, string srdPath, string filePath) {
		if(!useGeneralShader(srdPath, filePath)) {
			string pixelShaderName = this.GetPixelShaderName(shaderParam);
			// alpha create
			if(srdPath.Contains("success_chara_course_dialog") || srdPath.Contains("br_window") && shaderParam.ExShaderParam == 1) {
				pixelShaderName = pixelShaderName + "_alpha";
			}
			Shader shader;
			if(!this.shaderCache_.TryGetValue(pixelShaderName, out shader)) {
				shader = Shader.Find(pixelShaderName);
				if(shader == null) {
					Debug.LogError("could not found shader: `" + pixelShaderName + "`, `" + srdPath + "`, `" + filePath + "`, ");
					shader = this.shaders_[0];
				} else {
					this.shaderCache_.Add(pixelShaderName ,shader);
				}
			}
			return shader;
		}

		return null;
	}

	/// <summary>
	/// Tries an explicit name, then the flash type, then the standard table id. The last two are
	/// skipped when their enum holds its count or max value, and string.Empty comes back when
	/// nothing applies.
	/// </summary>
	public string GetPixelShaderName(ShaderParam shaderParam) {
		// 上書きがある場合
		if(!shaderParam.PixelShaderName.IsNullOrEmpty()) {
			// An explicit name gets the DRS/ prefix and has every .pcg removed; for example,
			// sp_pixel_shader_movie.pcg gives DRS/sp_pixel_shader_movie.
			return ZString.Format("DRS/{0}", shaderParam.PixelShaderName.Replace(".pcg", ""));
		}
		// フラッシュ定義
		if(shaderParam.FlashPixelShaderType != FlashPixelShaderType.PixelShaderTypeNum) {
			var idx = (int)shaderParam.FlashPixelShaderType;
			// A flash type outside the 12 table entries yields string.Empty; for example, value 3
			// gives DRS/game_flash_pixel_shader_n_c_ct_1_at.
			if(idx < 0 || idx > spFlashPixelShaderTypeNames.Count() - 1) {
				return string.Empty;
			}
			return spFlashPixelShaderTypeNames[idx];
		}
		// 標準
		if(shaderParam.PixelShaderId != Sp2PixelShaderTableId.SP2PixelShaderTableIdMax) {
			return spPixelShaderNames_[(int)shaderParam.PixelShaderId];
		}
		return string.Empty;
	}
	/// <summary>
	/// An explicit vertex name is returned unchanged, with no prefix added. Id 0 or the table max
	/// returns an error text rather than an empty string, so callers get a non-empty value either
	/// way.
	/// </summary>
	public string GetVertexShaderName(ShaderParam shaderParam) {
		// 上書きがある場合
		if(!shaderParam.VertexShaderName.IsNullOrEmpty()) {
			return shaderParam.VertexShaderName;
		}
		var shaderId = shaderParam.VertexShaderId;
		if((int)shaderId == 0 || shaderId == Sp2VertexShaderTableId.SP2VertexShaderTableIdMax) {
			return "error! could not detect vertex shader name";
		}
		return spVertexShaderNames[(int)shaderParam.VertexShaderId];
	}
}
