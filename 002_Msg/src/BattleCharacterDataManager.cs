/*
 * Downloads a spreadsheet export that is split into sheets and turns it into debug party members
 * keyed by their data ID. DataProcess walks the sheets in order and uses the shared downloadIndex
 * counter to pick a handler. The first sheet fills three name-to-number lookup tables (rarity,
 * character, skill), and the second builds DebugPartyMemberData rows by resolving names through
 * those tables. The lookup tables exist only for one DataProcess call, so both sheets must arrive
 * in the same payload and in that order. GetAllDebugPartyMemberData then hands out the collected
 * members, and each member can render a short label for a debug panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static DraIkuseiEnums;
using UnityEngine;

public class BattleCharacterDataManager : DataConvertBase<BattleCharacterDataManager>
{
    public bool useLog = false;
    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    private Dictionary<int, DebugPartyMemberData> DebugPartyMemberDataDictionary =
        new Dictionary<int, DebugPartyMemberData>();

    /// <summary>
    /// Counts the sheets processed so far. It is never reset, so the sheet number keeps rising
    /// across DataProcess calls.
    /// </summary>
    public int downloadIndex;

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink);
    }

    /// <summary>
    /// Sheets are separated by DataDownloader.DetachString. With sheets A|B|C on a first call, A
    /// goes to the lookup builder, B goes to the member builder, and C is ignored.
    /// </summary>
    public override void DataProcess(string data)
    {
        string[] allData = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);
        Debug.Log("==============================Battle Character Data Manager Data Process====================================");
        var rareDictionary = new Dictionary<string, int>();
        var characterDictionary = new Dictionary<string, int>();
        var skillDictionary = new Dictionary<string, int>();
        
        foreach (var item in allData)
        {
            switch (downloadIndex)
            {
                case 0:
                    setUpStringDictionary(item, ref rareDictionary, ref characterDictionary, ref skillDictionary);
                    break;
                case 1:
                    setUpBattleCharacterData(item, rareDictionary, characterDictionary, skillDictionary);
                    break;
                default:
                    break;
            }

            downloadIndex++;
        }
    }

    /// <summary>
    /// Skips the header line. A row whose first cell is one of the three section markers switches
    /// which table later rows go into, starting with the rarity table. Any other row with a
    /// non-empty second cell adds its first cell mapped to the integer in its second cell. A
    /// duplicate name or a non-numeric value is logged and rethrown, which aborts the whole
    /// DataProcess.
    /// </summary>
    private void setUpStringDictionary(string data, ref Dictionary<string, int> rare, ref Dictionary<string, int> character, ref Dictionary<string, int> skill)
    {
        string[] splitText = data.Replace("\r", "").Split('\n');
        Dictionary<string, int> currentDictionary = rare;
        for (int i = 1; i < splitText.Length; i++)
        {
            string[] row = splitText[i].Split(',');
            switch (row[0])
            {
                case "レーア":
                    currentDictionary = rare;
                    break;
                case "キャラ":
                    currentDictionary = character;
                    break;
                case "スキル":
                    currentDictionary = skill;
                    break;
                default:
                    if (row.Length <= 1 || row[1] == "") continue;
                    try
                    {
                        currentDictionary.Add(row[0], int.Parse(row[1]));
                    }
                    catch (System.Exception)
                    {
                        Debug.Log(row);
                        throw;
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Column layout after the header: 0 is the ID, 1 is the name (also the character lookup key),
    /// 2 is the rarity name, 3 is the level, 4 is the HP bonus, 6–11 are the Str, Vit, Int, End,
    /// Agi and Lck bonuses, 12–16 are skill names and 17–21 are equipment strings. Column 5 is not
    /// read.
    /// </summary>
    private void setUpBattleCharacterData(string data, Dictionary<string, int> rare, Dictionary<string, int> character, Dictionary<string, int> skill)
    {
        string[] splitText = data.Replace("\r", "").Split('\n');
        for (int i = 1; i < splitText.Length; i++)
        {
            string[] row = splitText[i].Split(',');
            
            // These loops run before the try block, so every row needs at least 22 cells. A
            // shorter row, such as a blank last line, throws instead of being skipped.
            var skills = new List<int>();
            // Skill names missing from the skill table are dropped silently, so a member can end
            // up with fewer than five skills.
            for (var index = 12; index < 17; index++)
            {
                if(skill.ContainsKey(row[index]))
                {
                    skills.Add(skill[row[index]]);
                }
            }
            
            // Equipment cells are kept verbatim, empty ones included, so this list always has five
            // entries.
            var equipments = new List<string>();
            for (var index = 17; index < 22; index++)
            {
                equipments.Add(row[index]);
            }
            
            // A bad number, an unknown character or rarity name, or a repeated ID only logs the ID
            // and skips that row.
            try
            {
                DebugPartyMemberDataDictionary.Add(
                    int.Parse(row[0]),
                    new DebugPartyMemberData()
                    {
                        DataID = int.Parse(row[0]),
                        Name = row[1],
                        CharacterID = character[row[1]],
                        Rare = (CardRarity)rare[row[2]],
                        Lv = int.Parse(row[3]),
                        BonusHp = int.Parse(row[4]),
                        BonusStr = int.Parse(row[6]),
                        BonusVit = int.Parse(row[7]),
                        BonusInt = int.Parse(row[8]),
                        BonusEnd = int.Parse(row[9]),
                        BonusAgi = int.Parse(row[10]),
                        BonusLck = int.Parse(row[11]),
                        Skills = skills,
                        Equipments = equipments
                    }    
                );
            }
            catch (System.Exception)
            {
                Debug.Log("error battle debug data : " + row[0]);
                continue;
            }
        }
    }

    /// <summary>
    /// Builds a new list on each call, so callers can change it without touching the stored
    /// dictionary.
    /// </summary>
    public List<DebugPartyMemberData> GetAllDebugPartyMemberData()
    {
        return DebugPartyMemberDataDictionary.Values.ToList();
    }
}

public class DebugPartyMemberData
{
    public int DataID;
    public string Name;
    public CardRarity Rare;
    public int CharacterID;
    public int Lv;
    public int BonusHp;
    public int BonusStr;
    public int BonusVit;
    public int BonusInt;
    public int BonusEnd;
    public int BonusAgi;
    public int BonusLck;
    public List<int> Skills;
    public List<string> Equipments; 

    /// <summary>
    /// The rarity suffix is the enum name's text after its last underscore, or the whole name if it
    /// has none. For ID 7 at level 30 the label is "ID7 ", then the name, then the suffix with no
    /// space before it, then " Lv30".
    /// </summary>
    public string DebugPanelText
    {
        get
        {
            return $"ID{DataID} {Name}{Rare.ToString().Split('_').Last()} Lv{Lv}";
        }
    }
}
