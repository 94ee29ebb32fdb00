/*
 * Loads gacha probability tables from a downloaded spreadsheet and serves them by key. LoadData
 * hands the download to DataDownloader with AfterDownload as the callback. DataProcess then splits
 * the text into chunks and sends each one to a parser chosen by the running downloadIndex. Chunks
 * 0 to 2 fill the three performance tables keyed by RewardPermutation, chunk 3 fills the table
 * keyed by GachaType, and the getters read them back once filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class GachaPerformanceDataManager : DataConvertBase<GachaPerformanceDataManager>
    {
        #region GachaPerformanceDataManagerメソッド
        public bool useLog;

        protected const string dataLink = "YOUR_SPREADSHEET_ID";
        /// <summary>
        /// Position of the next chunk across every DataProcess call. It is only ever incremented,
        /// so chunks that arrive over several calls still land in order. Chunks past index 3 go to
        /// the warning branch.
        /// </summary>
        public int downloadIndex = 0;
        
        /// <summary>
        /// Each list holds one value per table row, in row order, for that permutation; the MMY and
        /// GMMM tables below have the same shape.
        /// </summary>
        public Dictionary<RewardPermutation, List<float>> MMM_PerformanceProbabilityDictionary = new Dictionary<RewardPermutation, List<float>>();

        public Dictionary<RewardPermutation, List<float>> GMMM_PerformanceProbabilityDictionary = new Dictionary<RewardPermutation, List<float>>();

        public Dictionary<RewardPermutation, List<float>> MMY_PerformanceProbabilityDictionary = new Dictionary<RewardPermutation, List<float>>();

        /// <summary>
        /// One list per GachaType, holding that row's values from column 1 onward.
        /// </summary>
        public Dictionary<GachaType, List<float>> GachaProbabilityDictionary = new Dictionary<GachaType, List<float>>();

        /// <summary>
        /// モノクマガチャ演出抽選取得
        /// </summary>
        public List<float> GetMMMPerformanceProbabilityDic(RewardPermutation permutation)
        {
            // The indexer throws KeyNotFoundException if the permutation is absent, for example
            // before DataProcess has filled the table; the other getters behave the same way.
            return MMM_PerformanceProbabilityDictionary[permutation];
        }

        /// <summary>
        /// 金モノクマガチャ演出抽選取得
        /// </summary>
        public List<float> GetGMMMPerformanceProbabilityDic(RewardPermutation permutation)
        {
            return GMMM_PerformanceProbabilityDictionary[permutation];
        }

        /// <summary>
        /// モノミガチャ演出抽選取得
        /// </summary>
        public List<float> GetMMYPerformanceProbabilityDic(RewardPermutation permutation)
        {
            return MMY_PerformanceProbabilityDictionary[permutation];
        }

        /// <summary>
        /// ガチャ抽選取得
        /// </summary>
        public List<float> GetGachaProbabilityDic(GachaType gachaType)
        {
            return GachaProbabilityDictionary[gachaType];
        }
        #endregion

        public override IEnumerator LoadData()
        {
            yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
        }

        public override void DataProcess(string data)
        {
            // モノクマのガチャ表、金モノクマのガチャ表、モノミガチャ表、それぞれの順に先頭にタグをつけてシート上で指定する仕様になっている
            string[] DataSet = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

            for (int i = 0; i < DataSet.Length; ++i, ++downloadIndex)
            {
                string dataStr= DataSet[i];
                // Picks the parser by the running index rather than by i, so numbering carries on
                // from earlier calls.
                switch (downloadIndex)
                {
                    case 0:
                        SetUpPerformanceProbabilityData(ref MMM_PerformanceProbabilityDictionary, dataStr);

                        break;
                    case 1:
                        SetUpPerformanceProbabilityData(ref GMMM_PerformanceProbabilityDictionary, dataStr);

                        break;
                    case 2:
                        SetUpPerformanceProbabilityData(ref MMY_PerformanceProbabilityDictionary, dataStr);

                        break;
                    case 3:
                        SetupGachaProbabilityDictionary(ref GachaProbabilityDictionary, dataStr);
                        break;
                    default:
                        Debug.LogWarning("GachaPerformanceDataManager： Data Table Out of range" + downloadIndex);
                        break;
                }
            }
        }


        /// <summary>
        /// データセッティング処理
        /// 各キーによって中身が全然違うのでEnum値キャストしてセットしています
        /// </summary>

        private void SetUpPerformanceProbabilityData(ref Dictionary<RewardPermutation, List<float>> dictionary, string data)
        {
            // Parsing with en-US makes '.' the decimal separator whatever culture the device uses.
            CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
            
            string[] splitStr = data.Split('\n');
            var ProbabilityList = new List<List<float>>();

            // Row 0 is a header. Rows whose second column is empty are skipped entirely.
            for (var i = 1; i < splitStr.Length; i++)
            {
                var probabilityInfo = splitStr[i].Split(',');
                if (probabilityInfo[1] == "") continue;
                
                // Column 0 must still parse as an integer, or int.Parse throws.
                var id = int.Parse(probabilityInfo[0]);
                var list = new List<float>();
                // Values start at column 4; columns 1 to 3 are not read as values.
                for (int j = 4; j < probabilityInfo.Length; j++)
                {
                    //改行コードがついている場合は削除
                    if (probabilityInfo[j].Contains("\r"))
                    {
                        probabilityInfo[j] = probabilityInfo[j].TrimEnd('\r');
                    }
                    //スプレッドシートで空白に出来ないので、空白の場合は強制的に０にしています
                    var probability = (probabilityInfo[j] == "") ? 0: float.Parse(probabilityInfo[j].Trim(), cultureInfo);
                    list.Add(probability);

                }
                ProbabilityList.Add(list);


            }
            // Transposes rows into columns: permutation i gets the i-th value of every row. For
            // example, rows [0.1, 0.2, ...] and [0.3, 0.4, ...] give permutation 1 the list [0.2,
            // 0.4]. Every row needs at least eight values, and Add throws on a key already
            // present, so each dictionary can be filled only once.
            for (int i = 0; i < 8; i++)
                dictionary.Add((RewardPermutation)i, ProbabilityList.Select(x => x[i]).ToList());
        }

        private void SetupGachaProbabilityDictionary(ref Dictionary<GachaType,List<float>> dictionary,string data)
        {
            CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
            string[] splitStr= data.Split('\n');
            for(int i = 1;i < splitStr.Length; i++)
            {
                string[] splitedInfo = splitStr[i].Split(',');
                List<float> probabilityList=new List<float>();
                for(int j = 1; j < splitedInfo.Length; j++)
                {
                    //改行コードがついている場合は削除
                    if (splitedInfo[j].Contains("\r"))
                    {
                        splitedInfo[j] = splitedInfo[j].TrimEnd('\r');
                    }

                    //スプレッドシートで空白に出来ないので、空白の場合は強制的に０にしています
                    var probability = (splitedInfo[j] == "") ? 0 : float.Parse(splitedInfo[j].Trim(), cultureInfo);
                    probabilityList.Add(probability);
                }
                // Row i maps to GachaType i-1 because row 0 is the header.
                dictionary.Add((GachaType)(i-1),probabilityList);
                

            }
        }

    }//class
}
