using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Playables;
using System.Linq;
using System.Globalization;
using Cinemachine;

namespace DraVending
{
    public class DraGachaMachinePlayableDirectorManager : MonoBehaviour
    {
        public bool IsShowLog;
        public bool IsPause;
        public bool isEnd;
        public GachaType GachaType;

        public List<PlayableDirector> One_PerformanceList;
        public List<PlayableDirector> Ten_PerformanceList;

        public PlayableDirector CurrentPlayableDirector;
        public int CurrentPerformanceIndex;
        public List<float> currentProbalility;
        public List<Reward> RewardDataList;
        public int turnCount;
        public int CurrentShowRewardIndex;

        // 演出2倍镜具获得！
        public int[] LucklyID;
        public bool IsLucky;

        //DRA 增加ケモノ演出
        public DraGachaMachineCapsuleColorManager CapsuleColorManager;
        public DraGachaMachineCapsuleLightEffectManager CapsuleLightEffectManager;
        public DraGachaMachineTimelineShowRewardManager ShowRewardManager;


        //Div演出ID
        public int VellalixIndex = 8;

        public bool IsVellalix;

        public PlayableDirector VellalixDirector;
        public PlayableDirector ShowCardDirector;

        //DRA 【ガシャモデル】
        [Header("Gacha Model")]
        public GameObject CommonLightModel;
        public GameObject BrokenLightModel;

        //DRA Machn演出の終わりを伝える【Reset Director】
        [Space(15)][Header("=====【Reset Director】======")]
        public PlayableDirector ResetDirector;

        public void Start()
        {
        }
        #region === 当たった時の演出アニメーション===

        public void ResetPlayableDirector()
        {
            isEnd = false;
            IsPause = false;
            IsVellalix = false;
            CurrentShowRewardIndex = 0;
            CurrentPlayableDirector = null;
        }

        /// <summary>
        /// 抽出された報酬のリストから算出された対応する演出IDは
        /// ガシャマシンから受信された、演出したいタイプなどの情報は
        /// 【SetReward】に入る
        /// </summary>
        /// <param name="rewardDataList">リプレイされたカードIDのリスト</param>
        /// <param name="gachaType">モノマシーン→薄茶色
        /// モノ矢印→白
        /// 金のモノマシーン→薄金
        /// どうぶつ→白
        /// </param>
        public void SetReward(List<Reward> rewardDataList, GachaType gachaType)
        {
            ResetPlayableDirector();
            GachaType = gachaType;
            this.RewardDataList = rewardDataList;
            turnCount = rewardDataList.Count;

            RewardPermutation theTopPermutation = GachaCardAndPresentManager.Instance.GetTheTopPermutation(rewardDataList);
            //「performanceProbabilityData」itemから演出確率のリストを受け取る
            switch (gachaType)
            {
                case GachaType.monoYasine:                    
                    currentProbalility = DataConvertBase<GachaPerformanceDataManager>.Instance.GetMMYPerformanceProbabilityDic(theTopPermutation);
                    break;

                case GachaType.monoMachine:                    
                    currentProbalility = DataConvertBase<GachaPerformanceDataManager>.Instance.GetMMMPerformanceProbabilityDic(theTopPermutation);
                    break;

                case GachaType.glodMonoMachine:                    
                    currentProbalility = DataConvertBase<GachaPerformanceDataManager>.Instance.GetGMMMPerformanceProbabilityDic(theTopPermutation);
                    break;
            }

            //Div演出を表示するかどうか

            CurrentPerformanceIndex = ProbabilityRandom(currentProbalility);
            // Vellalix is only possible on monoYasine, and it compares the one-based performance ID
            // (index + 1) with VellalixIndex, so the default of 8 means list index 7.
            IsVellalix = this.GachaType == GachaType.monoYasine && CurrentPerformanceIndex + 1 == VellalixIndex;


            var performanceID = CurrentPerformanceIndex + 1;
            // LucklyID holds one-based performance IDs, the same numbering as performanceID, not
            // list indices.
            var isLucky = LucklyID.ToList().FindAll(x => x == performanceID).Count > 0;

            //20201126 v3.12 演出2倍の対応
            bool isMatch = isLucky || IsLucky;
            //ShowRewardList全部反映
            ShowRewardManager.SetShowRewardList(rewardDataList);

            //この演出IDで、カプセル色情報の幾つかのパターンをランダム
            //【SetAllCapSuleColor】に入れる
            CapsuleColorManager.SetAllCapSuleColor(rewardDataList, CurrentPerformanceIndex, gachaType, isMatch, IsVellalix);
            
            //DRA カプセルのライトを設定
            CapsuleLightEffectManager.SetupAllCupsuleLight(rewardDataList, gachaType, isMatch, IsVellalix);


            // Exactly 10 rewards selects the ten-draw timeline. Any other count uses the
            // single-draw list, and both lists are indexed by the drawn performance index.
            if (turnCount == 10)
                CurrentPlayableDirector = Ten_PerformanceList[CurrentPerformanceIndex];
            else
                CurrentPlayableDirector = One_PerformanceList[CurrentPerformanceIndex];
            Debug.Log("【Gacha】 CurrentPerformance ID = " + (CurrentPerformanceIndex + 1));
            // Playing sets isEnd once the director has stopped and nothing holds IsPause.
            StartCoroutine(Playing());
        }

