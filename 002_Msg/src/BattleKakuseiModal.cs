/*
 * Shows the Kakusei cut-in modal for one character. OnActivateWidget picks a localized text sprite
 * set, loads the character's face image from file, derives a sprite index from the character's
 * inclination and the requested state, fills the matching KakuseiInfo and activates its
 * GameObject. DoClose must be used to close, because it destroys the face sprite and texture
 * loaded at activation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleKakuseiModal : Modal
{
	[Serializable]
	public class systemType_Language
	{
		public LanguageKey TargetLanguage;
		public Sprite[] systemType_KakuTextOutLine;
		public Sprite[] systemType_KakuText;
		public Sprite[] systemType_SeiTextOutLine;
		public Sprite[] systemType_SeiText;
	}

	[Header("Default JP Setting START")]
	public Sprite[] systemType_KakuTextOutLine;
	public Sprite[] systemType_KakuText;
	public Sprite[] systemType_SeiTextOutLine;
	public Sprite[] systemType_SeiText;

	[Header("FOR Other Language")]
	public List<systemType_Language> LanguageKakuSeiText = new List<systemType_Language>();

	public GameObject[] Kakuseis;
	public KakuseiInfo[] KakuseiInfos;

	public Sprite[] systemType_BackGround;
	public Sprite[] systemType_SpeedLine;

	private Sprite characterFaceSprite;

	public override void OnActivateWidget(ModalOption Option)
	{
		ModalResult = true;
		// kakuseiState indexes both KakuseiInfos and Kakuseis, so both arrays need an entry for
		// it; it defaults to 0.
		int kakuseiState = Option.GetIntParam("KakuseiState", 0);
		int debugLanguage = Option.GetIntParam("DebugLanguage", -1);
		LanguageKey currentUseLanguage = CommonTextManager.CurrentUseLanguage;
		// A non-negative DebugLanguage parameter overrides the current language.
		if (debugLanguage >= 0)
		{
			currentUseLanguage = (LanguageKey)debugLanguage;
		}
		CharacterGrothTable.CharacterList characterList = (CharacterGrothTable.CharacterList)Option.Param;
		// The inspector's default arrays form the JP set, used when no LanguageKakuSeiText entry
		// matches; the first matching entry wins.
		systemType_Language kakuSeiText = new systemType_Language
		{
			TargetLanguage = LanguageKey.JP,
			systemType_KakuTextOutLine = systemType_KakuTextOutLine,
			systemType_KakuText = systemType_KakuText,
			systemType_SeiTextOutLine = systemType_SeiTextOutLine,
			systemType_SeiText = systemType_SeiText
		};
		foreach (systemType_Language languageText in LanguageKakuSeiText)
		{
			if (languageText.TargetLanguage == currentUseLanguage)
			{
				kakuSeiText = languageText;
				break;
			}
		}
		if (characterList != null)
		{
			// The sprite id is left-padded with zeros to three digits, so "7" gives
			// cutin_chara_007.png; longer ids stay unchanged.
			string path = string.Format("static/all/ext_battle_kakusei_face/cutin_chara_{0}.png", characterList.SpriteId.PadLeft(3, '0'));
			// If the file is absent, characterFaceSprite keeps its earlier value, null on first
			// use, and SetUp leaves the Character image as it is.
			if (RogueFileSystem.Instance != null && RogueFileSystem.Instance.Exists(path))
			{
				characterFaceSprite = AppUtil.LoadImageAsSprite(path);
			}
			int inclinationIndex = (int)characterList.InclinationType - 1;
			// Sprites for state 0 come first, and those for any other state sit 3 places later:
			// InclinationType 2 gives index 1 for state 0 and 4 otherwise.
			int spriteIndex = ((kakuseiState != 0) ? (inclinationIndex + 3) : inclinationIndex);
			KakuseiInfos[kakuseiState].SetUp(systemType_BackGround[spriteIndex], characterFaceSprite, systemType_SpeedLine[spriteIndex], kakuSeiText.systemType_KakuTextOutLine[spriteIndex], kakuSeiText.systemType_KakuText[spriteIndex], kakuSeiText.systemType_SeiTextOutLine[spriteIndex], kakuSeiText.systemType_SeiText[spriteIndex]);
			Kakuseis[kakuseiState].SetActive(value: true);
		}
	}

	public void DoClose()
	{
		// Only the runtime-loaded face sprite is destroyed, together with its texture, before the
		// modal closes.
		if (characterFaceSprite != null)
		{
			UnityEngine.Object.Destroy(characterFaceSprite.texture);
			UnityEngine.Object.Destroy(characterFaceSprite);
		}
		Close(null);
	}

	[Serializable]
	public class KakuseiInfo
	{
		public Image BackGround;

		public Image Character;

		public Image SpeedLine;

		public Image KakuImageOutline;

		public Image KakuImage;

		public Image SeiImageOutline;

		public Image SeiImage;

		/// <summary>
		/// Each Image is updated only when both it and its sprite are non-null; any other pair
		/// keeps its current sprite.
		/// </summary>
		public void SetUp(Sprite bg, Sprite chara, Sprite speedLine, Sprite KakuOut, Sprite Kaku, Sprite SeiOut, Sprite Sei)
		{
			if (BackGround != null && bg != null)
			{
				BackGround.sprite = bg;
			}
			if (Character != null && chara != null)
			{
				Character.sprite = chara;
			}
			if (SpeedLine != null && speedLine != null)
			{
				SpeedLine.sprite = speedLine;
			}
			if (KakuImageOutline != null && KakuOut != null)
			{
				KakuImageOutline.sprite = KakuOut;
			}
			if (KakuImage != null && Kaku != null)
			{
				KakuImage.sprite = Kaku;
			}
			if (SeiImageOutline != null && SeiOut != null)
			{
				SeiImageOutline.sprite = SeiOut;
			}
			if (SeiImage != null && Sei != null)
			{
				SeiImage.sprite = Sei;
			}
		}
	}
}
