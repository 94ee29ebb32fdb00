/*
 * Fills a battle confirmation panel with mission texts, star icons and a sorted list of item
 * buttons. SetMissionInfo is a coroutine: it writes each mission text, builds item buttons from
 * the ItemInfo pool, sets their vertical navigation and stores them in ItemButtonList, then sets
 * each mission's star in turn. With animationShow, stars first show the earlier clear state and
 * switch to the current one at half-second steps; without it, each step waits one frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleConfirmInfo : MonoBehaviour
{
    public PoolBehaviour ItemInfo;
    public Sprite blackStar;
    public Sprite Star;
    public Sprite[] ItemIcon;
    public MissionConfirmInfo[] missionInfo;
    public Button lastItemInfo;

    public List<Button> ItemButtonList;
    
    public IEnumerator SetMissionInfo(LevelMissionData data, bool animationShow)
    {
        // data.missionMessages must hold at least as many entries as missionInfo, since both are
        // read by the same index here and in the star loop below.
        for (int i = 0; i < missionInfo.Length; i++)
        {
            missionInfo[i].missionText.text = data.missionMessages[i].missionText;
            if (!animationShow)
                continue;
            if (data.missionMessages[i].oriClear)
                missionInfo[i].star.sprite = Star;
            else
                missionInfo[i].star.sprite = blackStar;
        }
        
        var buttonList = new List<Button>();
        
        var sortedItemList = GetSorttedItemList(data.ItemNameIconIndex);
        for (int i = 0; i < sortedItemList.Count; i++)
        {
            var newObj = ItemInfo.LoadOrCreate(null);
            TextMeshProUGUI tmpro = newObj.GetComponentInChildren<TextMeshProUGUI>();
            // The item's value picks its icon, so ItemIcon needs an entry for each value the sort
            // keeps, 0 to 3.
            newObj.transform.GetChild(0).GetComponent<Image>().sprite = ItemIcon[sortedItemList.ElementAt(i).Value];
            tmpro.text = sortedItemList.ElementAt(i).Key;
            Button button = newObj.GetComponent<Button>();
            
            buttonList.Add(button);
        }
        
        ItemButtonList = buttonList;
        
        ListButtonNavigationSetter.SettingVerticalNavigation(ItemButtonList);
        

        for (int i = 0; i < missionInfo.Length; i++)
        {
            if (animationShow)
            {
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                yield return null;
            }

            if (data.missionMessages[i].clear)
                missionInfo[i].star.sprite = Star;
            else
                missionInfo[i].star.sprite = blackStar;
        }

        if (animationShow)
            yield return new WaitForSeconds(0.5f);
    }
    
    /// <summary>
    /// Orders items by value 2, 1, 3, then 0, keeping input order within each group; for values [0,
    /// 3, 2, 1] the result is [2, 1, 3, 0]. Entries with any other value are left out.
    /// </summary>
    private List<KeyValuePair<string, int>> GetSorttedItemList(List<KeyValuePair<string, int>> oriList)
    {
        List<KeyValuePair<string, int>> sortedList = new List<KeyValuePair<string, int>>();

        List<KeyValuePair<string, int>> specialList = oriList.Where(i => i.Value == 2).ToList();
        List<KeyValuePair<string, int>> rareList = oriList.Where(i => i.Value == 1).ToList();
        List<KeyValuePair<string, int>> unionList = oriList.Where(i => i.Value == 3).ToList();
        List<KeyValuePair<string, int>> normalList = oriList.Where(i => i.Value == 0).ToList();

        sortedList = specialList.Concat(rareList).Concat(unionList).Concat(normalList).ToList();
        return sortedList;
    }

    [Serializable]
    public class MissionConfirmInfo
    {
        public TextMeshProUGUI missionText;
        public Image star;
    }
}