        IEnumerator Playing()
        {
            CurrentPlayableDirector.gameObject.SetActive(true);
            CurrentPlayableDirector.Play();
            // The wait also needs IsPause to be false. A director paused for the Vellalix or card
            // scene is not Playing, and without this check the wait would end early and hide it.
            yield return new WaitUntil(() => CurrentPlayableDirector.state != PlayState.Playing && !IsPause);
            CurrentPlayableDirector.gameObject.SetActive(false);
            isEnd = true;

        }

        /// <summary>
        /// 報酬表示モーダルに移動するFunction
        /// </summary>
        /// <param name="delayTime">Delay Time</param>
        /// <returns></returns>
        public IEnumerator Skip(float delayTime = 0f)
        {
            // Any nonzero delayTime waits a fixed 0.5 seconds, so the length of the value passed
            // has no effect.
            if (delayTime != 0)
            {
                yield return new WaitForSeconds(0.5f);
            }

            isEnd = true;
            yield return new WaitForSeconds(0.5f);

            // The director is only paused while it is still active in the hierarchy.
            if (this.CurrentPlayableDirector.gameObject.activeInHierarchy)
            {
                this.CurrentPlayableDirector.Pause();
            }

            // 在一些演出动画中会占用大量性能，无法第一时间关闭，需要在动画关闭是进行部分重置动画
            ResetDirector.Play();
        }
        #endregion

        #region === Check Vellalix===
        public void CheckVellalix()
        {
            // This runs from the timeline while CurrentShowRewardIndex points at the capsule being
            // shown, so it must stay below RewardDataList.Count.
            var currentRewardData = RewardDataList[CurrentShowRewardIndex];

            // Present rewards have no character, so they use "-1" as the card ID instead of a
            // character lookup.
            string cardId = currentRewardData.Rarity == RewardType.REWARD_PRESENT || currentRewardData.Rarity == RewardType.REWARD_PRESENT_RARITY ?
                            "-1" : DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(currentRewardData.RewardID).SpriteId;

            RewardPermutation rewardPermutation = GachaCardAndPresentManager.Instance.ConvertRewardTypeToPermutation(currentRewardData.Rarity, cardId, currentRewardData.WakuCardID);

            Debug.Log("【Gacha】 IsVellalix = " + IsVellalix);
            Debug.Log("【Gacha】 Index = " + CurrentShowRewardIndex);
            Debug.Log("【Gacha】 Rarity = " + RewardDataList[CurrentShowRewardIndex].Rarity);
            // The Vellalix scene only plays when this draw picked the Vellalix performance and this
            // capsule ranks REWARD_CARD_S or higher.
            if (IsVellalix && rewardPermutation >= RewardPermutation.REWARD_CARD_S)
            {
                Debug.Log("【Gacha】 Vellalix Show !!");
                VellalixShow();
            }
            Debug.Log("==================");
        }

