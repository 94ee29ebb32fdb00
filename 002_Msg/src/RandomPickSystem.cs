/*
 * Runs a slot-machine style picker. SetPickedDataByParam stores the parameters, shuffles the
 * entries when WantRandomPick is set, and places one pooled slot per entry. StartPick starts a
 * coroutine that moves a set of highlighted slot indexes one step per interval until StopPick sets
 * isStopPick. After the stop, the final indexes come from SpecifiedResults topped up from the last
 * highlights and random slots, or from the last highlights alone. They are shuffled, and their
 * texts are appended to pickedResult, which GetPickResult returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RandomPickSystem : MonoBehaviour
{
    public PoolBehaviour SlotBaseObj;

    [Header("=====【 Option 】=====")]
    public float RandomPickInterval = 0.25f;
    /// <summary>
    /// Filled in PickDatas order, so slot i shows PickDatas[i] and indexes into both lists match.
    /// </summary>
    public List<RandomPickInfo> AllSlots = new List<RandomPickInfo>();

    [Header("=====【 Monitor 】=====")]
    [Space(10)]
    public bool isStopPick = false;

    [Header("=====【 Layout position 】=====")]
    [Space(10)]
    public List<RectTransform> SlotLayoutPosList = new List<RectTransform>();

    private RandomPickParam randomPickParam;

    /// <summary>
    /// 隨機選擇(Dead or random)資料設定
    /// </summary>
    /// <param name="_randomPickParam"></param>
    public void SetPickedDataByParam(RandomPickParam _randomPickParam)
    {
        randomPickParam = _randomPickParam;

        if (randomPickParam.WantRandomPick)
        {
            // Ordering by fresh Guids gives a random order. The new list replaces PickDatas on the
            // param object itself, so its holder also sees the shuffled order.
            randomPickParam.PickDatas = randomPickParam.PickDatas
                .OrderBy(item => Guid.NewGuid())
                .ToList();

        }

        SetPickSlotInfo();
    }

    private void SetPickSlotInfo()
    {
        List<PickData> pickDatas = randomPickParam.PickDatas;
        var mode = randomPickParam.Mode;

        // 依隨機選單數量設置需要的本數。
        for (int i = 0; i < pickDatas.Count; i++)
        {
            // 從物件池建立 Slot 物件
            var obj = SlotBaseObj.LoadOrCreate();
            // 設定位置
            obj.transform.rectTransform().anchoredPosition = SlotLayoutPosList[i].anchoredPosition;
            // 設定父物件
            obj.transform.SetParent(SlotLayoutPosList[i]);

            // 取得slot 資訊
            RandomPickInfo SlotInfo = obj.GetComponent<RandomPickInfo>();

            // 依建立順序將隨機文字掛到每個slot上。
            SlotInfo.Texts.ToList().ForEach(x => x.text = pickDatas[i].Text);
            // Init leaves the texts set above untouched, and icons are applied after it.
            SlotInfo.Init(mode);

            // 若有Icon也要一併設定進去。
            if (pickDatas[i].Sprite != null)
            {
                SlotInfo.SetIcon(pickDatas[i].Sprite);
            }

            // 塞到 Slot 主要名單內
            AllSlots.Add(SlotInfo);
        }
    }

    /// <summary>
    /// 開始隨機。
    /// </summary>
    public void StartPick()
    {
        // 隨機選單場內背景音樂。
        AudioSystem.SetAroundBgm("DRA_SE_035_2");
        AudioSystem.PlayAroundBgm();
        // Cleared before the coroutine starts, so an earlier stop does not end the new run at
        // once.
        isStopPick = false;
        StartCoroutine(StartRandomPick());
    }

    private System.Collections.IEnumerator StartRandomPick()
    {
        var pickDatas = randomPickParam.PickDatas;
        var pickAmout = randomPickParam.WantPickAmount;

        var haveSpecifiedResult = randomPickParam.SpecifiedResults.Count > 0;

        //前一次反白的編號索引。
        pickedIndexs.Clear();
        // 設定等待多少影格
        var waitCount = Mathf.Max(1, (int)(RandomPickInterval * Application.targetFrameRate));

        // waitCount turns the interval into frames: 0.25 s at a targetFrameRate of 60 gives 15,
        // and a targetFrameRate of -1 gives 0, which is raised to 1. isStopPick is checked only
        // between steps, so a stop takes effect after the current wait.
        while (!isStopPick)
        {
            // 開始跑動
            RandomPickPerformantion(pickDatas, pickAmout);
            for (int i = 0; i < waitCount; i++)
            {
                yield return null;
            }
        }

        var finalPickIndex = new List<int>();

        if (haveSpecifiedResult)
        {
            finalPickIndex = GetSpecifiedResultFromPickDatasAndFillTheVacancy(pickDatas);


        }
        else
        {
            finalPickIndex = pickedIndexs.ToList();


        }
        // Both sources yield a new list, which is shuffled before it reaches the result.
        finalPickIndex = finalPickIndex.OrderBy(item => Guid.NewGuid()).ToList();

        //選定停止，設定選到的結果。
        SetPickResultAndHighlightPickedSlot(pickDatas, finalPickIndex);
      
    }

    /// <summary>
    /// 現行網路尚未制定完成，如果發現塞入錯誤數量的指定抽選結果，那麼就動態從現有的抽選塞入或再隨機塞滿指定結果Index。
    /// </summary>
    /// <param name="pickDatas"></param>
    /// <returns></returns>
    private List<int> GetSpecifiedResultFromPickDatasAndFillTheVacancy(List<PickData> pickDatas)
    {
        var reinforceResult = new List<int>();
        var targetAmout = randomPickParam.WantPickAmount;
        var allTargetResult = randomPickParam.SpecifiedResults;
        var needTargetCount = randomPickParam.SpecifiedResults.Count;

        //塞入本次挑到的指定抽選。
        for (int i = 0; i < needTargetCount; i++)
        {
            // Each specified text maps to the first PickData with an equal Text. Texts that match
            // nothing add nothing, and a text listed twice adds its index twice.
            var currentTargetResult = allTargetResult[i];
            foreach (var pickData in pickDatas)
            {
                if (pickData.Text != currentTargetResult) continue;

                var pickLocalIndex = pickDatas.IndexOf(pickData);
                reinforceResult.Add(pickLocalIndex);
                break;
            }
        }

        // Matches that already reach or exceed WantPickAmount are returned untrimmed. Example:
        // with an amount of 3, one match at index 2 and last highlights [4,0,2], 4 and then 0 are
        // added, giving [2,4,0], and the random fill does nothing.
        if (reinforceResult.Count < targetAmout)
        {

            //第二部分：單就需求指定結果與順序一致，那麼從前次停止的跟著補滿。
            //有殘次指定，但次序需求一致的補充。
            for (int i = 0; i < pickedIndexs.Count; i++)
            {
                if (reinforceResult.Contains(pickedIndexs[i]))
                {
                    continue;
                }

                reinforceResult.Add(pickedIndexs[i]);

                if (reinforceResult.Count == targetAmout)
                {
                    break;
                }
            }

            //第三部分：仍未滿足補滿，那麼隨機塞指定結果或隨機補滿ataget。
            var shuffleList = AllSlots.ToList();
            //有殘次指定，或是沒有指定，或是隨機抽選。
            while (reinforceResult.Count < targetAmout)
            {
                //隨機抽選指定補滿。
                int startIndex = UnityEngine.Random.Range(0, shuffleList.Count);
                // A random slot from the copy is mapped back to its AllSlots index, and indexes
                // already chosen are skipped and drawn again.
                var rdmTakeOne = shuffleList[startIndex];
                var localIndex = AllSlots.IndexOf(rdmTakeOne);

                if (!reinforceResult.Contains(localIndex))
                {
                    reinforceResult.Add(localIndex);

                    if (reinforceResult.Count == targetAmout)
                    {
                        break;
                    }
                }
            }
        }

        return reinforceResult;
    }


    private void RandomPickPerformantion(List<PickData> pickDatas, int pickAmount)
    {
        if (pickedIndexs.Count == 0)
        {
            // The first step of a run draws WantPickAmount distinct random slots, drawing again
            // for any index already taken.
            for (int i = 0; i < pickAmount; i ++)
            {
                int startIndex = UnityEngine.Random.Range(0, AllSlots.Count);
                while (pickedIndexs.Contains(startIndex))
                {
                    startIndex = UnityEngine.Random.Range(0, AllSlots.Count);
                    if (!pickedIndexs.Contains(startIndex))
                    {
                        break;
                    }
                }
                pickedIndexs.Add(startIndex);
            }
        }
        else
        {
            // Later steps move every highlight one slot forward with wrap-around, so 5 slots turn
            // [3,4] into [4,0]. Equal shifts keep the indexes distinct.
            for (int i = 0; i < pickedIndexs.Count; i ++)
            {
                var shift = pickedIndexs[i];
                shift++;
                if (shift >= AllSlots.Count)
                {
                    shift = 0;
                }
                pickedIndexs[i] = shift;
            }
        }

        // 先關閉所有 slot 的選取效果。
        AllSlots.ForEach(x => x.ResetCardIcon());
        // 打開目前 index 的選取效果。
        foreach (var pickedIndex in pickedIndexs)
        {
            AllSlots[pickedIndex].SetHightLightImg();
        }
    }

    /// <summary>
    /// Texts are appended in the shuffled finalPickIndexs order, so the result order is random
    /// rather than slot order.
    /// </summary>
    private void SetPickResultAndHighlightPickedSlot(List<PickData> pickDatas, List<int> finalPickIndexs) 
    {
        // 先關閉所有 slot 的選取效果。
        AllSlots.ForEach(x => x.ResetCardIcon());
        // 打開目前 index 的選取效果。
        foreach (var pickedIndex in finalPickIndexs)
        {
            pickedResult.Add(pickDatas[pickedIndex].Text);
            AllSlots[pickedIndex].PlayOnSelectAnimation();
        }
    }

    /// <summary>
    /// 取得抽選結果。
    /// </summary>
    public List<string> GetPickResult()
    {
        // Returns the live list, not a copy, and it gains texts only once the coroutine notices
        // the stop.
        return pickedResult;
    }

    /// <summary>
    /// 使用按鈕停止抽選。
    /// </summary>
    public void StopPick()
    {
        // 停掉場內背景音樂。
        AudioSystem.PauseAroundBgm();
        // Only sets the flag, and the running coroutine reacts after its current frame wait ends.
        isStopPick = true;
    }


    List<int> pickedIndexs = new List<int>();
    List<string> pickedResult = new List<string>();
    [Serializable]
    public class RandomPickParam
    {
        public bool WantRandomPick;

        public DraIkuseiEnums.RandomPickerMode Mode; //Select style

        /// <summary>
        /// Sets both how many slots are highlighted per step and how many results are wanted.
        /// </summary>
        public int WantPickAmount = 1; //wanted want pick amount.

        public List<PickData> PickDatas = new List<PickData>();

        public List<string> SpecifiedResults = new List<string>();
    }

    public class PickData
    {
        public string Text = "";
        public Sprite Sprite = null;
    }

}
