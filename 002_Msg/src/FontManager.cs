/*
 * Resolves per-group font numbers to TextMeshPro font data and individual glyphs. Incoming font
 * lists register names by index into one of two groups. SetProFont picks the per-language
 * dictionary that turns those names into FontData. GetFontData falls back to the dummy
 * TextMeshPro's font when a number or name cannot be resolved. GetFontCharacter then searches the
 * resolved asset and its fallback assets for a glyph, and can substitute a "■" glyph from the
 * dummy font.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public static class FontManagerEx
{
    /// <summary>
    /// フォント破棄
    /// </summary>
    public static void Release( this Dictionary< string, FontManager.FontData > self)
    {
        // Only the material's main texture of each font asset is destroyed; the dictionary entries
        // themselves are left in place.
        foreach(var val in self.Values.Select( v => v.fontAsset ) )
        {
            UnityEngine.Object.Destroy(val.material.mainTexture );
        }
    }
}

public class FontManager : SerializedMonoSingleton<FontManager>
{
    // ロギング有効
    public static bool LogEnabled = false;

    // フォントグループ
    public enum FontGroup
    {
        Text = 0 ,                      // 文章テキスト
        SpriteText = 1 ,                // 自由テキスト
    };

    // フォントデータ
    [SerializeField]
    public struct FontData
    {
        public TMP_FontAsset fontAsset;
        public float faceDilate;
        public float outlineWidth;
    };

    /// <summary>
    /// ダミーテクスチャを有効にするか？
    /// </summary>
    public static bool UseDummyTexture = false;

    /// <summary>
    /// フォント名リストをグループ別に記憶
    /// </summary>
    [SerializeField]
    private List<List<string> > fontNameList;

    /// <summary>
    /// TextMeshProのダミー生成データ
    /// </summary>
    public TextMeshPro DummyTextMeshPro;

    // ゲーム内全言語で共通で使用するフォントリスト辞書
    private Dictionary< string, FontData > proFont_;

    // 言語切り替え
    public void SetProFont(Master.LangType lang)
    {
        // proFont_ is only assigned here, so this must run before any lookup reaches a registered
        // font name.
        switch (lang)
        {
            //日本語
            case Master.LangType.Ja:
                proFont_ = ProFontJp;
                break;
            //英語
            case Master.LangType.Us:
                proFont_ = ProFontEn;
                break;
            //中国語
            case Master.LangType.ZhTw:
                proFont_ = ProFontZh;
                break;
            // Unlisted languages keep whichever dictionary was selected before.
            default:
                break;
        }
    }

    // 以下は言語別に保持（必要なもだけ必要最低限の状態に常にしておく）
    // 言語設定の元データのプロパティ名と依存関係にあります
    public Dictionary<string, FontData> ProFontJp;
    public Dictionary<string, FontData> ProFontEn;
    public Dictionary<string, FontData> ProFontZh;



    protected override void Awake()
    {
        base.Awake();

        // One inner list per FontGroup, indexed by its numeric value: Text=0, SpriteText=1.
        fontNameList = new List<List<string>>();
        fontNameList.Add(new List<string>());
        fontNameList.Add(new List<string>());
    }

    public TextMeshPro NewTextMeshPro()
    {
        return Instantiate(DummyTextMeshPro);
    }

    /// <summary>
    /// フォント番号からフォントデータを取得
    /// </summary>
    public FontData GetFontData( FontGroup group , int fontNo )
    {
        // faceDilate and outlineWidth stay zero in both dummy-font results.
        FontData result = new FontData();
        string fontName = "";
        // A font number past the end, such as 5 when three names are registered, leaves the name
        // empty and selects the dummy font.
        if (fontNo < fontNameList[(int)group].Count)
        {
            fontName = fontNameList[(int)group][fontNo];
        }
        if (fontName == "")
        {
            // フォントが空なら、ダミーTMPのフォント設定で返す
            result.fontAsset = DummyTextMeshPro.font;
            return result;
        }
        else if (proFont_.TryGetValue(fontName,out result))
        {
            // フォントアセットもあった
            return result;
        }
        else
        {
            // A registered name that is missing from the current language dictionary is logged and
            // served with the dummy font.
            Debug.LogErrorFormat("not found font: " + fontName);
            result.fontAsset = DummyTextMeshPro.font;
            return result;
        }
    }

    /// <summary>
    /// テキスト用のフォント登録(ダウンロード時に送信されてくる想定)
    /// </summary>
    private void RegistFont(FontGroup group, string fontName)
    {
        // A font's number is its position in the group's list, so registration order defines the
        // numbering.
        fontNameList[(int)group].Add(fontName);
        if (LogEnabled)
        {

            Debug.Log(string.Format("[FontManager] [RegistFont] {0} No:{1} Name:`{2}`", group, fontNameList[(int)group].Count-1, fontName));
        }
    }

    /// <summary>
    /// テキスト用のフォント登録(ダウンロード時に送信されてくる想定)
    /// </summary>
    public void RegistFont(List<Msg.TextList.Types.FontInfo> fonts)
    {
        // Clearing first makes the numbers match positions in the incoming list exactly, not
        // append to an earlier download.
        fontNameList[ (int)FontGroup.Text ].Clear();
        for (int i = 0; i < fonts.Count; ++i)
        {
            int countLength = fonts[i].FontName.Count;
            char[] fontName = new char[countLength];
            for (int j = 0; j < countLength; j++)
            {
                // Each element becomes one character, so codes 77 and 83 produce the name "MS".
                fontName[j] = Convert.ToChar(fonts[i].FontName[j]);
            }
            string result = string.Join("", fontName);
            RegistFont(FontGroup.Text, result);
        }
    }

    public void RegistFont(List<Msg.SpriteTextList.Types.FontInfo> fonts)
    {
        // Same conversion as the Text overload, but it replaces the SpriteText group.
        fontNameList[ (int)FontGroup.SpriteText ].Clear();
        for (int i = 0; i < fonts.Count; ++i)
        {
            int countLength = fonts[i].FontName.Count;
            char[] fontName = new char[countLength];
            for (int j = 0; j < countLength; j++)
            {
                fontName[j] = Convert.ToChar(fonts[i].FontName[j]);
            }
            string result = string.Join("", fontName);
            RegistFont(FontGroup.SpriteText, result);
        }
    }


    public string GetFontName(FontGroup group, int fontNo)
    {
        // Returns an empty string when the number is past the end of the group's list.
        if (fontNo < fontNameList[(int)group].Count)
        {
            return fontNameList[(int)group][fontNo];
        }
        return "";
    }

    /// <summary>
    /// 文字のデータを取得する
    /// </summary>
    /// <param name="group">グループ</param>
    /// <param name="fontNo">フォント番号</param>
    /// <param name="moji">文字コード</param>
    /// <param name="fontData">データ</param>
    /// <param name="c">文字データ</param>
    /// <param name="fontError">フォント欠損エラー?</param>
    /// <returns>true:成功 false:なかった</returns>
    public bool GetFontCharacter(FontGroup group, int fontNo, uint moji, out FontData fontData, out TMP_Character c
        , out bool fontError)
    {
        bool resultFlag = false;
        fontError = false;
        fontData = GetFontData(group, fontNo);
        // The registered asset is tried first, then its fallback assets in list order.
        if (!fontData.fontAsset.characterLookupTable.TryGetValue(moji, out c))
        {
            List<TMP_FontAsset> fonts = fontData.fontAsset.fallbackFontAssetTable;
            foreach (var font in fonts)
            {
                if (font != null && font.characterLookupTable.TryGetValue(moji, out c))
                {
                    // The first fallback that holds the glyph replaces fontAsset, so the caller
                    // renders with that asset while keeping the registered faceDilate and
                    // outlineWidth.
                    fontData.fontAsset = font;
                    resultFlag = true;
                    break;
                }
            }
        }
        else
        {
            resultFlag = true;
        }

        // ダメなら
        if (resultFlag == false)
        {
            // 失敗！
            fontError = true;
            // fontError is already set at this point, so it reports the missing glyph even when a
            // substitute is then drawn.
            if (UseDummyTexture)
            {
                // フォント変更
                fontData.fontAsset = DummyTextMeshPro.font;
                // The missing character is swapped for "■", looked up in the dummy font and its
                // fallbacks.
                moji = Convert.ToUInt32("■"[0]);
                if (!fontData.fontAsset.characterLookupTable.TryGetValue(moji, out c))
                {
                    List<TMP_FontAsset> fonts = fontData.fontAsset.fallbackFontAssetTable;
                    foreach (var font in fonts)
                    {
                        if (font != null && font.characterLookupTable.TryGetValue(moji, out c))
                        {
                            fontData.fontAsset = font;
                            resultFlag = true;
                            break;
                        }
                    }
                }
            }
            // When logging is on, a failed lookup is logged with the value moji holds at this
            // point.
            if (resultFlag == false && LogEnabled)
            {
                Debug.Log(string.Format("[FontManager][GetFontCharacter] --- Font Not Found `{0}`\n", moji));
            }
        }

        return resultFlag;
    }
}
