using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows on the image beside it the sprite of the language in use.
/// </summary>
[RequireComponent(typeof(Image))]
public class SimpleImageLanguageSwaper : MonoBehaviour
{
    [Serializable]
    public class ImageLanguageInfo
    {
        public LanguageKey targetLanguage;
        public Sprite sprite;
    }

    public List<ImageLanguageInfo> Sprites = new List<ImageLanguageInfo>();

    void OnEnable()
    {
        DoUpdate();
    }

    public void DoUpdate()
    {
        var info = Sprites.Find(v => v.targetLanguage == CommonTextManager.CurrentUseLanguage);
        if (info != null)
        {
            GetComponent<Image>().sprite = info.sprite;
        }
    }
}
