/*
 * Turns each SpriteTextList message into one textured quad per glyph, using TextMeshPro font
 * atlases and materials. doRender first clears every pooled glyph's draw flag and hides every
 * group root. It then registers the message's fonts, strips CR and LF from each entry, and passes
 * the entry to SetText (flat screen text) or SetText3D (grouped text placed by screen or raw
 * positions). Both paths share one glyph pool indexed by a running counter: an index past the
 * pool's end creates a new GameObject with its own renderer, filter, mesh and material copy, and
 * an existing index reconfigures the stored object. After all entries, pool objects not flagged as
 * drawn in this call are deactivated but kept, so the pool only grows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using TMPro;
using Cysharp.Text;
using RSG;

/// <summary>
/// Rendering happens in doRender, which receives a Msg.SpriteTextList; the glyph pool and the group
/// roots below persist between calls and are reused in message order.
/// </summary>
public class SpriteTextManager : RenderManager<SpriteTextManager, Msg.SpriteTextList>
{

    ///////////////////////////////////////////////////////////
    // プロパティ
    ///////////////////////////////////////////////////////////
    //テキスト
    [SerializeField]
    List<SpriteTextInfo> spriteTextList_ = new List<SpriteTextInfo>();

    /// <summary>
    /// Maps the hash bytes produced by StringLib.GenHashLite in GetCacheMaterial2 to a material
    /// copy made from a font asset.
    /// </summary>
    [SerializeField]
    Dictionary<byte[], Material> cacheMaterials__ = new Dictionary<byte[], Material>();

    /// <summary>
    /// Pool of group roots for SetText3D, indexed by the per-call group counter; entries are hidden
    /// at the start of each doRender and reactivated only when reused.
    /// </summary>
    [SerializeField]
    List<GameObject> groupFolder_ = new List<GameObject>();

    public static bool LogEnabled = false;

    /// <summary>
    /// Parent transform for every 2D glyph object and every 3D group root.
    /// </summary>
    public GameObject ObjectPlaces;

    ///////////////////////////////////////////////////////////
    // メソッド
    ///////////////////////////////////////////////////////////
    //==========================================================
    // パラメータの設定
    //==========================================================
    void SetMaterialParam(Material mat, FontManager.FontData fontData, bool fontErrorFlag, int mode, int charMode, Color scol)
    {
        //全体の設定
        mat.SetColor(ShaderUtilities.ID_FaceColor, Color.white);

        //アウトラインモード
        if ((charMode & 64) == 64)
        {
            // Bit 64 of the per-glyph mode is tested before bit 16, so when both are set the white
            // outline of width 1.0 wins; the callers also use this bit to invert the vertex
            // colors.
            mat.EnableKeyword(ShaderUtilities.Keyword_Outline);
            mat.SetColor(ShaderUtilities.ID_OutlineColor, Color.white);
            mat.SetFloat(ShaderUtilities.ID_FaceDilate, fontData.faceDilate);
            mat.SetFloat(ShaderUtilities.ID_OutlineWidth, 1.0F);
        }
        else if ((charMode & 16) == 16)
        {
            // Bit 16 alone outlines the glyph in the caller's scol, using the font's own outline
            // width and face dilation.
            mat.EnableKeyword(ShaderUtilities.Keyword_Outline);
            mat.SetColor(ShaderUtilities.ID_OutlineColor, scol);
            mat.SetFloat(ShaderUtilities.ID_FaceDilate, fontData.faceDilate);
            mat.SetFloat(ShaderUtilities.ID_OutlineWidth, fontData.outlineWidth);
        }
        else
        {
            // The keyword is turned off explicitly because each material stays on its pooled
            // object and may still carry the outline of the glyph it drew before.
            mat.DisableKeyword(ShaderUtilities.Keyword_Outline);
        }

        //影モード
        if ((charMode & 128) == 128)
        {
            // Shadow bit 128 overrides both outline branches by disabling the outline keyword
            // again, then enables a black underlay offset 0.25 in X only, with dilate 0.05 and no
            // softness.
            mat.DisableKeyword(ShaderUtilities.Keyword_Outline);
            mat.EnableKeyword(ShaderUtilities.Keyword_Underlay);
            mat.SetColor(ShaderUtilities.ID_UnderlayColor, Color.black);
            mat.SetFloat(ShaderUtilities.ID_UnderlayOffsetX, 0.25f);
            mat.SetFloat(ShaderUtilities.ID_UnderlayOffsetY, 0f);
            mat.SetFloat(ShaderUtilities.ID_UnderlayDilate, 0.05f);
            mat.SetFloat(ShaderUtilities.ID_UnderlaySoftness, 0.00f);
        }
        else
        {
            // Cleared for the same reuse reason as the outline keyword.
            mat.DisableKeyword(ShaderUtilities.Keyword_Underlay);
        }

        // Runs last so the red face and outline override every color set above for glyphs the font
        // lookup flagged as errors.
        if (fontErrorFlag)
        {
            mat.SetColor(ShaderUtilities.ID_FaceColor, Color.red);    //エラー時は赤で表示
            mat.SetColor(ShaderUtilities.ID_OutlineColor, Color.red); //エラー時は赤で表示
        }

    }


    //==========================================================
    // キャッシュからマテリアルを得る
    //==========================================================
    Material GetCacheMaterial2(FontManager.FontData fontData, string format, bool fontErrorFlag)
    {
        // The key hashes the font asset name and the format string joined by a dash; for example,
        // font "A" with format "x" hashes the string "A-x".
        var hash = StringLib.GenHashLite(ZString.Format("{0}-{1}", fontData.fontAsset.name, format)).Hash;
        // On a hit, the stored material is returned as it is, without applying fontErrorFlag
        // again.
        if (cacheMaterials__.ContainsKey(hash)) return cacheMaterials__[hash];

        // On a miss, a copy of the font's material is made so the shared asset material is not
        // modified; the copy starts with a white face and no outline.
        Material mat = Instantiate(fontData.fontAsset.material);
        mat.SetColor(ShaderUtilities.ID_FaceColor, Color.white);
        mat.DisableKeyword(ShaderUtilities.Keyword_Outline);

        if (fontErrorFlag)
        {
            mat.SetColor(ShaderUtilities.ID_FaceColor, Color.red);    //エラー時は赤で表示
            mat.SetColor(ShaderUtilities.ID_OutlineColor, Color.red); //エラー時は赤で表示
        }

        cacheMaterials__.Add(hash, mat);

        return mat;
    }

    //==========================================================
    // 描画
    //==========================================================
    protected override void doRender(Msg.SpriteTextList mes)
    {
        // When disabled, nothing is reset or hidden, so objects from the last enabled call keep
        // their state.
        if (!Enabled) return;

        // ii counts group roots used by SetText3D; posCount counts glyph pool slots used by both
        // SetText and SetText3D, so 2D and 3D glyphs draw from one pool.
        int ii, posCount;

        //最初にスプライトテキストのフレーム内描画フラグを落としておく。
        foreach (var p in spriteTextList_)
        {
            // Cleared for every pooled glyph so the final loop can tell which ones this call
            // actually drew.
            p.IsFrameDraw = false;
        }
        //見かけ上の3Dテキストをフレーム内描画させないため、まとめ入れ物を非表示にしておく
        foreach (var p in groupFolder_)
        {
            // Every group root starts hidden, and SetText3D reactivates only the ones it reuses in
            // this call.
            p.SetActive(false);
        }

        //使用フォントデータの登録
        FontManager.Instance.RegistFont(mes.Fonts);

        //全テキストの描画命令
        ii = 0;
        // Both counters restart at zero each call, so pool slots and group roots are handed out
        // again from the start in message order.
        posCount = 0;
        for (int i = 0, count = mes.Spritetexts.Count; i < count; i++)
        {
            var txt = mes.Spritetexts[i];

            //文字列の取得
            var charCount = txt.Codes.Count;
            // The array is sized to the full code count, but CR and LF codes are skipped, so its
            // tail may stay unfilled.
            var str2 = new char[charCount];
            var cnt = 0;
            for (int n = 0; n < charCount; n++)
            {
                if (txt.Codes[n] != '\r' && txt.Codes[n] != '\n')
                {
                    str2[cnt] = Convert.ToChar(txt.Codes[n]);
                    cnt++;
                }
            }

            // Join concatenates every slot, including unfilled '\0' ones, so the string is then
            // cut to cnt; for example, codes A, CR, LF, B give ['A','B','\0','\0'] and then "AB".
            var strText = string.Join("", str2);
            strText = strText.Substring(0, cnt);

            // Bit 1 of the entry mode selects the grouped 3D path; ii is passed by ref so each 3D
            // entry takes the next group root.
            if ((txt.Mode & 1) == 1)
            {
                SetText3D(txt, strText, ref ii, ref posCount);
            }
            else
            {
                SetText(txt, strText, ref posCount);
            }
        }

        //テキストの使われない部分をregからoffにしていく
        foreach (var p in spriteTextList_)
        {
            var spriteTextInfo = p.GetComponent<SpriteTextInfo>();
            // Slots past this call's final posCount, and a slot taken by a trailing space that no
            // later glyph reused, still have IsFrameDraw false, so they are hidden here but stay
            // in the pool.
            if (!spriteTextInfo.IsFrameDraw)
            {
                spriteTextInfo.gameObject.SetActive(false);
            }
        }

    }

    //==========================================================
    // テキストの設定
    //==========================================================
    void SetText(Msg.SpriteTextList.Types.SpriteTextInfo txt, string strText, ref int textCount)
    {
        {
            // Each text element is one glyph; textCount is the caller's shared pool index and
            // advances only for glyphs that stay visible.
            for (int i = 0, count = txt.Texts.Count; i < count; i++)
            {
                var text = txt.Texts[i];

                // フォントを選出
                if (FontManager.Instance.GetFontCharacter(FontManager.FontGroup.SpriteText, txt.FontNo, (uint)text.Code,
                    out FontManager.FontData fontData, out TMP_Character fontChar, out bool fontErrorFlag))
                {
                    GameObject obj;
                    SpriteTextInfo info;
                    // A slot index at or past the pool size means the pool must grow, so a new
                    // object is built under ObjectPlaces and appended at that index.
                    if (spriteTextList_.Count <= textCount)
                    {
                        obj = new GameObject();
                        obj.layer = 5;
                        obj.tag = "Text";
                        obj.transform.SetParent(ObjectPlaces.transform);
                        obj.transform.position = Vector3.zero;
                        info = obj.AddComponent<SpriteTextInfo>();
                        spriteTextList_.Add(info);

                        info.MeshRenderer = obj.AddComponent<MeshRenderer>();
                        info.MeshFilter = obj.AddComponent<MeshFilter>();

                        info.MeshFilter.mesh = new Mesh();

                        // Each glyph object gets its own material copy, so SetMaterialParam can
                        // change keywords and colors per glyph without touching the font asset's
                        // material.
                        info.MeshRenderer.material = Instantiate(fontData.fontAsset.material);
                        info.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;

                        //描画に関する色々が有効になっていると、
                        //通常のオブジェクトが写っているカメラに対してSpriteTextが映り込む場合がある
                        info.MeshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                        info.MeshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                        info.MeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        info.MeshRenderer.receiveShadows = false;
                        info.MeshRenderer.allowOcclusionWhenDynamic = false;

                    }
                    else
                    {
                        info = spriteTextList_[textCount];
                        obj = info.gameObject;
                        // Layer 5, the Text tag and the parent are applied again on reuse because
                        // the slot may last have held a SetText3D glyph with another layer and
                        // parent.
                        obj.layer = 5;
                        obj.tag = "Text";
                        obj.transform.SetParent(ObjectPlaces.transform);
                        obj.transform.position = Vector3.zero;
                        // Unity names an instantiated copy after its source plus "(Clone)", so a
                        // name containing the font material's name means the slot already holds a
                        // copy for this font; otherwise the old copy is destroyed and replaced,
                        // together with the new font's atlas.
                        if (!info.MeshRenderer.material.name.Contains(fontData.fontAsset.material.name))
                        {
                            Destroy(info.MeshRenderer.material);
                            info.MeshRenderer.material = Instantiate(fontData.fontAsset.material);
                            info.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;
                        }
                    }

                    //情報色のみ置き換える（攻撃エフェクトの描画に特化させたい）
                    //いずれは、Commandのほうで色を設定させたい。

                    Color col0 = new Color(((int)(text.Color[0] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[0] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[0] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[0] >> 0) & 0xFF) / 255.0f);

                    // Each color is packed as 0xRRGGBBAA, one byte per channel; for example,
                    // 0xFF800040 gives r 1, g about 0.502, b 0, a about 0.251. col0 and col1 come
                    // from entries 0 and 1, and scol from entry 2.
                    Color col1 = new Color(((int)(text.Color[1] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[1] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[1] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[1] >> 0) & 0xFF) / 255.0f);

                    Color scol = new Color(((int)(text.Color[2] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[2] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[2] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[2] >> 0) & 0xFF) / 255.0f);

                    Color scol2 = new Color(((int)(text.Color[3] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[3] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[3] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[3] >> 0) & 0xFF) / 255.0f);


                    //情報色（生産ゲージやリードテキストの色）
                    if ((text.Mode & 64) == 64)
                    {
                        // Bit 64 passes the original col0 on as scol and replaces col0 and col1
                        // with their RGB inverses, keeping alpha; for example, (1, 0.2, 0, 1)
                        // becomes (0, 0.8, 1, 1).
                        scol = col0;
                        col0 = new Color(1f - col0.r, 1f - col0.g, 1f - col0.b, col0.a);
                        col1 = new Color(1f - col1.r, 1f - col1.g, 1f - col1.b, col1.a);
                    }

                    //エラー文字は赤にする
                    if (fontErrorFlag)
                    {
                        // This comes after the inversion, so error glyphs are pure red whatever
                        // the mode bits.
                        var red = Color.red;
                        scol = red;
                        col1 = red;
                        col0 = red;
                    }

                    // Called for every glyph because the slot's material may still carry settings
                    // from the glyph it drew before.
                    SetMaterialParam(info.MeshRenderer.material, fontData,
                                                    fontErrorFlag, txt.Mode, text.Mode, scol); //アウトラインモードon


                    //元データ取得
                    var tgr = fontChar.glyph.glyphRect;

                    var mesh = info.MeshFilter.mesh;
                    var posVert = new Vector3[4];

                    // Pos holds four corners in -1..1 screen coordinates, mapped to 0..19.2 by
                    // 0..10.8 units (1920×1080 pixels at 100 per unit); for example, Pos[0] = 0
                    // gives x 9.6 and Pos[0] = -1 gives 0.
                    posVert[0].x = (text.Pos[0] + 1.0f) * 1920.0f / 2 / 100;
                    posVert[0].y = (text.Pos[1] + 1.0f) * 1080.0f / 2 / 100;
                    posVert[1].x = (text.Pos[2] + 1.0f) * 1920.0f / 2 / 100;
                    posVert[1].y = (text.Pos[3] + 1.0f) * 1080.0f / 2 / 100;
                    posVert[2].x = (text.Pos[4] + 1.0f) * 1920.0f / 2 / 100;
                    posVert[2].y = (text.Pos[5] + 1.0f) * 1080.0f / 2 / 100;
                    posVert[3].x = (text.Pos[6] + 1.0f) * 1920.0f / 2 / 100;
                    posVert[3].y = (text.Pos[7] + 1.0f) * 1080.0f / 2 / 100;

                    //四角形の対角線の交点を求める
                    float minX, minY;
                    minX = posVert[0].x;
                    minY = posVert[0].y;
                    for (int k = 1; k < 4; k++)
                    {
                        minX = Mathf.Min(minX, posVert[k].x);
                        minY = Mathf.Min(minY, posVert[k].y);
                    }
                    minX = Mathf.Abs(minX); //回転でx,yが移動してしまう場合の補正
                    minY = Mathf.Abs(minY);
                    var posVert2 = new Vector2[4];
                    for (int k = 0; k < 4; k++)
                    {
                        posVert2[k] = new Vector2(posVert[k].x + minX, posVert[k].y + minY);
                    }
                    // For corners 0 (0,2), 1 (2,2), 2 (2,0) and 3 (0,0), det and det2 are both -2,
                    // so det/(det+det2) is 0.5 and the point on diagonal 0–2 is (1,1), the
                    // square's center.
                    var det = ((posVert2[3].x - posVert2[2].x) * (posVert2[0].y - posVert2[1].y) - (posVert2[3].y - posVert2[1].y) * (posVert2[0].x - posVert2[1].x)) / 2.0f;
                    var det2 = ((posVert2[3].x - posVert2[1].x) * (posVert2[1].y - posVert2[2].y) - (posVert2[3].y - posVert2[1].y) * (posVert2[1].x - posVert2[2].x)) / 2.0f;
                    minX = posVert[0].x + (posVert[2].x - posVert[0].x) * det / (det + det2);
                    minY = posVert[0].y + (posVert[2].y - posVert[0].y) * det / (det + det2);

                    // For font 0 the pivot moves 0.05 up; because the vertices below are offset by
                    // the same minY, the corners stay where Pos put them and only the transform's
                    // origin changes.
                    if (txt.FontNo == 0)
                    {
                        minY += 0.05f;
                    }

                    // Vertices become relative to the intersection point, which becomes the
                    // object's local position, so the glyph's pivot sits at its quad center.
                    posVert[0].x -= minX;
                    posVert[0].y -= minY;
                    posVert[1].x -= minX;
                    posVert[1].y -= minY;
                    posVert[2].x -= minX;
                    posVert[2].y -= minY;
                    posVert[3].x -= minX;
                    posVert[3].y -= minY;

                    // Every 2D glyph gets local z -0.5 under ObjectPlaces, with rotation and scale
                    // reset because the slot may have been transformed for another use.
                    obj.transform.localPosition = new Vector3(minX, minY, -0.5f);
                    obj.transform.localRotation = Quaternion.identity;
                    obj.transform.localScale = Vector3.one;

                    mesh.vertices = new Vector3[]{
                                        new Vector3(posVert[0].x, posVert[0].y, posVert[0].z),
                                        new Vector3(posVert[1].x, posVert[1].y, posVert[1].z),
                                        new Vector3(posVert[2].x, posVert[2].y, posVert[2].z),
                                        new Vector3(posVert[3].x, posVert[3].y, posVert[3].z)};

                    //UV
                    var tex = fontData.fontAsset.atlasTexture;
                    // The glyph rect in pixels is divided by the atlas size to give 0..1
                    // coordinates; for example, a 32-pixel-wide glyph at x 64 in a 512-pixel atlas
                    // spans u 0.125 to 0.1875.
                    float x = ((float)tgr.x / (float)tex.width);
                    float y = ((float)tgr.y / (float)tex.height);
                    float w = ((float)tgr.width / (float)tex.width);
                    float h = ((float)tgr.height / (float)tex.height);
                    var posVert3 = new Vector2[4];

                    posVert3[0].x = x;
                    posVert3[0].y = y;
                    posVert3[1].x = x + w;
                    posVert3[1].y = y;
                    posVert3[2].x = x + w;
                    posVert3[2].y = y + h;
                    posVert3[3].x = x;
                    posVert3[3].y = y + h;

                    // Vertex 0 gets the rect's left/top-v corner, 1 right/top-v, 2 right/bottom-v
                    // and 3 left/bottom-v, so vertex colors col0 land on vertices 0 and 1 and col1
                    // on 2 and 3.
                    mesh.uv = new Vector2[]{
                                        new Vector2(posVert3[0].x,posVert3[2].y),
                                        new Vector2(posVert3[1].x,posVert3[3].y),
                                        new Vector2(posVert3[2].x,posVert3[0].y),
                                        new Vector2(posVert3[3].x,posVert3[1].y)
                    };


                    //三角形のインデックス情報
                    mesh.triangles = new[]{
                            1, 2, 0
                            , 2, 3, 0
                    };


                    //色設定（4つの頂点に対して個別に色を設定できます）
                    mesh.colors = new Color[]{ col0, col0, col1, col1 };

                    //描画順序情報
                    info.MeshRenderer.sortingOrder = txt.Header.SortOrderNo;

                    //メッシュを画面に反映
                    mesh.UploadMeshData(false);

                    //2byte空白は間隔だけで絵はないので、scaleを0にしてこれを表示しない
                    if ((int)text.Code == 0x3000)
                    {
                        // Scale zero hides the ideographic space U+3000, while its slot still
                        // counts as drawn and advances textCount.
                        obj.transform.localScale = Vector3.zero;
                    }

                    //リストに表示された箇所だけを画面に残す。
                    if ((int)text.Code != 0x20)
                    {
                        // A plain space (0x20) skips this block: IsFrameDraw stays false and
                        // textCount is unchanged, so the next glyph overwrites the same slot, and
                        // if none does, doRender hides it.
                        info.IsFrameDraw = true;
                        obj.SetActive(true);

                        textCount++;
                    }
                }
            }
        }

    }
    //==========================================================
    // テキストの設定（3D版）
    //==========================================================
    void SetText3D(Msg.SpriteTextList.Types.SpriteTextInfo txt, string strText, ref int groupCount, ref int textCount)
    {
        //最終的に移動できるようにpublic処理
        GameObject groupRoot;
        // Group roots are pooled like glyphs: index groupCount reuses an existing root, otherwise
        // a new one is created under ObjectPlaces and kept.
        if (groupCount < groupFolder_.Count)
        {
            groupRoot = groupFolder_[groupCount];
        }
        else
        {
            groupRoot = new GameObject();
            groupRoot.transform.SetParent(ObjectPlaces.transform);
            groupFolder_.Add(groupRoot);
        }

        groupCount++;
        // The name uses the already incremented count, so the first root used in each call is
        // named Group:1.
        groupRoot.name = ZString.Format("Group:{0}", groupCount);
        groupRoot.SetActive(true);
        // Reset to the parent's origin before glyphs are parented to it, so their local
        // coordinates map directly into ObjectPlaces' space.
        groupRoot.transform.localPosition = Vector3.zero;
        groupRoot.transform.localRotation = Quaternion.identity;

        {
            for (int i = 0, count = txt.Texts.Count; i < count; i++)
            {
                var text = txt.Texts[i];
                // Spaces (code 32) are skipped before a pool slot is taken, unlike in SetText, so
                // they never touch or consume a slot.
                if (text.Code == 32) continue;

                // フォントを選出
                if (FontManager.Instance.GetFontCharacter(FontManager.FontGroup.SpriteText, txt.FontNo, (uint)text.Code,
                    out FontManager.FontData fontData, out TMP_Character fontChar, out bool fontErrorFlag))
                {
                    GameObject obj;
                    SpriteTextInfo info;
                    if (spriteTextList_.Count <= textCount)
                    {
                        obj = new GameObject();
                        // Bit 2 of the entry mode selects layer 14, otherwise 13; in panic mode
                        // these become 25 or 16 plus CameraNo, so CameraNo 2 gives 27 or 18, and
                        // Unity's 0–31 layer range limits CameraNo to 6 in the 25-based case.
                        obj.layer = ((txt.Mode & 2) == 2) ? 14 : 13;
                        if (CameraManager.Instance.IsPanicMode)
                        {
                            if (obj.layer == 14)
                            {
                                obj.layer = 25 + txt.CameraNo;
                            }
                            else
                            {
                                obj.layer = 16 + txt.CameraNo;
                            }
                        }
                        obj.tag = "Text";
                        // The object is parented to this entry's group root rather than to
                        // ObjectPlaces, so moving the root moves all of the entry's glyphs.
                        obj.transform.SetParent(groupRoot.transform);
                        obj.transform.position = Vector3.zero;
                        info = obj.AddComponent<SpriteTextInfo>();
                        spriteTextList_.Add(info);

                        info.MeshRenderer = obj.AddComponent<MeshRenderer>();
                        info.MeshFilter = obj.AddComponent<MeshFilter>();

                        info.MeshFilter.mesh = new Mesh();

                        info.MeshRenderer.material = Instantiate(fontData.fontAsset.material);
                        info.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;

                        //描画に関する色々が有効になっていると、
                        //通常のオブジェクトが写っているカメラに対してSpriteTextが映り込む場合がある
                        info.MeshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
                        info.MeshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                        info.MeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        info.MeshRenderer.receiveShadows = false;
                        info.MeshRenderer.allowOcclusionWhenDynamic = false;

                    }
                    else
                    {
                        info = spriteTextList_[textCount];
                        obj = info.gameObject;
                        // Layer and parent are set again on reuse because the slot may last have
                        // held a 2D glyph or a glyph from another group.
                        obj.layer = ((txt.Mode & 2) == 2) ? 14 : 13;
                        if (CameraManager.Instance.IsPanicMode)
                        {
                            if (obj.layer == 14)
                            {
                                obj.layer = 25 + txt.CameraNo;
                            }
                            else
                            {
                                obj.layer = 16 + txt.CameraNo;
                            }
                        }
                        obj.tag = "Text";
                        obj.transform.SetParent(groupRoot.transform);
                        obj.transform.position = Vector3.zero;
                        if (!info.MeshRenderer.material.name.Contains(fontData.fontAsset.material.name))
                        {
                            Destroy(info.MeshRenderer.material);
                            info.MeshRenderer.material = Instantiate(fontData.fontAsset.material);
                            info.MeshRenderer.material.mainTexture = fontData.fontAsset.atlasTexture;
                        }
                    }

                    //情報色のみ置き換える（攻撃エフェクトの描画に特化させたい）
                    //いずれは、Commandのほうで色を設定させたい。

                    Color col0 = new Color(((int)(text.Color[0] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[0] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[0] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[0] >> 0) & 0xFF) / 255.0f);

                    Color col1 = new Color(((int)(text.Color[1] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[1] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[1] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[1] >> 0) & 0xFF) / 255.0f);

                    Color scol = new Color(((int)(text.Color[2] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[2] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[2] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[2] >> 0) & 0xFF) / 255.0f);

                    Color scol2 = new Color(((int)(text.Color[3] >> 24) & 0xFF) / 255.0f,
                                            ((int)(text.Color[3] >> 16) & 0xFF) / 255.0f,
                                            ((int)(text.Color[3] >> 8) & 0xFF) / 255.0f,
                                            ((int)(text.Color[3] >> 0) & 0xFF) / 255.0f);


                    //情報色（生産ゲージやリードテキストの色）
                    if ((text.Mode & 64) == 64)
                    {
                        scol = col0;
                        col0 = new Color(1f - col0.r, 1f - col0.g, 1f - col0.b, col0.a);
                        col1 = new Color(1f - col1.r, 1f - col1.g, 1f - col1.b, col1.a);
                    }

                    //エラー文字は赤にする
                    if (fontErrorFlag)
                    {
                        var red = Color.red;
                        scol = red;
                        col1 = red;
                        col0 = red;
                    }

                    // As in SetText, the material is reconfigured for every glyph because the
                    // pooled slot keeps its material between uses.
                    SetMaterialParam(info.MeshRenderer.material, fontData,
                                                    fontErrorFlag, txt.Mode, text.Mode, scol); //アウトラインモードon


                    //元データ取得
                    var tgr = fontChar.glyph.glyphRect;

                    var mesh = info.MeshFilter.mesh;
                    var posVert = new Vector3[4];

                    // With bit 2, the corners use the same screen mapping as SetText (8 values, z
                    // left at 0); otherwise Pos supplies 12 raw x,y,z values used unchanged as
                    // local coordinates.
                    if ((txt.Mode & 2) == 2)
                    {
                        posVert[0].x = (text.Pos[0] + 1.0f) * 1920.0f / 2 / 100;
                        posVert[0].y = (text.Pos[1] + 1.0f) * 1080.0f / 2 / 100;
                        posVert[1].x = (text.Pos[2] + 1.0f) * 1920.0f / 2 / 100;
                        posVert[1].y = (text.Pos[3] + 1.0f) * 1080.0f / 2 / 100;
                        posVert[2].x = (text.Pos[4] + 1.0f) * 1920.0f / 2 / 100;
                        posVert[2].y = (text.Pos[5] + 1.0f) * 1080.0f / 2 / 100;
                        posVert[3].x = (text.Pos[6] + 1.0f) * 1920.0f / 2 / 100;
                        posVert[3].y = (text.Pos[7] + 1.0f) * 1080.0f / 2 / 100;
                    }
                    else
                    {
                        posVert[0].x = (text.Pos[0]);
                        posVert[0].y = (text.Pos[1]);
                        posVert[0].z = (text.Pos[2]);
                        posVert[1].x = (text.Pos[3]);
                        posVert[1].y = (text.Pos[4]);
                        posVert[1].z = (text.Pos[5]);
                        posVert[2].x = (text.Pos[6]);
                        posVert[2].y = (text.Pos[7]);
                        posVert[2].z = (text.Pos[8]);
                        posVert[3].x = (text.Pos[9]);
                        posVert[3].y = (text.Pos[10]);
                        posVert[3].z = (text.Pos[11]);
                    }

                    if ((txt.Mode & 2) == 2)
                    {
                        // No centering is done here, unlike SetText: the object stays at the group
                        // origin and the vertices carry the full position.
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localRotation = Quaternion.identity;
                        obj.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        obj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                        obj.transform.localRotation = Quaternion.identity;
                        obj.transform.localScale = Vector3.one;
                    }


                    mesh.vertices = new Vector3[]{
                                        new Vector3(posVert[0].x, posVert[0].y, posVert[0].z),
                                        new Vector3(posVert[1].x, posVert[1].y, posVert[1].z),
                                        new Vector3(posVert[2].x, posVert[2].y, posVert[2].z),
                                        new Vector3(posVert[3].x, posVert[3].y, posVert[3].z)};

                    //UV
                    var tex = fontData.fontAsset.atlasTexture;
                    float x = ((float)tgr.x / (float)tex.width);
                    float y = ((float)tgr.y / (float)tex.height);
                    float w = ((float)tgr.width / (float)tex.width);
                    float h = ((float)tgr.height / (float)tex.height);
                    var posVert3 = new Vector2[4];

                    posVert3[0].x = x;
                    posVert3[0].y = y;
                    posVert3[1].x = x + w;
                    posVert3[1].y = y;
                    posVert3[2].x = x + w;
                    posVert3[2].y = y + h;
                    posVert3[3].x = x;
                    posVert3[3].y = y + h;

                    // The atlas corners match SetText's, but the triangles below split the quad
                    // along diagonal 1–3 instead of 0–2.
                    mesh.uv = new Vector2[]{
                                        new Vector2(posVert3[0].x,posVert3[3].y),
                                        new Vector2(posVert3[1].x,posVert3[2].y),
                                        new Vector2(posVert3[2].x,posVert3[0].y),
                                        new Vector2(posVert3[3].x,posVert3[1].y)
                    };


                    //三角形のインデックス情報
                    mesh.triangles = new[]{
                            1, 3, 0
                            , 1, 2, 3
                    };


                    //色設定（4つの頂点に対して個別に色を設定できます）
                    mesh.colors = new Color[]{ col0, col0, col1, col1 };

                    //描画順序情報
                    info.MeshRenderer.sortingOrder = txt.Header.SortOrderNo;

                    //バウンドを巨大にすることでカリングによる非表示を抑制している
                    var bounds = mesh.bounds;
                    // This is set after the triangles are assigned, because assigning triangles
                    // recalculates the bounds and would replace this 3000-unit size.
                    bounds.size = new Vector3(3000, 3000, 3000);
                    mesh.bounds = bounds;

                    //メッシュを画面に反映
                    mesh.UploadMeshData(false);

                    // Every glyph that reaches this line counts as drawn, including U+3000, which
                    // this path does not scale to zero.
                    info.IsFrameDraw = true;
                    obj.SetActive(true);

                    textCount++;
                }
            }
        }

        //最後に原点を座標に戻す
        groupRoot.transform.localPosition = Vector3.zero;
        // The root ends each call at its parent's origin with identity rotation and unit scale,
        // however its glyphs were filled.
        groupRoot.transform.localRotation = Quaternion.identity;
        groupRoot.transform.localScale = Vector3.one;

    }

    /// <summary>
    /// Returns the world-space center of the box enclosing every Renderer under target, inactive
    /// ones included; for example, bounds centered at (0,0,0) and (4,0,0), both of size 2, give min
    /// (-1,-1,-1), max (5,1,1) and center (2,0,0).
    /// </summary>
    Vector3 GetCenterPosition(Transform target)
    {
        // 対象の子に含まれるすべてのRendererを抽出する
        Renderer[] renderers = target.GetComponentsInChildren<Renderer>(true);
        // そもそも抽出できなかった場合は対象のポジションを返しておく
        if (renderers.Length == 0) return target.position;

        // 最小と最大のVector3
        Vector3 min = Vector3.zero;
        // Both start at zero, but the first renderer's box overwrites them, so the origin never
        // enters the result.
        Vector3 max = Vector3.zero;

        for (int i = 0; i < renderers.Length; i++)
        {
            // 抽出したコンポーネントからバウンドを取得する
            Bounds bounds = renderers[i].bounds;

            // 中心点とそれぞれの軸のサイズを取得
            Vector3 center = bounds.center;
            Vector3 extents = bounds.size / 2f;

            // 最初のみ代入
            if (i == 0)
            {
                // それぞれの座標を中心からプラスマイナス
                min.x = center.x - extents.x;
                min.y = center.y - extents.y;
                min.z = center.z - extents.z;

                max.x = center.x + extents.x;
                max.y = center.y + extents.y;
                max.z = center.z + extents.z;
            }
            // 2つ目以降は比較しながら上書きしていきます
            else
            {
                // 1つ目のminと次の抽出コンポーネントそれぞれのXYZを比較し小さい方を取る
                if (min.x > center.x - extents.x) min.x = center.x - extents.x;
                if (min.y > center.y - extents.y) min.y = center.y - extents.y;
                if (min.z > center.z - extents.z) min.z = center.z - extents.z;

                // maxも同様に大きい方を取る
                if (max.x < center.x + extents.x) max.x = center.x + extents.x;
                if (max.y < center.y + extents.y) max.y = center.y + extents.y;
                if (max.z < center.z + extents.z) max.z = center.z + extents.z;
            }
        }

        // それぞれのAABBの中心をとってそれを返す
        return (min + max) / 2f;
    }
}
