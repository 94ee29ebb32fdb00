/*
 * Loads curtain settings keyed by page or modal name from every downloaded section. Each row gives
 * a key, an optional texture name and a pixel-per-unit number. GetPageOrModalCurtainData first
 * remaps some names from scene state, then returns the stored entry or a default whose Change is
 * false.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DraCurtainDataManager : DataConvertBase<DraCurtainDataManager> {
    private Dictionary<string, CurtainSettingData> curtainDataDictionary_ = new Dictionary<string, CurtainSettingData>();
    public bool useLog;
    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    public int downloadIndex;
    public override System.Collections.IEnumerator LoadData() {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data) {
        string[] eaches = data.Split(new[] { DataDownloader.DetachString }, StringSplitOptions.None);
        foreach (var item in eaches)
        {
            addPageAndModalData(item);
            downloadIndex++;
        }
    }


    private void addPageAndModalData(string data) {
        var rowArray = data.Split('\n');
        // Row 0 is a header, and rows with an empty first cell, including a trailing blank line,
        // are skipped. Other rows need at least two cells, and a repeated key makes Dictionary.Add
        // throw.
        for (var i = 1; i < rowArray.Length; i++)
        {
            var elementArray = rowArray[i].Split(',');
            var key = elementArray[0];
            if (key == "") continue;
            var textureName = elementArray[1];
            var hasPixelPerUnit = true;
            float pixelPerUnit;
            // No texture gives an entry with Change set but Show false.
            if (textureName == "")
            {
                hasPixelPerUnit = false;
                curtainDataDictionary_.Add(key, new CurtainSettingData() { Show = hasPixelPerUnit, Change = true });
            }
            else
            {
                try
                {
                    // en-US parsing keeps "." as the decimal point whatever the device locale.
                    var specificCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    pixelPerUnit = float.Parse(elementArray[2], specificCulture);
                }
                catch (Exception)
                {
                    Debug.LogError("=====================Curtain data error======================");
                    foreach (string s in elementArray)
                    {
                        Debug.LogError(s);
                    }

                    // After every cell of the bad row is logged, the exception is rethrown, ending
                    // this load.
                    throw;
                }

                curtainDataDictionary_.Add(key,
                    new CurtainSettingData()
                    {
                        Show = hasPixelPerUnit, Change = true, Texture = textureName, PixelPerUnit = pixelPerUnit
                    });
            }
        }
    }

    public CurtainSettingData GetPageOrModalCurtainData(String name) {
        name = CheckCurtainDataName(name);
        if (curtainDataDictionary_.ContainsKey(name))
        {
            return curtainDataDictionary_[name];
        }

        // Fallback for unknown names: Change and Show are false, there is no texture, and pixels
        // per unit is zero.
        return new CurtainSettingData() { Change = false };
    }

    private string CheckCurtainDataName(string oriName)
    {
        switch (oriName)
        {
            // A BattleModal must exist in the scene; its CurtainKey picks the entry, so a key of
            // "Boss" maps to "Boss_BattleModal".
            case "BattleModal":
                var battleModal = FindObjectOfType<BattleModal>();
              return   battleModal.CurtainKey +"_BattleModal";
            case "DraBattlePartyPage":
                var battlePartyPage = FindObjectOfType<DraBattlePartyPage>();
                // During a tutorial battle the party page uses the "Event" entry; otherwise it
                // falls through to its own name.
                if (battlePartyPage.tutorialBattle == true)
                {
                    return "Event";
                }
                break;
        }

        return oriName;
    }


    public struct CurtainSettingData
    {
        public bool Change;
        public bool Show;
        public string Texture;
        public float PixelPerUnit;
    }
}