        /// <summary>
        /// 用意 one glod Capsule  ( ケモノ演出が開始 ！)
        /// </summary>
        void VellalixShow()
        {
            // Setting IsPause before pausing keeps the Playing coroutine waiting while the
            // director is stopped. VellalixEnd clears it.
            IsPause = true;
            CurrentPlayableDirector.Pause();
            VellalixDirector.gameObject.SetActive(true);
            VellalixDirector.Play();
        }
        #endregion

        #region === Usami段階 ===

        /// <summary>
        /// ケモノ演出完了後（Showリワードはサポートされていないため）はメダルの演出
        /// ケモノ演出は【按下步骤】を再生する
        /// </summary>
        public void VellalixEnd()
        {
            // VellalixEnd only acts on monoYasine, the only type that can set IsVellalix.
            if (GachaType != GachaType.monoYasine)
                return;
            //按下步骤が続いて再生する
            CurrentPlayableDirector.Play();
            VellalixDirector.gameObject.SetActive(false);
            IsPause = false;
        }

        /// <summary>
        /// カプルを虹色に演出
        /// </summary>
        public void VellalixChangeCapsuleToGold()
        {
            if (GachaType != GachaType.monoYasine)
                return;
            CapsuleColorManager.SetOpenCupsuleToRainbow(CurrentShowRewardIndex);
        }

        /// <summary>
        /// 报酬10连抽，带有特殊演出后，展示特殊报酬
        /// </summary>
        public void VellalixShowCard()
        {
            if (turnCount == 10 && IsVellalix)
            {
                ShowCardDirector.gameObject.SetActive(true);
                ShowCardDirector.Play();
            }
        }
        #endregion

        #region === Cupsule ===

        public void VellalixCanPlayNextCupsule()
        {

            // The timeline can call this after the last reward has been counted, and this guard
            // stops the list from being read past its end.
            if (CurrentShowRewardIndex >= turnCount) return;
            Debug.Log("【Gacha】 after Index = " + CurrentShowRewardIndex);
            var currentRewardData = RewardDataList[CurrentShowRewardIndex];
            string cardId = currentRewardData.Rarity == RewardType.REWARD_PRESENT || currentRewardData.Rarity == RewardType.REWARD_PRESENT_RARITY ? "-1" : DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(currentRewardData.RewardID).SpriteId;

            RewardPermutation rewardPermutation = GachaCardAndPresentManager.Instance.ConvertRewardTypeToPermutation(currentRewardData.Rarity, cardId, currentRewardData.WakuCardID);

            // On a ten-draw Vellalix, the main timeline pauses at every capsule of REWARD_CARD_S or higher until
            // ShowCardDirector has stopped.
            if (turnCount == 10 && IsVellalix && rewardPermutation >= RewardPermutation.REWARD_CARD_S)
            {
                IsPause = true;
                CurrentPlayableDirector.Pause();
                StartCoroutine(WaitShowCardEndAndResume());
            }
        }

        IEnumerator WaitShowCardEndAndResume()
        {
            yield return new WaitUntil(() => ShowCardDirector.state != PlayState.Playing);
            IsPause = false;
            CurrentPlayableDirector.Play();
        }

        /// <summary>
        /// ライトの演出を設定する&カプセル4つの色を設定する感じ
        /// </summary>
        /// <param name="director"></param>
        public void SetCapsuleColorAndOpenLight(PlayableDirector director)
        {
            CapsuleLightEffectManager.SetCapsuleOpenLight(director, CurrentShowRewardIndex);
            Debug.Log("【Gacha】 OpenLight Index = " + CurrentShowRewardIndex);
            CapsuleColorManager.SetOpenCupsuleColor(CurrentShowRewardIndex);
        }
        #endregion

