/*
 * Parses enemy AI sheets into a list of AIListInfo entries and finds the entry that fits a given
 * id. DataProcess splits the downloaded text into sheet chunks. setAIListData turns each chunk
 * into a signal id list plus a table of weighted skill commands and appends it to AICommandDatas
 * in chunk order. HasAIActionState scans that list in the same order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static DraIkuseiEnums;

public class EnemyAIDataManager : DataConvertBase<EnemyAIDataManager>
{
    public bool useLog=false;
    protected const string dataLink = "ENEMY_AI_SHEET_ID";

    public List<EnemyAIList.AIListInfo> AICommandDatas = new List<EnemyAIList.AIListInfo>();
    public int downloadIndex;

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        string[] lineInfo = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);
        for (int i = 0; i < lineInfo.Length; i++)
        {
            string line = lineInfo[i];
            setAIListData(line);
            downloadIndex++;
        }
    }

    /// <summary>
    /// Returns the first entry, in load order, whose CheckIsUsable accepts the id, or null when
    /// none does.
    /// </summary>
    public EnemyAIList.AIListInfo HasAIActionState(int id)
    {
        foreach (EnemyAIList.AIListInfo oneInfo in AICommandDatas)
        {
            if (oneInfo.CheckIsUsable(id))
                return oneInfo;
        }
        return null;
    }

    private void setAIListData(string data)
    {
        // Within a chunk, row 1 lists signal ids from column 1 onward. Rows 0 and 2 are not read,
        // and command rows start at row 3.
        string[] lineInfo = data.Split('\n');

        string[] headInfo = lineInfo[1].Split(',');
        List<int> signalList = new List<int>();
        for (int i = 1; i < headInfo.Length; i++)
        {
            int id = -1;
            // Cells that are not integers are skipped rather than stored.
            if (int.TryParse(headInfo[i], out id))
                signalList.Add(id);
        }

        Dictionary<int, List<EnemyAIList.AICommandInfo>> commandDic = new Dictionary<int, List<EnemyAIList.AICommandInfo>>();
        int saveKey = 0;

        // Command rows end at the first row whose first cell is empty. Each accepted row becomes
        // key 0, 1, 2 … in row order.
        for (int i = 3; i < lineInfo.Length; i++)
        {
            List<EnemyAIList.AICommandInfo> commandList = new List<EnemyAIList.AICommandInfo>();

            string[] commandInfo = lineInfo[i].Split(',');
            if (commandInfo[0].Length == 0)
                break;

            // Cells come in groups of three from column 1: the skill id is at j and the
            // probability at j+2, and the middle cell is unread. For example, "a,101,x,30" yields
            // skill 101 with probability 30. A failed TryParse leaves 0, not the -1 preset.
            for (int j = 1; j < commandInfo.Length; j += 3)
            {
                if (commandInfo[j].Length != 0)
                {
                    int skillId = -1;
                    int.TryParse(commandInfo[j], out skillId);

                    int probability = 0;
                    int.TryParse(commandInfo[j + 2], out probability);

                    commandList.Add(new EnemyAIList.AICommandInfo() { SkillId = skillId, ActionProbability = probability });
                }
            }
            commandDic.Add(saveKey, commandList);
            saveKey++;
        }

        AICommandDatas.Add(new EnemyAIList.AIListInfo(signalList, commandDic));
    }
}
