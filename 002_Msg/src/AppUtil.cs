/*
 * Collects shared constants and helpers: script-status and flag bit numbers, Unity layer indices,
 * conversions between UI, a fixed 1920x1080 native space and world positions, bit tests on packed
 * int lists, int and colour packing, image loading through RogueFileSystem, and a sound request.
 * IsTablet and IsCloseInValue16vs9 read GScreenOverFlowX/Y, so ReculcScreenOverflow must set those
 * from the screen size first. The UI/native conversions read CamScaler.CurrentScreenInfo, so their
 * results differ before and after that info exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Master;

public static class AppUtil
{
	/// <summary>
	/// One builder shared by every UnicodeToString call; it is emptied at the start of each call,
	/// and ToString copies the result out before returning.
	/// </summary>
	private static StringBuilder stringBuilder_ = new StringBuilder();

	public const int SCDATA_STATUS_CONTINUE         = 7; // ここから再開(仕様未定)
	public const int SCDATA_STATUS_RETURN_MAINMENU  = 9; // タイトルへ戻る
	public const int SCDATA_WAK_MONOKUMA_MEDAL      = 16; // 残りモノクマメダル数

	public const int SCDATA_WAK_TIME = 0;

	public const int SCDATA_SPF_SAIBAN_SET = 7; // 裁判開始時に立てておくSPF

	public const string TagSprite = "Sprite";
	public const string TagText = "Text";
	public const string TagModel = "Model";

	public const int LayerUi = 5;	// 動かないレイヤ
	public const int LayerSprite = 8; // 既存のスプライトレイヤ(Cut_Chgで崩れるため未使用)
	public const int LayerSpriteFront = 9;
	public const int LayerSpriteBack = 10;
	public const int LayerModelFront = 11;
	public const int LayerModelBack = 12;
	public const int LayerTextWorld = 13;   // ワールド座標でのテキストレイヤ
	public const int LayerTextView = 14;	// ビュー座標でのテキストレイヤ
	public const int LayerTop = 15;	// 最前面レイヤ
	public const int LayerModelChara0 = 16; // キャラモデル全景用カメラ
	public const int LayerModelChara1 = 17; // キャラモデル左用カメラ
	public const int LayerModelChara2 = 18; // キャラモデル右用カメラ
	public const int LayerModelChara01 = 19; // キャラモデル中左全景用カメラ
	public const int LayerModelChara02 = 20; // キャラモデル中右全景用カメラ
	public const int LayerModelChara12 = 21; // キャラモデル左右用カメラ
	public const int LayerModelChara012 = 22; // キャラモデル中央左右用カメラ
	public const int Flash3D = 23; // TL,DET 3DFlash
	public const int LayerSplitView = 24;	// 画面で整数値で色を塗りつぶすために必要なレイヤ
	public const int LayerTextView0 = 25;   // 任意パスの上にテキストを乗せるカメラ(左)
	public const int LayerTextView1 = 26;   // 任意パスの上にテキストを乗せるカメラ(中央)
	public const int LayerTextView2 = 27;	// 任意パスの上にテキストを乗せるカメラ(右)
	public const int LayerSprite3D = 28;    // 全スプライト用カメラ
	public const int LayerMinigame = 29;	// ミニゲームレイヤ

	/// <summary>
	/// The native coordinate space used by the position conversions below; its height is also the
	/// scale unit, so one UI height maps to 1080 native units.
	/// </summary>
	public const int DllRenderWidth = 1920;
	public const int DllRenderHeight = 1080;

	// 解像度関連
	public const int PspWidth = 480;
	public const int PspHeight = 272;
	public const int VitaWidth9v16 = 967;
	public const float VitaResolutionRatio = 1.0074075f;

	public static float GScreenOverFlowX { get; set; }
	public static float GScreenOverFlowY { get; set; }

	public const float MatrixToScreenRaito = 100f;

	/// <summary>
	/// The UI origin is the screen centre with y up, while native y grows downward. Example with
	/// UiHeight 1080: UI (0, 540) gives native (960, 0). Without screen info it scales by
	/// Screen.height instead and keeps y unflipped.
	/// </summary>
	public static Vector2 UiToNativePosition(Vector2 uiPosition)
	{
		if (CamScaler.CurrentScreenInfo != null)
		{
			CamScaler.ResolutionInfo currentResolutionInfo = CamScaler.CurrentScreenInfo;
			return new Vector2(
				(uiPosition.x / currentResolutionInfo.UiHeight) * DllRenderHeight + (DllRenderWidth / 2.0f),
				-(uiPosition.y / currentResolutionInfo.UiHeight) * DllRenderHeight + (DllRenderHeight / 2.0f));
		}

		return new Vector2(
			(uiPosition.x / Screen.height) * DllRenderHeight + (DllRenderWidth / 2.0f),
			(uiPosition.y / Screen.height) * DllRenderHeight + (DllRenderHeight / 2.0f));
	}

	public static Vector2 NativeToWorldPosition(Vector2 nativePosition)
	{
		// The x term reduces to x - 960, centring x; y is measured up from the native bottom, so
		// native (960, 0) becomes (0, 1080).
		return new Vector2(
			((nativePosition.x - (DllRenderWidth  / 2.0f)) / DllRenderHeight) * DllRenderHeight ,
			DllRenderHeight - nativePosition.y);
	}

	/// <summary>
	/// Inverse of UiToNativePosition's main branch; it gives Vector2.zero until CamScaler has
	/// screen info.
	/// </summary>
	public static Vector2 NativeToUiPosition(Vector2 nativePosition)
	{
		if (CamScaler.CurrentScreenInfo != null)
		{
			CamScaler.ResolutionInfo currentResolutionInfo = CamScaler.CurrentScreenInfo;
			return new Vector2(
				((nativePosition.x - (DllRenderWidth / 2.0f)) / DllRenderHeight) * currentResolutionInfo.UiHeight,
				-((nativePosition.y - (DllRenderHeight / 2.0f)) / DllRenderHeight) * currentResolutionInfo.UiHeight);
		}

		return Vector2.zero;
	}

	public static Vector2 ScreenToLocalPosition(Vector2 screenPosition, GameObject obj)
	{
		// obj must carry a RectTransform. When a Browser exists, its canvas camera is used; the
		// null camera suits a screen-space overlay canvas.
		var rt = obj.GetComponent<RectTransform>();
		Vector2 localPos;
		if (Browser.HasInstance)
		{
			RectTransformUtility.ScreenPointToLocalPointInRectangle(
			rt,
			screenPosition,
			Browser.Instance.GetComponent<Canvas>().worldCamera,
			out localPos);
		}
		else
		{
			RectTransformUtility.ScreenPointToLocalPointInRectangle(
				rt,
				screenPosition,
				null,
				out localPos);
		}


		return localPos;
	}

	public static string UnicodeToString(IEnumerable<int> list)
	{
		stringBuilder_.Length = 0;

		// Zero codes are skipped, so zero padding in a fixed-length code list drops out.
		// Convert.ToChar throws for values outside 0 to 65535.
		foreach (var code in list.Where(t => t != 0))
		{
			stringBuilder_.Append(System.Convert.ToChar(code).ToString());
		}

		return stringBuilder_.ToString();
	}

	/// <summary>
	/// Flags are packed 32 per int, so flag 37 is bit 5 of spfFlg[1]; an index past the list's end
	/// throws.
	/// </summary>
	public static bool IsSpfFlgTrue(List<int> spfFlg, int name)
	{
		return ((spfFlg[name / 32] >> ((int)name & 0x1f)) & 1) != 0;
	}

	public static bool IsUiBtiFlagTrue(List<int> spfFlg, int name)
	{
		// Gives the same word and bit as IsSpfFlgTrue for non-negative names: 37 - 1*32 = 5.
		return ((spfFlg[name / 32] >> (name - (name / 32) * 32)) & 1) != 0;
	}

	public static bool IsHsScriptDataStatusTrue(int status, int name)
	{
		return ((status >> ((int)name & 0x1f)) & 1) != 0;
	}

	//! 言語ディレクトリ文字列を変換するのです
	public static string LangToDir(Master.LangType lang)
	{
		// Values other than these three throw ArgumentException; ZhTw maps to "zn".
		switch (lang)
		{
			case Master.LangType.Ja:   return "jp";
			case Master.LangType.Us:   return "us";
			case Master.LangType.ZhTw: return "zn";
			default:                   throw new System.ArgumentException(string.Format("Invalid lang {0}", lang));
		}
	}

	public static Color IntToColor(int n)
	{
		// The alpha shift uses LayerSplitView, whose value is 24, so alpha is the top byte and the
		// layout is ARGB; the sign bit from a full alpha is masked off by the & 0xFF.
		var aa = (n >> AppUtil.LayerSplitView) & 0xFF;
		var rr = (n >> 16) & 0xFF;
		var gg = (n >>  8) & 0xFF;
		var bb = (n >>  0) & 0xFF;

		return new Color((float)rr / (float)0xFF, (float)gg / (float)0xFF, (float)bb / (float)0xFF, (float)aa / (float)0xFF);
	}

	public static Color IntToColorAbgr(int n)
	{
		var aa = (n >> AppUtil.LayerSplitView) & 0xFF;
		var bb = (n >> 16) & 0xFF;
		var gg = (n >>  8) & 0xFF;
		var rr = (n >>  0) & 0xFF;

		return new Color((float)rr / (float)0xFF, (float)gg / (float)0xFF, (float)bb / (float)0xFF, (float)aa / (float)0xFF);
	}

	public static int ColorToInt(Color c)
	{
		// Components are truncated, not rounded: 0.5 becomes 127, and an alpha of 1 shifted by 24
		// makes the int negative, which IntToColor still reads back as 255.
		var aa = (int)(c.a * 255.0f);
		var rr = (int)(c.r * 255.0f);
		var gg = (int)(c.g * 255.0f);
		var bb = (int)(c.b * 255.0f);

		return (int)(aa << AppUtil.LayerSplitView | rr << 16 | gg << 8 | bb << 0);
	}

	public static int ColorToIntAbgr(Color c)
	{
		var aa = (int)(c.a * 255.0f);
		var rr = (int)(c.r * 255.0f);
		var gg = (int)(c.g * 255.0f);
		var bb = (int)(c.b * 255.0f);

		return (int)(aa << AppUtil.LayerSplitView | bb << 16 | gg << 8 | rr << 0);
	}

	public static string GetTitleDir()
	{
		return "dra";
	}

	public static string TitleToDir()
	{
		return "dra";
	}

	public static string GetMovieType()
	{
		// iOSならwebmそれ以外ならmp4
		return Application.platform == RuntimePlatform.IPhonePlayer ? "webm" : "mp4";
	}

	public static bool IsTablet
	{
		get
		{
			// Since the overflow values are screen size minus half the render size, this is screen
			// height over width. 960x540 gives 0.5625, not a tablet; 1024x768 gives 0.75, a
			// tablet.
			return ((DllRenderHeight / 2.0f) + AppUtil.GScreenOverFlowY) / ((DllRenderWidth / 2.0f) + AppUtil.GScreenOverFlowX) >= 0.65;
		}
	}

	public static Texture2D LoadImage(string path)
	{
		// Texture2D.LoadImage replaces the 1x1 placeholder's size and format with those of the
		// decoded file.
		var data = RogueFileSystem.Instance.ReadAllBytes(path);

		Texture2D texture = new Texture2D(1, 1);
		texture.LoadImage(data);

		// ミップマップを更新せず、読み取り不可にする
		texture.Apply(false, true);

		return texture;
	}

	public static Sprite LoadImageAsSprite(string path)
	{
		var texture = LoadImage(path);

		var textureSize = new Vector2(texture.width, texture.height);

		// スプライトにしてしまう
		var sprite = Sprite.Create(texture, new Rect(Vector2.zero, textureSize), new Vector2(0.5f, 0.5f));

		return sprite;
	}

	public static bool IsCloseInValue16vs9
	{
		get
		{
			// True only when the screen is at most 40 units larger than 960x540 on each axis. A
			// 960x540 screen gives 0 overflow and passes.
			return (AppUtil.GScreenOverFlowX <= 40.0f) && (AppUtil.GScreenOverFlowY <= 40.0f);
		}
	}

	public static Color32 ColorParse(int color)
	{
		// Color32 takes r, g, b, a in that order, so here the top byte becomes red and the low
		// byte alpha, unlike the ARGB reading of IntToColor.
		return new Color32((byte)((color >> AppUtil.LayerSplitView) & 0xff), (byte)((color >> 16) & 0xff), (byte)((color >> 8) & 0xff), (byte)((color >> 0) & 0xff));
	}

	public static void ReculcScreenOverflow(int screenWidth, int screenHeight)
	{
		GScreenOverFlowX = screenWidth - (DllRenderWidth / 2.0f);
		GScreenOverFlowY = screenHeight - (DllRenderHeight / 2.0f);
	}

	/// <summary>
	/// 裏でseを再生する
	/// </summary>
	public static void PlaySe(string name)
	{
		// The request goes out as a message through GameManager; this call does not wait for
		// playback.
		var message = new Msg.PlayAudioRequest
		{
			Type = Msg.PlayAudioRequest.Types.Type.Se,
			Name = name
		};
		GameManager.Instance.WriteMessage(message);
	}
}