        #region === 报酬动画处理 ===
        /// <summary>
        /// 報酬表示を次の报酬へ切り替え
        /// 【SetNextReward】  報酬表記のタイミングを設定する
        /// </summary>
        public void SetupNextReward()
        {
            ShowRewardManager.SetNextReward(CurrentShowRewardIndex);
        }

        /// <summary>
        ///各报酬演出SE序列
        /// </summary>
        public void PlayShowRewardSe()
        {
            ShowRewardManager.PlayShowRewardSe(CurrentShowRewardIndex);
        }

        public void ResetGachaModel()
        {
            if (IsShowLog)
            {
                Debug.Log((CurrentShowRewardIndex + 1) + "/" + turnCount);
            }

            // Only the last reward, where index + 1 equals turnCount, goes on to reset the model
            // and skip to results. Earlier capsules return here.
            if (CurrentShowRewardIndex + 1 < turnCount) return;

            if (IsShowLog)
            {
                Debug.Log("【Gacha】 Fixed Gacha ");
            }
            // monoYasine keeps its current light models. Other types switch back to the unbroken
            // light model.
            if (GachaType != GachaType.monoYasine)
            {
                CommonLightModel.SetActive(true);
                BrokenLightModel.SetActive(false);
            }
            StartCoroutine(Skip(2f));
        }

        /// <summary>
        /// This Function Use For timeline
        /// </summary>
        public void ShowRewardDone()
        {
            // Timeline signal that moves every index-based step on to the next reward. It must
            // fire once per capsule.
            CurrentShowRewardIndex++;
        }
        #endregion

        #region === 数值概率算法 ===
        /// <summary>
        /// 以高概率的机率选择发射哪种演出ID
        /// IDとIndexの変換を注意
        /// </summary>
        /// <param name="prList"></param>
        /// <returns></returns>
        public int ProbabilityRandom(List<float> prList)
        {
            // Returns a zero-based index into prList. Callers add 1 to get the performance ID.
            int result = 0;
            float sum = 0f;

            prList.ForEach(x => sum += x);

            // If the weights add up to less than 100, the shortfall replaces the first zero entry.
            // This changes the caller's list in place, and the list is left as it is when there is
            // no zero or the sum is approximately 100.
            var n = 100 - sum;
            var zeroIndex = prList.IndexOf(0);
            if (n > 0 && !Mathf.Approximately(sum, 100) && zeroIndex >= 0)
            {
                prList[zeroIndex] = n;
            }

            // The weights are scaled to integers using the decimal places of the smallest positive weight.
            // With a minimum of 0.25, the multiplier is 10^2 = 100, so 0.25 becomes 25.
            float multiple = Mathf.Pow(10, GetMultiple(prList.Where(x => x > 0).DefaultIfEmpty(0).Min()));
            List<int> jList = prList.Select(x => (int)(x * multiple)).ToList();

            int bonus = 0;
            // iList holds running totals. For example, weights 30, 50, 20 give 30, 80, 100, and a
            // roll of 81 to 100 picks index 2.
            List<int> iList = jList.Select(x => { return bonus += x; }).ToList();
            // Random.Range with ints excludes the upper bound, so +1 allows rolls from 1 up to the
            // total.
            int rd = UnityEngine.Random.Range(1, iList.Max() + 1);
            for (int i = 0; i < iList.Count; i++)
            {
                if (rd <= iList[i])
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        private int GetMultiple(float min)
        {
            // A minimum of zero or below still returns 1, so every weight is multiplied by 10.
            if (min <= 0)
                return 1;

            // The count is taken from float.ToString with the invariant culture, so it depends on
            // the float's printed form.
            var text = min.ToString(CultureInfo.InvariantCulture);
            if (!text.Contains("."))
                return 1;
            else
                return text.Substring(text.IndexOf(".")).Length - 1;
        }

        /// <summary>
        /// UGUIのローカルアクセス可能なPlaySE命令（actionに直接渡されたAudioSystem.PlaySE作るアイデア）
        /// </summary>
        /// <param name="seName"></param>
        public void OnPlaySE(string seName)
        {
            AudioSystem.PlaySe(seName, false);
        }
        #endregion

    }
}
