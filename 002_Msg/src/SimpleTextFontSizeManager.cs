/*
 * Applies per-text font sizes once at start, taking the touch pack when GameSetting.IsTouchMode is
 * true and the console pack otherwise.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class SimpleTextFontSizeManager : MonoBehaviour
{

    public List<FontTarget> targets;

    [Serializable]
    public struct FontSizePack
    {
        public float FontSize;
        public float FontMin;
        public float FontMax;
    }


    [Serializable]
    public struct FontTarget
    {
        public TextMeshProUGUI target;
        public FontSizePack TouchModePack;
        public FontSizePack ConsoleModePack;
    }
    // Start is called before the first frame update
    void Start()
    {
        foreach (var s in targets)
        {
            var data = GameSetting.IsTouchMode ? s.TouchModePack : s.ConsoleModePack;
            // A size of zero or less leaves the TextMeshPro value as it was, so each of the three
            // sizes can be overridden on its own.
            if (data.FontSize > 0)
            {
                s.target.fontSize = data.FontSize;
            }

            if (data.FontMin > 0)
            {
                s.target.fontSizeMin = data.FontMin;
            }

            if (data.FontMax > 0)
            {
                s.target.fontSizeMax = data.FontMax;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
