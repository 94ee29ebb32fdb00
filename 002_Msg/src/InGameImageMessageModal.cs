/*
 * Extends the in-game message modal with an image picked by name from a serialized list of
 * name/sprite pairs. The base class sets up the message first. If the option is the image subtype,
 * its sprite name is mapped by language and looked up, and the image is disabled when no entry
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class InGameImageMessageModal : InGameMessageModal
{
    public Image Img;

    [Serializable]
    public struct TutorialImgPack
    {
        public string name;
        public Sprite sprite;
    }

    public List<TutorialImgPack> ImagePack;


    public override void OnActivateWidget(ModalOption Option)
    {
        base.OnActivateWidget(Option);
        var opt = Option as InGameImageMessageModalOption;
        // Options of any other type leave the image as it is.
        if (opt != null)
        {
            var spriteName = CheckSpriteLanguage(opt.SpriteName);

            if (ImagePack.Select(i => i.name).Contains(spriteName))
                Img.sprite = ImagePack.Find(x => x.name == spriteName).sprite;
            else
                Img.enabled = false;
        }
    }

    /// <summary>
    /// Only "ShopTutorial" is rewritten: with US it becomes "Shop_EN", with ZH "Shop_ZH", and with
    /// any other language "Shop_JP".
    /// </summary>
    string CheckSpriteLanguage(string spriteName)
    {
        if (spriteName == "ShopTutorial")
        {
            spriteName = "Shop_";
            switch (CommonTextManager.CurrentUseLanguage)
            {
                case LanguageKey.ZH: return spriteName += "ZH";
                case LanguageKey.US: return spriteName += "EN";
                default: return spriteName += "JP";
            }
        }
        else
        {
            return spriteName;
        }
    }
}

public class InGameImageMessageModalOption : InGameMessageModalOption
{
    public string SpriteName;
}
