/*
 * Turns the scene's Road- and Masu-tagged objects into a character grid and saves it as CSV text.
 * GetAllBlocksInit groups the objects into rows by equal z, orders the rows by z and each row by
 * x, and records the x range in MinX and MaxX. Print2dData runs only when AllowConverterData is
 * set. It builds one comma-joined line per row: InitDataMark fills the line with X placeholders,
 * and DoAddMapMark overwrites one cell per object. The result is saved under the Resources folder,
 * and Print2dData needs GetAllBlocksInit to have run first for its path, rows and range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using System.Linq;

public class MapDataConverter : MonoBehaviour
{
    public bool AllowConverterData;
    public PoolBehaviour CheckObj;
    [Header("道路とマスをデータ化機能")]
    public string FileName = "OutPut.csv";
    private string OutPutFilePath;

    private List<Transform> AllBlocks;

    /// <summary>
    /// Maps a row index (0 for the smallest z) to that row's objects, sorted by x ascending.
    /// </summary>
    public Dictionary<int, List<Transform>> Main2DCSVData;

    private float MinX;
    private float MaxX;

    public IEnumerator GetAllBlocksInit()
    {
        // Starting at zero keeps 0 inside the range, so a map whose x values are all positive
        // still gets MinX 0.
        MinX = 0.0f;
        MaxX = 0.0f;

        AllBlocks = new List<Transform>();
        Main2DCSVData = new Dictionary<int, List<Transform>>();

        OutPutFilePath = Path.Combine(Application.dataPath, "Resources");

        foreach (var child in GameObject.FindGameObjectsWithTag("Road"))
        {
            AllBlocks.Add(child.transform);
        }
        foreach (var child in GameObject.FindGameObjectsWithTag("Masu"))
        {
            AllBlocks.Add(child.transform);
        }

        var tmpData = new Dictionary<float, List<Transform>>();

        for (int i = 0; i < AllBlocks.Count; i++)
        {
            // Rows are keyed by the exact float z, so objects whose z differs only by rounding end
            // up in separate rows.
            if (!tmpData.ContainsKey(AllBlocks[i].position.z))
            {
                List<Transform> tmp = new List<Transform>();
                tmp.Add(AllBlocks[i]);
                tmpData.Add(AllBlocks[i].position.z, tmp);
            }
            else
            {
                tmpData[AllBlocks[i].position.z].Add(AllBlocks[i]);
            }
        }

        List<float> tmpDataKeyList = tmpData.Keys.ToList();
        tmpDataKeyList.Sort((x, y) => x.CompareTo(y));

        int index = 0;
        foreach (var key in tmpDataKeyList)
        {
            tmpData[key].Sort((x, y) => x.position.x.CompareTo(y.position.x));

            if (tmpData[key].First().position.x <= MinX) MinX = tmpData[key].First().position.x;

            if (tmpData[key].Last().position.x >= MaxX) MaxX = tmpData[key].Last().position.x;

            Main2DCSVData.Add(index, tmpData[key]);
            index++;
        }

        Debug.Log($" ===== MIN X = {MinX} , MAX X = {MaxX}");

        if (AllowConverterData) Print2dData();


        // All the work runs before this single yield, on the coroutine's first step.
        yield return null;
    }

    public void Print2dData()
    {
        Debug.Log("==========================================");

        List<string> DebugData = new List<string>();

        string ResultDebugData = "";

        foreach (var key in Main2DCSVData.Keys)
        {
            InitDataMark(ref DebugData);

            foreach (var blocks in Main2DCSVData[key])
            {
                // Columns count down from MaxX. With MinX -2 and MaxX 3 there are six cells: x 3
                // goes to column 0 and x -2 goes to column 5.
                DoAddMapMark(ref DebugData, (int)Mathf.Abs((blocks.position.x - MaxX)), blocks);

                CheckObj.LoadOrCreate(null).transform.position = blocks.position;
            }

            ResultDebugData += string.Join(",", DebugData.ToArray()) + "\n";

            DebugData.Clear();
        }

        SimpleSaveTextFile.SaveFileBase(Path.Combine(OutPutFilePath, FileName), ResultDebugData, SimpleDirRoot.None, SimpleFileActionTypes.Direct);

        Debug.Log(ResultDebugData);

        Debug.Log("==========================================");

    }

    public void InitDataMark(ref List<string> outPutData)
    {
        // Makes ceil(MaxX) - ceil(MinX) + 1 cells, for example six cells for the range -2 to 3.
        for (var i = (int)Mathf.Ceil(MaxX); i >= (int)Mathf.Ceil(MinX); i--)
        {
            outPutData.Add("X");
        }
    }

    public void DoAddMapMark(ref List<string> outPutData, int index, Transform obj)
    {
        //道路 ＝ - , |
        //マス = E

        string outValue = "";

        // A Masu rotated by 90 or more gets an empty cell, not E. A later object in the same
        // column overwrites an earlier one.
        if (obj.localEulerAngles.y >= 90)
        {
            if (IsRoad(obj))
            {
                outValue = "-";
            }
        }
        else
        {
            if (IsRoad(obj))
            {
                outValue = "|";
            }
            else
            {
                outValue = "E";
            }
        }

        outPutData[index] = outValue;
    }

    public bool IsRoad(Transform obj)
    {
        return obj.CompareTag("Road") ? true : false;
    }
}
