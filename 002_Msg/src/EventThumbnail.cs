/*
 * Builds thumbnail data per event script from CSV rows kept in a static dictionary.
 * InitializeEventThumbnailData must run before GetEventThumbnailData, which throws
 * KeyNotFoundException for an unknown ID. Rows sharing a first column go to one EventThumbnail,
 * and its Add reads the second column as a tag. ADV_BG sets the background ID and ADV_CHAR appends
 * a Character. The WND_ tags throw NotImplementedException, and unrecognized tags are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventThumbnail
{
    /// <summary>
    /// The tags Add accepts. Rows with any other tag are dropped silently.
    /// </summary>
    private readonly HashSet<string> tags;
    public int BgId;
    public List<Character> Characters;

    // 1. CSV から EventScriptID に紐づくサムネイルデータを作る
    public static void InitializeEventThumbnailData(string table)
    {
        // Earlier data is discarded, so each call rebuilds everything from the given table alone.
        eventThumbnailData.Clear();
        eventThumbnailData = new Dictionary<string, EventThumbnail>();

        // Every row is grouped by its first column. Blank lines, including one left by a trailing
        // newline, are skipped; a row with no comma makes Split(',')[1] in Add throw.
        foreach (var row in table.Split('\n'))
        {
            if (string.IsNullOrWhiteSpace(row))
            {
                continue;
            }

            var scriptId = row.Split(',')[0];

            // Rows "S1,ADV_BG,5" and "S1,ADV_CHAR,2,1,Ratio,40" produce one entry with BgId 5 and
            // one character.
            if (eventThumbnailData.TryGetValue(scriptId, out var data))
            {
                data.Add(row);
            }
            else
            {
                eventThumbnailData.Add(scriptId, new EventThumbnail(row));
            }
        }
    }

    /// 2. イベントスクリプトIDからサムネイルデータを取得する
    public static EventThumbnail GetEventThumbnailData(string scriptId)
    {
        if (eventThumbnailData.TryGetValue(scriptId, out var data))
        {
            return data;
        }

        throw new KeyNotFoundException($"{scriptId} is not defined.");
    }

    private static Dictionary<string, EventThumbnail> eventThumbnailData = new Dictionary<string, EventThumbnail>();

    public EventThumbnail(string row)
    {
        tags = new HashSet<string>()
        {
            "ADV_BG",
            "ADV_CHAR",
            "WND_BG",
            "WND_CHAR",
            "WND_ITEM",
        };

        Characters = new List<Character>();
        Add(row);
    }

    // 3. ファイルID, 変更パラメータ, 変更値1, 変更値2, 備考
    public void Add(string row)
    {
        string tag = row.Split(',')[1];

        // The switch covers every tag in the set, so the default branch is never reached.
        if (tags.Contains(tag))
        {
            switch (tag)
            {
                case "ADV_BG":
                    AddAdvBg(row);
                    break;

                case "ADV_CHAR":
                    AddAdvChar(row);
                    break;

                case "WND_BG":
                    throw new System.NotImplementedException(tag);

                case "WND_CHAR":
                    throw new System.NotImplementedException(tag);

                case "WND_ITEM":
                    throw new System.NotImplementedException(tag);

                default:
                    throw new System.InvalidProgramException();
            }
        }
    }

    private void AddAdvBg(string row)
    {
        var cols = row.Split(',');
        // If several ADV_BG rows share a script ID, the last one wins.
        BgId = int.Parse(cols[2]);
    }

    private void AddAdvChar(string row)
    {
        var cols = row.Split(',');
        // Columns 2 to 5 are character ID, face ID, coordinate type and X. The row needs at least
        // six fields.
        Characters.Add(new Character(cols[2], cols[3], cols[4], cols[5]));
    }

    public class Character
    {
        public enum ECoordType
        {
            None,
            Absolute,
            Ratio,
        };

        private readonly HashSet<string> coordTypes;
        public int Id;
        public int FaceId;
        public ECoordType CoordType;
        public int PosX;

        public Character(string id, string faceId, string type, string posX)
        {
            coordTypes = new HashSet<string>()
            {
                "Absolute",
                "Ratio",
            };
            
            Id = int.Parse(id);
            FaceId = int.Parse(faceId);
            // An unknown type is only logged. Construction continues and CoordType becomes None.
            if (!coordTypes.Contains(type))
            {
                Debug.LogError($"EventThumbnail: Type {type} is not defined. (id: {id}, face id: {faceId}, pos x: {posX})");
            }

            CoordType = type switch
            {
                "Absolute" => ECoordType.Absolute,
                "Ratio" => ECoordType.Ratio,
                _ => ECoordType.None,
            };

            // An X that doesn't parse leaves PosX at its default of 0.
            if (int.TryParse(posX, out int x))
            {
                PosX = x;
            }
        }
    }
}
