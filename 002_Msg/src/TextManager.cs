/*
 * Draws a Msg.TextList as one textured quad per glyph, and gives each quad a pooled GameObject
 * with its own Mesh and a copy of the font's TextMesh Pro material. Awake builds GFontType, the
 * style table indexed by eFONT_LOOK value, and the static table that maps the ten conversation
 * types to looks. doRender walks each text's character codes and switches the current look at each
 * <...> tag. It fetches each glyph through FontManager and takes four position values and two
 * packed colours from the message for every glyph. SetMaterialParam turns the current look's
 * GFontType entry into a shader keyword and outline settings on the glyph's material. Every pooled
 * object is marked undrawn at the start of doRender, and any still unmarked at the end is
 * deactivated rather than destroyed, so the pool only grows.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextManager : RenderManager<TextManager, Msg.TextList>
{
    /// <summary> 描画情報を管理 </summary>
    [SerializeField]
    private List<TextInfo> textInfoList_ = new List<TextInfo>();
    [SerializeField]
    private Dictionary<byte[], Material> cacheMaterials__ = new Dictionary<byte[], Material>();//foreach不要

    /// <summary> テキストを表示させる親オブジェクト </summary>
    public GameObject ObjectPlaces;

    /// <summary> ログを出力する </summary>
    public static bool LogEnabled = false;

    /// <summary>
    /// SetMaterialParam reads this as GFontType[look], so an entry's position in the list must
    /// equal its eFONT_LOOK value. Awake appends the entries in enum order for that reason.
    /// </summary>
    public List<FontItemSettingData> GFontType = new List<FontItemSettingData>();

    /// <summary>
    /// 会話の感情に対応するフォントID
    /// </summary>
    public static string[] Wrd_CltTypeChkTbl =
    {
        "cltNORMAL",
        "cltSTRONG",
        "cltMIND",
        "cltSYSTEM",
        "cltWEAK",
        "cltAGREE",
        "cltGAYA",
        "cltBIG",
        "cltHATTEN",
        "cltKTDM",
    };
    /// <summary>
    /// 会話の感情に対応するフォントID(描画に使用: [ログ・通常・連続])
    /// </summary>
    private const int WRD_CLT_TYPE_MAX = 10;
    /// <summary>
    /// Ten rows by three columns, one row per entry of Wrd_CltTypeChkTbl, which agrees with
    /// WRD_CLT_TYPE_MAX. It is static but filled in Awake, so it is null until a TextManager has
    /// woken, and each Awake replaces it.
    /// </summary>
    public static eFONT_LOOK[,] Wrd_CltTypeNoTbl_;

    /// <summary>
    /// テキストマネージャー初期化
    /// </summary>
    protected override void Awake()
    {
        // The base initialisation runs before either table is built.
        base.Awake();

        // Entry n styles eFONT_LOOK value n, and the 57 entries cover values 0 to 56, the last one
        // matching eFONT_LOOK_MAX. Arguments are shadow type, shadow size (scaled by 0.05 in the
        // constructor) and two flags, then top and bottom colours for the face, the shadow and the
        // 3d part. For example, entry 5 (eFONT_LOOK_ADV_STRONG) is a FRAME style with size 2.0. It
        // is stored as 0.1, which SetMaterialParam writes as the outline width.
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(80, 190, 255, 255), new Color32(80, 190, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2.0f, 0, 0, new Color32(255, 246, 0, 255), new Color32(255, 246, 0, 255), new Color32(178, 71, 0, 255), new Color32(178, 71, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2.0f, 0, 0, new Color32(148, 254, 255, 255), new Color32(148, 254, 255, 255), new Color32(6, 86, 199, 255), new Color32(43, 43, 43, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 2.0f, 0, 0, new Color32(0, 215, 0, 255), new Color32(0, 215, 0, 255), new Color32(0, 41, 0, 255), new Color32(0, 41, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2.0f, 0, 0, new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(50, 70, 90, 255), new Color32(50, 70, 90, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(240, 30, 90, 255), new Color32(240, 30, 90, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(40, 120, 240, 255), new Color32(40, 120, 240, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(0, 150, 80, 255), new Color32(0, 150, 80, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(40, 120, 240, 255), new Color32(40, 120, 240, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 2.0f, 0, 0, new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(50, 50, 50, 255), new Color32(50, 50, 50, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(220, 255, 255, 255), new Color32(220, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(255, 220, 230, 255), new Color32(255, 220, 230, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(220, 255, 255, 255), new Color32(220, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 1, 0, new Color32(255, 255, 255, 255), new Color32(220, 240, 255, 255), new Color32(80, 190, 255, 25), new Color32(80, 190, 255, 25), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 1, 0, new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 255, 255), new Color32(200, 200, 200, 255), new Color32(120, 120, 120, 255), new Color32(50, 50, 50, 255), new Color32(100, 100, 100, 255), new Color32(30, 30, 30, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 246, 0, 255), new Color32(255, 246, 0, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(148, 254, 255, 255), new Color32(148, 254, 255, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(0, 215, 0, 255), new Color32(0, 215, 0, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255), new Color32(55, 55, 55, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 220, 0, 255), new Color32(240, 140, 20, 255), new Color32(170, 90, 30, 255), new Color32(80, 50, 20, 255), new Color32(150, 70, 10, 255), new Color32(60, 30, 0, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(100, 210, 255, 255), new Color32(0, 140, 255, 255), new Color32(0, 100, 170, 255), new Color32(0, 70, 120, 255), new Color32(0, 80, 150, 255), new Color32(0, 50, 100, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 0, 30, 255), new Color32(255, 255, 0, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 0, 255), new Color32(255, 0, 30, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(60, 10, 30, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(100, 255, 200, 255), new Color32(50, 200, 150, 255), new Color32(0, 170, 120, 255), new Color32(0, 120, 70, 255), new Color32(0, 150, 100, 255), new Color32(0, 100, 50, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(155, 155, 155, 255), new Color32(155, 155, 155, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.0f, 0, 0, new Color32(255, 0, 255, 255), new Color32(255, 0, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(64, 64, 64, 255), new Color32(64, 64, 64, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(64, 64, 0, 255), new Color32(64, 64, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 180, 195, 255), new Color32(255, 35, 120, 255), new Color32(255, 35, 120, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(150, 20, 70, 255), new Color32(150, 20, 70, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 150, 150, 255), new Color32(240, 50, 50, 255), new Color32(180, 10, 10, 255), new Color32(180, 10, 10, 255), new Color32(180, 10, 10, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 255, 255), new Color32(150, 255, 255, 255), new Color32(50, 150, 255, 255), new Color32(0, 90, 200, 255), new Color32(0, 90, 200, 255), new Color32(0, 90, 200, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 255, 255), new Color32(150, 255, 150, 255), new Color32(0, 200, 100, 255), new Color32(0, 130, 100, 255), new Color32(0, 130, 100, 255), new Color32(0, 130, 100, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 180, 200, 255), new Color32(255, 80, 150, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255), new Color32(230, 0, 130, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(255, 246, 0, 255), new Color32(255, 246, 0, 255), new Color32(178, 71, 0, 255), new Color32(178, 71, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(240, 30, 90, 255), new Color32(240, 30, 90, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(40, 120, 240, 255), new Color32(40, 120, 240, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(0, 150, 80, 255), new Color32(0, 150, 80, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(255, 255, 255, 255), new Color32(255, 255, 255, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.5f, 0, 0, new Color32(60, 150, 255, 255), new Color32(60, 150, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(30, 90, 150, 255), new Color32(30, 90, 150, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 1.5f, 0, 0, new Color32(200, 230, 255, 255), new Color32(200, 230, 255, 255), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(130, 140, 150, 255), new Color32(130, 140, 150, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(60, 150, 255, 255), new Color32(60, 150, 255, 255), new Color32(0, 50, 150, 255), new Color32(0, 50, 150, 255), new Color32(30, 90, 150, 255), new Color32(30, 90, 150, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.0f, 0, 0, new Color32(60, 150, 255, 255), new Color32(60, 150, 255, 255), new Color32(0, 50, 150, 255), new Color32(0, 50, 150, 255), new Color32(30, 90, 150, 255), new Color32(30, 90, 150, 255)));
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME, 1.5f, 0, 0, new Color32(255, 255, 50, 255), new Color32(250, 80, 0, 255), new Color32(255, 0, 30, 255), new Color32(255, 0, 30, 255), new Color32(255, 0, 30, 255), new Color32(255, 0, 30, 255)));
        // Index 56 is the eFONT_LOOK_MAX slot: no shadow, zero size and six fully transparent
        // colours.
        GFontType.Add(new FontItemSettingData(SpFontShadowType.SP_FONT_SHADOW_TYPE_NON, 0.0f, 0, 0, new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0), new Color32(0, 0, 0, 0)));

        // Rows follow the order of Wrd_CltTypeChkTbl. The rows for WEAK, AGREE, GAYA, BIG and
        // HATTEN use eFONT_LOOK_ADV_SYSTEM in the first column and repeat a single look in the
        // other two. The last row uses eFONT_LOOK_T_KOTODAMA_SELECT in all three columns.
        Wrd_CltTypeNoTbl_ = new eFONT_LOOK[,]
        {
            {
                eFONT_LOOK.eFONT_LOOK_ADV_MESSAGE,                                  // cltNORMAL
                eFONT_LOOK.eFONT_LOOK_T_MESSAGE,
                eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MESSAGE
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_STRONG,                                   // cltSTRONG
                eFONT_LOOK.eFONT_LOOK_T_STRONG,
                eFONT_LOOK.eFONT_LOOK_T_NONSTOP_STRONG
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_MIND,                                     // cltMIND
                eFONT_LOOK.eFONT_LOOK_T_MIND,
                eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MIND
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,                                   // cltSYSTEM
                eFONT_LOOK.eFONT_LOOK_T_SYSTEM,
                eFONT_LOOK.eFONT_LOOK_T_NONSTOP_SYSTEM
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,                                   // cltWEAK
                eFONT_LOOK.eFONT_LOOK_T_WEAK,
                eFONT_LOOK.eFONT_LOOK_T_WEAK,
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,                                   // cltAGREE
                eFONT_LOOK.eFONT_LOOK_T_AGREE,
                eFONT_LOOK.eFONT_LOOK_T_AGREE,
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,                                   // cltGAYA
                eFONT_LOOK.eFONT_LOOK_T_GAYA,
                eFONT_LOOK.eFONT_LOOK_T_GAYA,
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,                                   // cltBIG
                eFONT_LOOK.eFONT_LOOK_T_BIG,
                eFONT_LOOK.eFONT_LOOK_T_BIG,
            },
            {
                eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM,                                   // cltHATTEN
                eFONT_LOOK.eFONT_LOOK_T_HATTEN,
                eFONT_LOOK.eFONT_LOOK_T_HATTEN,
            },
            {
                eFONT_LOOK.eFONT_LOOK_T_KOTODAMA_SELECT,                            // KTDM
                eFONT_LOOK.eFONT_LOOK_T_KOTODAMA_SELECT,
                eFONT_LOOK.eFONT_LOOK_T_KOTODAMA_SELECT,
            },
        };
    }


    /// <summary>
    /// シャドウタイプ
    /// </summary>
    public enum SpFontShadowType
    {
        /// <summary>
        /// SetMaterialParam compares the shadow type only against SP_FONT_SHADOW_TYPE_FRAME, and
        /// the GFontType rows use only NON and FRAME. Any value other than FRAME leaves the outline
        /// keyword off.
        /// </summary>
        SP_FONT_SHADOW_TYPE_NON = 0,    // シャドウ無し
        SP_FONT_SHADOW_TYPE_ONE,        // ドーン一つのシャドウ
        SP_FONT_SHADOW_TYPE_FRAME,      // ふち取りシャドウ
        SP_FONT_SHADOW_TYPE_FRAME_LITE, // ふち取りシャドウ・大きさ小さい
        /// <summary>
        /// Equals the number of members before it (4); it is a count, not a shadow style.
        /// </summary>
        SP_FONT_SHADOW_TYPE_MAX         // 数
    };

    /// <summary>
    /// One row of the GFontType style table: a shadow type, a pre-scaled shadow size, two integer
    /// flags and six Color32 values in top/bottom pairs.
    /// </summary>
    public class FontItemSettingData
    {
        public SpFontShadowType _m_shadow_type;	//！<シャドウタイプ
        public float _m_shadow_size;			//！<シャドウ大きさ
        public int _m_addshadow_flg;			//！<シャドウ有無
        public int _m_add3d_flg;				//！<白掛け有無
        public Color32 _m_color_up;			    //！<文字展開色上
        public Color32 _m_color_down;			//！<文字展開色下
        public Color32 _m_color_up_shadow;		//！<文字展開色（シャドウ部）上
        public Color32 _m_color_down_shadow;	//！<文字展開色（シャドウ部）下
        public Color32 _m_color_up_3d;			//！<文字展開色（白掛け部）上
        public Color32 _m_color_down_3d;		//！<文字展開色（白掛け部）下

        /// <summary>
        /// フォント設定data
        /// </summary>
        /// <param name="shadow_type">影のタイプ</param>
        /// <param name="shadow_size">影の大きさ</param>
        /// <param name="addshadow_flg">影のflg</param>
        /// <param name="add3d_flg">3Dのflg</param>
        /// <param name="color_up">文字展開色上</param>
        /// <param name="color_down">文字展開色下</param>
        /// <param name="color_up_shadow">文字展開色（影）上</param>
        /// <param name="color_down_shadow">文字展開色（影）下</param>
        /// <param name="color_up_3d">文字展開色（白掛け部）上</param>
        /// <param name="color_down_3d">文字展開色（白掛け部）下</param>
        public FontItemSettingData(
            SpFontShadowType shadow_type,
            float shadow_size,
            int addshadow_flg,
            int add3d_flg,
            Color32 color_up,
            Color32 color_down,
            Color32 color_up_shadow,
            Color32 color_down_shadow,
            Color32 color_up_3d,
            Color32 color_down_3d)
        {
            this._m_shadow_type = shadow_type;
            // The size is stored pre-scaled so SetMaterialParam can pass it straight on as the
            // outline width. 2.0 becomes 0.1, 1.5 becomes 0.075, 1.0 becomes 0.05 and 0.0 stays 0.
            this._m_shadow_size = shadow_size * 0.05f;
            this._m_addshadow_flg = addshadow_flg;
            this._m_add3d_flg = add3d_flg;
            this._m_color_up = color_up;
            this._m_color_down = color_down;
            this._m_color_up_shadow = color_up_shadow;
            this._m_color_down_shadow = color_down_shadow;
            this._m_color_up_3d = color_up_3d;
            this._m_color_down_3d = color_down_3d;
        }

        /// <summery>
        /// 初期化用
        /// </summary>
        public void Clear()
        {
            // The NON rows of GFontType leave the shadow and 3d colours as transparent black. A
            // cleared item differs from them: all six of its colours are opaque white and its
            // shadow size is 0.
            this._m_shadow_type = SpFontShadowType.SP_FONT_SHADOW_TYPE_NON;
            this._m_shadow_size = 0;
            this._m_addshadow_flg = 0;
            this._m_add3d_flg = 0;

            this._m_color_up = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
            this._m_color_down = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
            this._m_color_up_shadow = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
            this._m_color_down_shadow = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
            this._m_color_up_3d = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
            this._m_color_down_3d = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
        }
    };

    /// <summary>
    /// 文字の感情ID一覧
    /// </summary>
    public enum eFONT_LOOK
    {
        //!< 名前（白）
        eFONT_LOOK_MESSAGE_WHITE = 0,
        /// <summary>
        /// Values count up from 0 with no gaps, so each member's value is also its index into
        /// GFontType. Inserting a member shifts every later value and needs a matching GFontType
        /// row at the same position.
        /// </summary>
        eFONT_LOOK_MESSAGE_BLACK,    //!< テロップ（黒）
        eFONT_LOOK_ADV_BGMTITLE,     //!< BGMタイトル。感情パラメータが存在しないので定義
        eFONT_LOOK_T_GUIDE,          //!< ガイドテキスト用

        //ADV////////////
        eFONT_LOOK_ADV_MESSAGE,      //!< メッセージ
        eFONT_LOOK_ADV_STRONG,       //!< 熱さ（赤）
        eFONT_LOOK_ADV_MIND,         //!< 心（桃）
        eFONT_LOOK_ADV_SYSTEM,       //!< システム（水色）
        eFONT_LOOK_ADV_CHOICE_UNSELE,//!< 選択肢の選ばなかった方
        eFONT_LOOK_ADV_CHOICE_SELE,  //!< 選択肢の選んだ方

        //!< 一行表示関連////////////
        // 通常表示中
        eFONT_LOOK_T_MESSAGE,        //!< メッセージ
        eFONT_LOOK_T_STRONG,         //!< 熱さ（赤）
        eFONT_LOOK_T_MIND,           //!< 心（桃）
        eFONT_LOOK_T_SYSTEM,         //!< システム（水色）
        eFONT_LOOK_T_KOTODAMA_SELECT,//!< 言霊選択画面
        eFONT_LOOK_T_CHOICE_UNSELE,  //!< 選択肢の選ばなかった方
        eFONT_LOOK_T_CHOICE_SELE,    //!< 選択肢の選んだ方
        eFONT_LOOK_T_DANGAN_SELE,    //!< 弾丸選んだ方

        //自白で撃つ弾丸物
        eFONT_LOOK_T_DANGAN_NONSTOP_UNSELE,
        eFONT_LOOK_T_DANGAN_USO_UNSELE,
        eFONT_LOOK_T_DANGAN_PANIC_UNSELE,
        eFONT_LOOK_T_DANGAN_KOKORONPA_UNSELE,
        eFONT_LOOK_T_KOTODAMA_SHOOT,
        eFONT_LOOK_T_USODAMA_SHOOT,

        //!< 一行表示関連////////////
        // 連続表示中
        eFONT_LOOK_T_NONSTOP_MESSAGE,//!< 連続表示中のメッセージ(ゆっくり表示しても使う)
        eFONT_LOOK_T_NONSTOP_STRONG, //!< 連続表示中の熱さ（赤）
        eFONT_LOOK_T_NONSTOP_MIND,   //!< 連続表示中の心（桃）
        eFONT_LOOK_T_NONSTOP_SYSTEM, //!< 連続表示中のシステム（水色）
        eFONT_LOOK_T_WEAK,           //!< 弱々しい発言d囚v WEAK
        eFONT_LOOK_T_AGREE,          //!< 濁すような発言d囚v AGREE
        eFONT_LOOK_T_GAYA,           //!< ガヤ発言d囚v GAYA
        eFONT_LOOK_T_BIG,            //!< クリアスクリーンで表示する大きい文字用
        eFONT_LOOK_T_BIG_DARK,       //!< クリアスクリーンで表示する大きい文字用（黒）
        eFONT_LOOK_T_HATTEN,         //!< クリアスクリーンで表示する大きい文字用
        eFONT_LOOK_T_HANRON_SELECT,  //!< 反論選択画面
        eFONT_LOOK_T_HANRON_UNSELE,  //!< 反論選択画面でのキャンセルボタン
        eFONT_LOOK_T_BR_TEXT,        //!< BRテキスト
        eFONT_LOOK_T_SCRUM_MESSAGE2, //!< 裁判開始時バレ漫才
        eFONT_LOOK_T_SCRUM_WEAK2,    //!< 裁判開始時バレ漫才
        eFONT_LOOK_T_RIRON_ENEMY_NORMAL_ATTACK, //!< 理論武装 敵の通常攻撃
        eFONT_LOOK_T_RIRON_ENEMY_FINALATTACK,   //!< 理論武装 敵の最終攻撃
        eFONT_LOOK_T_RIRON_FINAL_ATTACK1,       //!< 理論武装 最終攻撃1
        eFONT_LOOK_T_RIRON_FINAL_ATTACK2,       //!< 理論武装 最終攻撃2
        eFONT_LOOK_T_RIRON_FINAL_ATTACK3,       //!< 理論武装 最終攻撃3
        eFONT_LOOK_T_RIRON_FINAL_ATTACK4,       //!< 理論武装 最終攻撃4
        eFONT_LOOK_T_DRIVE_QUESTION,            //!< 「それとも？」
        eFONT_LOOK_MAP_CHANGE0,         //!< マップ間移動Dramaへ
        eFONT_LOOK_MAP_CHANGE1,         //!< マップ間移動物語
        eFONT_LOOK_MAP_CHANGE2,         //!< マップ間移動心情
        eFONT_LOOK_MAP_CHANGE3,         //!< マップ間移動世界
        eFONT_LOOK_MAP_CHANGE4,         //!< マップ間移動ニコファーレ
        eFONT_LOOK_T_NICOFARE_MESSAGE,  //!< かずらセリフ用
        eFONT_LOOK_T_NICOFARE_MESSAGE2, //!< かずらの思考用
        eFONT_LOOK_T_RIRON_NICOFARE_NORMAL, //!< ニコファーレ理論武装
        eFONT_LOOK_T_RIRON_NICOFARE_FINAL,  //!< ニコファーレ理論武装反撃
        eFONT_LOOK_T_DRIVE_QUESTION2,            //!< 「それとも？」

        /// <summary>
        /// eFONT_LOOK_MAX comes to 56, and GFontType holds an entry for it as well.
        /// </summary>
        eFONT_LOOK_MAX,                 //!< 数
    };

    //フォントのライン太さを必要とするものか
    public static bool IsOutLine(eFONT_LOOK font)
    {
        // Only eFONT_LOOK_ADV_STRONG and eFONT_LOOK_ADV_MIND qualify. doRender uses this test to
        // enlarge the quad by 1.05 and to widen the atlas UVs by one texel. It is separate from
        // the shader outline, which follows the style's shadow type: entry 9, for example, is a
        // FRAME style, yet IsOutLine is false for it.
        switch (font)
        {
            case eFONT_LOOK.eFONT_LOOK_ADV_STRONG:
            case eFONT_LOOK.eFONT_LOOK_ADV_MIND:
                return true;
        }

        return false;
    }

    /// <summery>
    /// TextMeshProの表示調整用
    /// </summery>
    private void SetMaterialParam(Material mat, FontManager.FontData fontData, bool fontErrorFlag, int mode, int ftype, Color scol, ref Color col1, ref Color col2, List<float> scissorPositon)
    {
        // ftype is an eFONT_LOOK value cast to int and is used directly as a GFontType index, so a
        // value past the end of the list throws ArgumentOutOfRangeException. For example, the
        // fallback tag look eFONT_LOOK_T_NONSTOP_MESSAGE is 24 and reads entry 24, a FRAME style
        // with size 1.5.
        FontItemSettingData fontType = GFontType[(int)ftype];

        //文字色はデフォルトの色で
        mat.SetColor(TMPro.ShaderUtilities.ID_FaceColor, Color.white);

        // The face colour is set to white first, so the glyph's tint comes from the vertex colours
        // doRender writes into the mesh. useOutline records whether the outline keyword was
        // switched on, for the width reset after the switch.
        bool useOutline = false;

        //OUTLINEキーワードを有効にする
        if (fontType._m_shadow_type == SpFontShadowType.SP_FONT_SHADOW_TYPE_FRAME)
        {
            // Assigning a new array replaces every keyword the material had. A pooled material
            // that last drew a FRAME look therefore loses OUTLINE_ON when its next glyph uses a
            // NON style.
            mat.shaderKeywords = new string[] { "OUTLINE_ON" };
            useOutline = true;
        }
        else
        {
            mat.shaderKeywords = new string[] { };
        }

        {
            // For the four ADV looks, the outline colour and width come from the style table. For
            // every other look, NONSTOP ones included, the outline colour is the text's scol and
            // the width is not written, so it keeps the material's current value unless the reset
            // below zeroes it. The NONSTOP cases and default set identical values.
            eFONT_LOOK shadowColorType = (eFONT_LOOK)ftype;
            switch (shadowColorType)
            {
                //ADV
                case eFONT_LOOK.eFONT_LOOK_ADV_MESSAGE:
                case eFONT_LOOK.eFONT_LOOK_ADV_STRONG:
                case eFONT_LOOK.eFONT_LOOK_ADV_MIND:
                case eFONT_LOOK.eFONT_LOOK_ADV_SYSTEM:
                    {
                        // For example, eFONT_LOOK_ADV_STRONG (5) writes its shadow colour and a
                        // width of 0.1. eFONT_LOOK_ADV_MESSAGE (4) writes a width of 0.05, but as
                        // a NON style it is set back to 0 just after the switch.
                        mat.SetFloat(TMPro.ShaderUtilities.ID_FaceDilate, (-0.0025f));
                        mat.SetColor(TMPro.ShaderUtilities.ID_OutlineColor, fontType._m_color_up_shadow);
                        mat.SetFloat(TMPro.ShaderUtilities.ID_OutlineWidth, fontType._m_shadow_size);
                        mat.SetFloat(TMPro.ShaderUtilities.ID_OutlineSoftness, 0.05f);
                    }
                    break;
                    
                //連続
                case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MESSAGE:
                case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_STRONG:
                case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MIND:
                case eFONT_LOOK.eFONT_LOOK_T_NONSTOP_SYSTEM:
                    {
                        mat.SetFloat(TMPro.ShaderUtilities.ID_FaceDilate, (-0.0025f));
                        mat.SetColor(TMPro.ShaderUtilities.ID_OutlineColor, scol);
                        mat.SetFloat(TMPro.ShaderUtilities.ID_OutlineSoftness, 0.05f);//デフォルト0.05f
                    }
                    break;

                default:
                    {
                        mat.SetFloat(TMPro.ShaderUtilities.ID_FaceDilate, (-0.0025f));
                        mat.SetColor(TMPro.ShaderUtilities.ID_OutlineColor, scol);
                        mat.SetFloat(TMPro.ShaderUtilities.ID_OutlineSoftness, 0.05f);//デフォルト0.05f
                    }
                    break;

            }

            // This runs after the switch so it overrides any width the switch wrote; a NON-style
            // glyph therefore always draws with outline width 0.
            if (!useOutline)
            {
                mat.SetFloat(TMPro.ShaderUtilities.ID_OutlineWidth, 0.0f);
            }
        }

        //エラーフラグのマテリアル
        if (fontErrorFlag)
        {
            // Applied last so red replaces both the face and outline colours set above. doRender
            // also turns the vertex colours red for these glyphs.
            mat.SetColor(TMPro.ShaderUtilities.ID_FaceColor, Color.red);
            mat.SetColor(TMPro.ShaderUtilities.ID_OutlineColor, Color.red);
        }
    }

    /// <summary>
    /// テキスト表示
    /// </summary>
    /// <param name="mes">メッセージデータ</param>
    protected override void doRender(Msg.TextList mes)
    {
        //!< いったん枠表示フラグを落す
        foreach (var info in textInfoList_)
        {
            // Clearing every flag first lets the pass at the end tell which pooled objects were
            // drawn in this call; only glyphs that actually draw set the flag back to true.
            info.IsFrameDraw = false;
        }

        // Fonts listed in the message are registered before any glyph lookup, so GetFontCharacter
        // can resolve txt.FontNo.
        FontManager.Instance.RegistFont(mes.Fonts);

        //テキストの数表示
        int renderCount = 0;
        // renderCount is shared by all texts in the message, so pooled objects are handed out in
        // one running sequence across the whole call.
        for (int textCount = 0, textTotal = mes.Texts.Count; textCount < textTotal; textCount++)
        {
            //テキストデータを取得
            Msg.TextList.Types.TextInfo txt = mes.Texts[textCount];

            int codeNum = txt.Codes.Count;
            char[] code = new char[codeNum];

            for (int i = 0; i < codeNum; i++)
            {
                code[i] = System.Convert.ToChar(txt.Codes[i]);
            }

            // This string feeds only the log output and the overrun message; drawing reads
            // txt.Codes directly.
            string strText = string.Join("", code);

            if (LogEnabled)
            {
                Debug.Log(string.Format("strText:{0} scol:{1} txt.Codes.Count:{2} vertex.Count:{3} fontName:{4}", strText, txt.Scolor, txt.Codes.Count, txt.Pos.Count, FontManager.Instance.GetFontName(FontManager.FontGroup.Text, txt.FontNo)));

                if (txt.Viewport.Count > 0)
                {
                    foreach (float f in txt.Viewport)
                    {
                        Debug.Log("vp: " + f.ToString());
                    }
                }
            }

            // A text with no positions draws nothing, even if it has codes.
            if (txt.Pos.Count > 0)
            {
                //頂点情報なんかのタイプ
                int vertexNo = 0;
                int vertexColorNo = 0;
                // Each text starts in eFONT_LOOK_MESSAGE_WHITE (0) and keeps the look of its
                // latest tag for all following glyphs. The look does not carry over to the next
                // text.
                eFONT_LOOK fontLookType = eFONT_LOOK.eFONT_LOOK_MESSAGE_WHITE;

                // Code 10 (the value of WRD_CLT_TYPE_MAX) and tag characters advance neither
                // vertexNo nor vertexColorNo. A glyph that draws uses four position values and two
                // colour entries, and a glyph the font lacks skips the same four positions and two
                // colour entries.
                for (int codeCount = 0; codeCount < txt.Codes.Count; ++codeCount)
                {
                    //改行は飛ばす
                    if (txt.Codes[codeCount] == WRD_CLT_TYPE_MAX) continue;

                    //タグの場合、タグの中身の文字列を見てフォントを設定する
                    if (txt.Codes[codeCount] == '<')
                    {
                        //”>”まで文字列を保存
                        codeCount++;

                        // The index is left on the closing '>', so the continue below steps past
                        // it. For codes spelling "<x>A", the tag body is "x" and A is the next
                        // glyph considered. If there is no closing '>', the rest of the text
                        // becomes the tag body and nothing after the '<' is drawn.
                        System.Text.StringBuilder codeText = new System.Text.StringBuilder();
                        for (; codeCount < txt.Codes.Count && txt.Codes[codeCount] != '>'; codeCount++)
                        {
                            codeText.Append(System.Convert.ToChar(txt.Codes[codeCount]));
                        }

                        //保存したタグからFontLookを決定する。なければデフォルト値の色
                        fontLookType = TextManagerUtil.GetFontLook(codeText.ToString(), eFONT_LOOK.eFONT_LOOK_T_NONSTOP_MESSAGE);
                        continue;
                    }

                    // GetFontCharacter fills fontData (the font asset whose material and atlas are
                    // used), tempChar (whose glyph rectangle gives the UVs) and isErrorFont. A
                    // glyph flagged as an error font is still drawn, but in red.
                    FontManager.FontData fontData;
                    TMPro.TMP_Character tempChar;
                    bool isErrorFont;

                    //フォント取得
                    if (!FontManager.Instance.GetFontCharacter(FontManager.FontGroup.Text, txt.FontNo, (uint)txt.Codes[codeCount], out fontData, out tempChar, out isErrorFont))
                    {
                        // A missing glyph gets no pooled object and no renderCount, but its
                        // position and colour slots are still skipped so later glyphs line up
                        // with their vertices and colours.
                        vertexNo += 4;
                        vertexColorNo += 2;
                        continue;
                    }

                    //対応するメッシュデータの取得を試みる
                    if (txt.Pos.Count <= vertexNo)
                    {
                        if (LogEnabled)
                        {
                            Debug.Log("vertex overrun ! strText:`" + strText + "`");
                        }
                        // Running out of positions skips the glyph without moving vertexNo or
                        // vertexColorNo, so every later glyph of the text is skipped as well.
                        continue;
                    }

                    GameObject charData;
                    TextInfo textInfo;

                    //使われていないオブジェクトが存在しないならば、生成を行う
                    if (textInfoList_.Count <= renderCount)
                    {
                        // A new pooled object gets a MeshRenderer, a MeshFilter with its own Mesh
                        // and a copy of the font asset's material, so the per-glyph settings never
                        // reach the shared asset material. The tag "Text" must be defined in the
                        // project's tag list, or assigning it throws.
                        charData = new GameObject();
                        charData.layer = 5;
                        charData.tag = "Text";
                        charData.transform.SetParent(ObjectPlaces.transform);
                        charData.transform.position = Vector3.zero;
                        charData.transform.localScale = Vector3.one;

                        textInfo = charData.AddComponent<TextInfo>();
                        textInfoList_.Add(textInfo);

                        textInfo.MeshRenderer = charData.AddComponent<MeshRenderer>();
                        textInfo.MeshFilter = charData.AddComponent<MeshFilter>();
                        textInfo.MeshFilter.mesh = new Mesh();

                        textInfo.MeshRenderer.material = GameObject.Instantiate(fontData.fontAsset.material);
                        textInfo.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;

                        textInfo.MeshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                        textInfo.MeshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                        textInfo.MeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        textInfo.MeshRenderer.receiveShadows = false;
                        textInfo.MeshRenderer.allowOcclusionWhenDynamic = false;

                    }
                    else
                    {
                        // A reused object may last have drawn a glyph from another font. The name
                        // test passes when the current material's name contains the asset
                        // material's name, which a copy made by Instantiate does, with "(Clone)"
                        // appended.
                        textInfo = textInfoList_[renderCount];
                        charData = textInfo.gameObject;
                        textInfo.MeshRenderer = charData.GetComponent<MeshRenderer>();
                        textInfo.MeshFilter = charData.GetComponent<MeshFilter>();

                        //!< マテリアルが別のフォントのものなら作り直す
                        if (!textInfo.MeshRenderer.material.name.Contains(fontData.fontAsset.material.name))
                        {
                            // The old copy is destroyed before its replacement is made, so
                            // material copies do not pile up as fonts change.
                            GameObject.Destroy(textInfo.MeshRenderer.material);
                            textInfo.MeshRenderer.material = GameObject.Instantiate(fontData.fontAsset.material);
                            textInfo.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;
                        }

                    }

                    //フォントの色情報
                    Color Col1 = new Color((txt.Vcolor[vertexColorNo] >> 24 & 0xFF) / 255.0f, (txt.Vcolor[vertexColorNo] >> 16 & 0xFF) / 255.0f, (txt.Vcolor[vertexColorNo] >> 8 & 0xFF) / 255.0f, ((txt.Vcolor[vertexColorNo] >> 0) & 0xFF) / 255.0f);
                    vertexColorNo++;

                    // Vcolor entries come in pairs for each glyph. The first becomes Col1 for the
                    // two top vertices and this one becomes Col2 for the two bottom vertices in
                    // mesh.colors, giving a top-to-bottom gradient. The message must supply both
                    // entries for every glyph that gets this far.
                    Color Col2 = new Color((txt.Vcolor[vertexColorNo] >> 24 & 0xFF) / 255.0f, (txt.Vcolor[vertexColorNo] >> 16 & 0xFF) / 255.0f, (txt.Vcolor[vertexColorNo] >> 8 & 0xFF) / 255.0f, ((txt.Vcolor[vertexColorNo] >> 0) & 0xFF) / 255.0f);
                    vertexColorNo++;

                    // Scolor and Vcolor pack red, green, blue and alpha from the highest byte
                    // down. For example, 0xFF8000FF unpacks to red 1.0, green 128/255 ≈ 0.502,
                    // blue 0 and alpha 1.0. scol is used only as the outline colour for non-ADV
                    // looks.
                    Color scol = new Color((txt.Scolor >> 24 & 0xFF) / 255.0f, (txt.Scolor >> 16 & 0xFF) / 255.0f, (txt.Scolor >> 8 & 0xFF) / 255.0f, ((txt.Scolor >> 0) & 0xFF) / 255.0f);

                    //エラーフォントならば
                    if (isErrorFont)
                    {
                        // Error glyphs draw fully red: the vertex colours are set here, and
                        // SetMaterialParam sets the face and outline colours.
                        Color col = Color.red;
                        scol = col;
                        Col2 = col;
                        Col1 = col;
                    }

                    // This is called for every glyph, because a pooled material may still hold
                    // another look's keyword, outline colour or outline width.
                    SetMaterialParam(textInfo.MeshRenderer.material, fontData, isErrorFont, txt.Mode, (int)fontLookType, scol, ref Col1, ref Col2, txt.Viewport);

                    // The clip rectangle is set to the same fixed value for every glyph.
                    textInfo.MeshRenderer.material.SetVector("_ClipRect", new Vector4(-10f, -10f, 10f, 10f));
                    //メッシュ・リクエストを文字情報の取得を行い、UV座標を設定する
                    Mesh mesh = textInfo.MeshRenderer.GetComponent<MeshFilter>().mesh;
                    // Each glyph reads four position values: left and top, then right and bottom.
                    // Each value is divided by 100, and vertical values are measured down from
                    // 1080, so a larger message y ends up lower. For example, values 200, 100, 240
                    // and 140 give corner 0 at (2.0, 9.8) and corner 2 at (2.4, 9.4). Corners 1
                    // and 3 take one coordinate from each, completing the rectangle in the order
                    // top-left, top-right, bottom-right, bottom-left.
                    Vector3[] positions = new Vector3[4];
                    // The glyph's pixel rectangle in the atlas texture, used later to compute the
                    // UVs.
                    UnityEngine.TextCore.GlyphRect vertex = tempChar.glyph.glyphRect;
                    //左上
                    positions[0].x = txt.Pos[vertexNo++] / 100.0f;
                    positions[0].y = (1080.0f - txt.Pos[vertexNo++]) / 100.0f;
                    //右下
                    positions[2].x = txt.Pos[vertexNo++] / 100.0f;
                    positions[2].y = (1080.0f - txt.Pos[vertexNo++]) / 100.0f;
                    positions[1].x = positions[2].x;
                    positions[1].y = positions[0].y;
                    positions[3].x = positions[0].x;
                    positions[3].y = positions[2].y;

                    // The minimum and the absolute value only shift fVerticeReal by a constant.
                    // That shift cancels out in the coordinate differences the next formula uses.
                    float fOffsetX = positions[0].x;
                    float fOffsetY = positions[0].y;

                    //↑おそらく何かの理由でいい感じに入らない時があるので、一番小さいものを基準とする
                    for (int i = 1; i < 4; i++)
                    {
                        fOffsetX = Mathf.Min(fOffsetX, positions[i].x);
                        fOffsetY = Mathf.Min(fOffsetY, positions[i].y);
                    }

                    //!< ピボットとして使う前にマイナスをなくすので直す
                    fOffsetX = Mathf.Abs(fOffsetX);
                    fOffsetY = Mathf.Abs(fOffsetY);

                    //ピボット修正をかける
                    Vector2[] fVerticeReal = new Vector2[4];

                    for (int fCount = 0; fCount < 4; fCount++)
                    {
                        fVerticeReal[fCount] = new Vector2(positions[fCount].x + fOffsetX, positions[fCount].y + fOffsetY);
                    }

                    //外心の公式を元に重心を求める
                    float fTriangleOffsetX = ((fVerticeReal[3].x - fVerticeReal[2].x) * (fVerticeReal[0].y - fVerticeReal[1].y) - (fVerticeReal[3].y - fVerticeReal[1].y) * (fVerticeReal[0].x - fVerticeReal[1].x)) / 2.0f;
                    float fTriangleOffsetY = ((fVerticeReal[3].x - fVerticeReal[1].x) * (fVerticeReal[1].y - fVerticeReal[2].y) - (fVerticeReal[3].y - fVerticeReal[1].y) * (fVerticeReal[1].x - fVerticeReal[2].x)) / 2.0f;
                    // Because corners 1 and 3 are built from corners 0 and 2, the two products
                    // above are equal for any quad of non-zero width and height. The ratio is then
                    // 0.5, and this point is the rectangle's centre. In the example above it gives
                    // (2.0 + 0.4 × 0.5, 9.8 − 0.4 × 0.5) = (2.2, 9.6).
                    fOffsetX = positions[0].x + (positions[2].x - positions[0].x) * fTriangleOffsetX / (fTriangleOffsetX + fTriangleOffsetY);
                    fOffsetY = positions[0].y + (positions[2].y - positions[0].y) * fTriangleOffsetX / (fTriangleOffsetX + fTriangleOffsetY);

                    //ピボットから生成された座標をスライド
                    positions[0].x -= fOffsetX;
                    // The corners are moved by the centre and the object is placed at the centre.
                    // The glyph stays where the message put it, but its pivot is now the centre,
                    // so the per-character scale changes and the 1.05 enlargement grow it evenly.
                    // In the example, corner 0 becomes (−0.2, 0.2) and corner 2 becomes (0.2,
                    // −0.2).
                    positions[0].y -= fOffsetY;

                    positions[1].x -= fOffsetX;
                    positions[1].y -= fOffsetY;

                    positions[2].x -= fOffsetX;
                    positions[2].y -= fOffsetY;

                    positions[3].x -= fOffsetX;
                    positions[3].y -= fOffsetY;

                    //ゲームオブジェクトのローカル座標値も合わせてオフセットする
                    charData.transform.localPosition = new Vector3(fOffsetX, fOffsetY, 0.0f);
                    // Rotation and scale are reset for every glyph, because the object may be
                    // reused after a glyph that received a per-character scale below.
                    charData.transform.localRotation = Quaternion.identity;
                    charData.transform.localScale = Vector3.one;

                    // Per-character adjustments are keyed on the raw code value for the current
                    // text language. They change the object's scale about the centre and nudge its
                    // local position. They are applied after the reset above, so they never build
                    // up as objects are reused.
                    if (GameSetting.TextLang == Master.LangType.ZhTw)
                    {
                        switch (txt.Codes[codeCount])
                        {
                            case 9472:  //─
                                charData.transform.localScale = new Vector3(1.0f, 9.0f, 1.0f);
                                break;
                            case 21682: //咲
                                charData.transform.localScale = new Vector3(1.15f, 1.05f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x, charData.transform.localPosition.y + 0.01f, charData.transform.localPosition.z);
                                break;
                            case 29403: //狛
                                charData.transform.localScale = new Vector3(1.05f, 1.05f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x, charData.transform.localPosition.y + 0.005f, charData.transform.localPosition.z);
                                break;
                            case 20970: //凪
                                charData.transform.localScale = new Vector3(1.1f, 1.05f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x, charData.transform.localPosition.y + 0.02f, charData.transform.localPosition.z);
                                break;
                            case 29505:
                                charData.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x - 0.02f, charData.transform.localPosition.y, charData.transform.localPosition.z);
                                break;
                            case 37396:
                                charData.transform.localScale = new Vector3(1.15f, 1.05f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x, charData.transform.localPosition.y, charData.transform.localPosition.z);
                                break;
                            case 26172: //昼
                                charData.transform.localScale = new Vector3(1.15f, 1.05f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x + 0.01f, charData.transform.localPosition.y, charData.transform.localPosition.z);
                                break;
                            case 108:   //l
                                charData.transform.localScale = new Vector3(1.4f, 1.0f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x + 0.01f, charData.transform.localPosition.y, charData.transform.localPosition.z);
                                break;
                            case 65356: //ｌ
                                charData.transform.localScale = new Vector3(2.0f, 1.0f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x + 0.01f, charData.transform.localPosition.y, charData.transform.localPosition.z);
                                break;
                            case 73:    //I
                                charData.transform.localScale = new Vector3(1.3f, 1.01f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x, charData.transform.localPosition.y + 0.006f, charData.transform.localPosition.z);
                                break;
                            case 65321: //Ｉ
                                charData.transform.localScale = new Vector3(2.00f, 1.00f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x - 0.1f, charData.transform.localPosition.y, charData.transform.localPosition.z);
                                break;
                            case 105:   //i
                                charData.transform.localScale = new Vector3(1.5f, 1.0f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x - 0.01f, charData.transform.localPosition.y, charData.transform.localPosition.z);
                                break;
                            case 65353: //ｉ
                                charData.transform.localScale = new Vector3(1.5f, 1.0f, 1.0f);
                                charData.transform.localPosition = new Vector3(charData.transform.localPosition.x, charData.transform.localPosition.y - 0.01f, charData.transform.localPosition.z);
                                break;
                        }
                    }
                    else if (GameSetting.TextLang == Master.LangType.Ja)
                    {
                        //"ー"だけ大きさの関係上潰れるから大きさ変更
                        if (txt.Codes[codeCount] == 12540)
                        {
                            charData.transform.localScale = new Vector3(1.0f, 0.6f, 1.0f);
                        }
                    }

                    //!<　アウトライン入れ子のときだけ文字を膨らませる
                    //!<　!<　位置は変えないでやらないと、4角づつ別々に伸ばそうとして速度が違って
                    //!<　!<　目立った隙間ができる
                    if (IsOutLine(fontLookType))
                    {
                        // Scaling about the centre moves all four edges out by the same amount. In
                        // the example, corner (0.2, −0.2) becomes (0.21, −0.21).
                        for (int i = 0; i < positions.Length; ++i)
                        {
                            positions[i].x *= 1.05f;
                            positions[i].y *= 1.05f;
                        }
                    }

                    // A space has already used its position and colour slots, its material
                    // settings and its transform. It draws nothing and does not increment
                    // renderCount, so the next glyph reuses the same pooled object.
                    if (txt.Codes[codeCount] != ' ')
                    {
                        {
                            //頂点を設定
                            mesh.vertices = new Vector3[]
                            {
                                new Vector3(positions[0].x,positions[0].y,positions[0].z),
                                new Vector3(positions[1].x,positions[1].y,positions[1].z),
                                new Vector3(positions[2].x,positions[2].y,positions[2].z),
                                new Vector3(positions[3].x,positions[3].y,positions[3].z)
                            };

                            // For IsOutLine looks, offset and sizeOffset widen the atlas rectangle
                            // by one texel on each side, to go with the 1.05 enlargement of the
                            // quad.
                            float offset = 0.0f;
                            float sizeOffset = 0.0f;

                            //縁取る場合、UV情報が拡大するので、画像が切れる事を防止する
                            if (IsOutLine(fontLookType))
                            {
                                offset = -1.0f;
                                sizeOffset = 2.0f;
                            }

                            //テクスチャのUV値を取得した文字の世界に設定する
                            Texture2D texture = fontData.fontAsset.atlasTexture;
                            float width = (float)texture.width;
                            float height = (float)texture.height;

                            // For example, on a 1024×1024 atlas, a glyph rectangle at x 100 with
                            // width 20 gives x = 100/1024 and w = 20/1024. With the outline
                            // padding it gives 99/1024 and 22/1024.
                            float x = (vertex.x + offset) / width;
                            float y = (vertex.y + offset) / height;
                            float w = (vertex.width + sizeOffset) / width;
                            float h = (vertex.height + sizeOffset) / height;

                            // Uvdata holds the atlas rectangle's four corners. The mesh.uv
                            // assignment pairs them so that vertices 0 (top-left) and 1
                            // (top-right) get y + h and vertices 2 and 3 get y, putting the higher
                            // UV y on the upper vertices.
                            Vector2[] Uvdata = new Vector2[4];
                            //左下
                            Uvdata[0].x = x;
                            Uvdata[0].y = y;
                            //右下
                            Uvdata[1].x = x + w;
                            Uvdata[1].y = y;
                            //右上
                            Uvdata[2].x = x + w;
                            Uvdata[2].y = y + h;
                            //左上
                            Uvdata[3].x = x;
                            Uvdata[3].y = y + h;

                            //描画情報も設定
                            mesh.uv = new Vector2[] { new Vector2(Uvdata[0].x, Uvdata[2].y), new Vector2(Uvdata[1].x, Uvdata[3].y), new Vector2(Uvdata[2].x, Uvdata[0].y), new Vector2(Uvdata[3].x, Uvdata[1].y) };
                            mesh.uv2 = new Vector2[] { new Vector2(.0f, 1.0f), new Vector2(.0f, 1.0f), new Vector2(.0f, 1.0f), new Vector2(.0f, 1.0f) };
                            // Two triangles, 1-3-0 and 1-2-3, split the quad along its top-right
                            // to bottom-left diagonal.
                            mesh.triangles = new int[] { 1, 3, 0, 1, 2, 3 };
                            mesh.colors = new Color[] { Col1, Col1, Col2, Col2 };
                        }

                        // Every glyph of a text takes the sort order from that text's header.
                        textInfo.MeshRenderer.sortingOrder = txt.Header.SortOrderNo;

                        // Passing false keeps the mesh's CPU-side data, so a later doRender can
                        // overwrite the vertices, UVs and colours of this reused mesh.
                        mesh.UploadMeshData(false);

                        // The flag is set only here. The final pass therefore deactivates any
                        // pooled object not drawn in this call, including one last touched by a
                        // trailing space.
                        textInfo.IsFrameDraw = true;
                        // This reactivates an object that an earlier call deactivated.
                        charData.SetActive(true);

                        renderCount++;
                    }

                }
            }
        }

        // Objects not drawn in this call are deactivated but stay in textInfoList_ for later
        // reuse.
        foreach (var info in textInfoList_)
        {
            var meshFilter = info.GetComponent<TextInfo>();

            if (!meshFilter.IsFrameDraw)
            {
                meshFilter.gameObject.SetActive(false);
            }
        }
    }
}
