/*
 * Loads guide data from downloaded sections. The first section ever processed holds UI playable
 * animation settings, which are handed to SimpleGuideController. Every later section holds rows of
 * guide data for pages and modals. GetTargetPageOrModalGuideData pairs a row's setting cell with
 * its key pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
/// <summary>
/// ダラガイドデータ管理者（ページのスクリプトに）.
/// </summary>
public class DraGuideDataManager : DataConvertBase<DraGuideDataManager> {
    Dictionary<string, List<string>> GuideUiPlayableDataDic = new Dictionary<string, List<string>>();
    public bool useLog;//ログを出力するかどうか
    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    public int downloadIndex;
    public override System.Collections.IEnumerator LoadData() {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data) {
        string[] eaches = data.Split(new[] { DataDownloader.DetachString }, StringSplitOptions.None);
        foreach (var item in eaches)
        {
            // downloadIndex is not reset in DataProcess, so only the first section across all
            // calls reaches loadGuideAnimationSetting.
            if (downloadIndex == 0)
            {
                loadGuideAnimationSetting(item);
            }
            else
            {
                addPageAndModalData(item);
            }
            downloadIndex++;
        }
    }

    void loadGuideAnimationSetting(string data) {
        string[] rows = data.Split('\n');
        for (int i = 1; i < rows.Length; i++)
        {
            // The whole row is stored, with the key included at position 0; on a repeated key the
            // first row is kept.
            List<string> tempList = rows[i].Split(',').ToList();
            if (!GuideUiPlayableDataDic.ContainsKey(tempList[0]))
            {
                GuideUiPlayableDataDic.Add(tempList[0], tempList);
            }
            else
            {
                Debug.LogError("Same Key =" + tempList[0]);
            }
        }

        // The settings are delivered only if the controller exists at this moment.
        if (SimpleGuideController.Instance)
        {
            SimpleGuideController.Instance.SetupUiPlayableAnimations(GuideUiPlayableDataDic);
        }

    }

    private void addPageAndModalData(string data) {
        var rowArray = data.Split('\n');
        // The first two rows are headers; rows with fewer than two cells, such as blank lines, are
        // skipped.
        for (var i = 2; i < rowArray.Length; i++)
        {
            var elementArray = rowArray[i].Split(',');
            if (elementArray.Length < 2)
            {
                continue;
            }
            var key = elementArray[0];
            var list = new List<KeyValuePair<string, string>>();
            GuideSettingDataDic.Add(key, elementArray[1]);
            // Cells from column 2 form (name, value) pairs until a pair starts with an empty cell,
            // so "Home,S,a,b,c,d,," gives (a,b) and (c,d). A non-empty pair start in the last
            // column has no partner and throws.
            for (int j = 2; j < elementArray.Length; j += 2)
            {
                if (elementArray[j].Length == 0)
                {
                    break;
                }
                list.Add(new KeyValuePair<string, string>(elementArray[j], elementArray[j + 1]));
            }

            GuideDataDic.Add(key, list);
        }
    }

    /// ガイドデータが取得できない場合はnullを返す.
    public GuideDataPack GetTargetPageOrModalGuideData(string targetPageOrModal) {
        // Only GuideDataDic is checked. Any key in it had its setting added earlier in the same
        // row, so the setting lookup finds it.
        if (GuideDataDic.ContainsKey(targetPageOrModal))
        {
            return new GuideDataPack { Setting = GuideSettingDataDic[targetPageOrModal], Keys = GuideDataDic[targetPageOrModal] };
        }

        return null;
    }

    Dictionary<string, List<KeyValuePair<string, string>>> GuideDataDic = new Dictionary<string, List<KeyValuePair<string, string>>>();
    Dictionary<string, string> GuideSettingDataDic = new Dictionary<string, string>();

    public class GuideDataPack
    {
        public string Setting;
        public List<KeyValuePair<string, string>> Keys;
    }
}
