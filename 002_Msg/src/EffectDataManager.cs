/*
 * Parses particle effect definitions from the first downloaded section into ParticleData keyed by
 * id, plus a cache mapping names to ids. Later sections are only logged as warnings. Lookups by id
 * throw for unknown ids, while lookups by name return null when the name or its id is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EffectDataManager : DataConvertBase<EffectDataManager>
{
    public bool useLog;//ログを出力するかどうか
    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    public int downloadIndex;

    /// <summary>
    /// Filled by setUpEffectData; ids must be unique, since a repeat makes Dictionary.Add throw.
    /// </summary>
    public Dictionary<int, EffectData.ParticleData> ParticleDataDictionary = new Dictionary<int, EffectData.ParticleData>();
    /// <summary>
    /// Keys are the raw, untrimmed name cells, so a name lookup must match the cell as written even
    /// though ParticleData.Name is trimmed.
    /// </summary>
    public Dictionary<string, int> ParticleDataNameToIntCache = new Dictionary<string, int>();

    public EffectData.ParticleData GetParticleDataByParticleId(int id)
    {
        // The indexer throws KeyNotFoundException for an unknown id instead of returning null.
        return ParticleDataDictionary[id];
    }

    public EffectData.ParticleData GetParticleDataByParticleName(string particleName)
    {
        if (ParticleDataNameToIntCache.ContainsKey(particleName) && ParticleDataDictionary.ContainsKey(ParticleDataNameToIntCache[particleName]))
        {
            return ParticleDataDictionary[ParticleDataNameToIntCache[particleName]];
        }
        else
        {
            return null;
        }
    }

    public override System.Collections.IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        string[] eaches = data.Split(new[] { DataDownloader.DetachString }, StringSplitOptions.None);
        foreach (var item in eaches)
        {
            // downloadIndex persists on the instance, so only the first section across all
            // DataProcess calls is parsed.
            if (downloadIndex == 0)
            {
                setUpEffectData(item);//パーティクルデータを設定
            }
            else
            {
                Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex.ToString());
            }
            downloadIndex++;
        }
    }

    void setUpEffectData(string data)
    {
        System.Globalization.CultureInfo specificCulture =
               System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

        string[] rowDatas = data.Split('\n');
        // Row 0 is a header and no later row is skipped. Every later line, including a blank one
        // left by a trailing newline, needs an integer id and at least twelve cells, or parsing
        // throws.
        for (int i = 1; i < rowDatas.Length; i++)
        {
            string[] elements = rowDatas[i].Split(',');

            int id = int.Parse(elements[0]);

            // An empty lifetime cell becomes -1. Other empty cells fall back to 30 FPS, a grid of
            // 0, Vector3.one scales and prototype 0, and floats use en-US so "." is the decimal
            // point.
            float lifeTime = elements[4].Length > 0 ? float.Parse(elements[4], specificCulture) : -1f;

            List<int> tempSubParticleIdList = new List<int>();

            // Column 11 lists sub-particle ids separated by '/': "3/5/8" gives [3, 5, 8], "7"
            // gives [7], and a blank cell gives an empty list.
            if (elements[11].Trim().Length > 0)
            {
                if (elements[11].Contains('/'))
                {
                    tempSubParticleIdList = elements[11].Split('/').Select(item => int.Parse(item)).ToList();
                }
                else
                {
                    tempSubParticleIdList = new List<int>() { int.Parse(elements[11].Trim()) };
                }
            }

            ParticleDataDictionary.Add(id,
                                       new EffectData.ParticleData
                                       {
                                           Id = id,
                                           Name = elements[1].Trim(),
                                           MaterialName = elements[2].Trim(),
                                           TextureName = elements[3].Trim(),
                                           LifeTime = lifeTime,
                                           FPS = elements[5].Length > 0 ? float.Parse(elements[5], specificCulture) : 30,
                                           Grid_X = elements[6].Length > 0 ? int.Parse(elements[6]) : 0,
                                           Grid_Y = elements[7].Length > 0 ? int.Parse(elements[7]) : 0,
                                           Scale_Transform = elements[8].Length > 0 ? DataParameterConverter.ConverType<Vector3>(DataParameterConverter.DataType.Vector3, elements[8], Vector3.one) : Vector3.one,
                                           Scale_Particle = elements[9].Length > 0 ? DataParameterConverter.ConverType<Vector3>(DataParameterConverter.DataType.Vector3, elements[9], Vector3.one) : Vector3.one,
                                           Prototype = elements[10].Length > 0 ? int.Parse(elements[10]) : 0,
                                           SubParticleIdList = tempSubParticleIdList
                                       });
            // On a repeated name the first id stays cached and the later one is only logged; its
            // ParticleData is still stored by id.
            if (!ParticleDataNameToIntCache.ContainsKey(elements[1]))
            {
                ParticleDataNameToIntCache.Add(elements[1], id);
            }
            else
            {
                Debug.Log("Error Data =" + id);
            }
        }
    }
}
