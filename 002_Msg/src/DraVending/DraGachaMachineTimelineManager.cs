/*
 * Runs a gacha machine's reveal sequence as a chain of Unity Timeline PlayableDirectors. Play
 * resets the per-run state and the capsules, then builds an ordered ResultClip list from the
 * configured sections: ten-pull replacements first, then inserts, then loops or weighted random
 * picks by top rarity. It may insert extra clips from the Luckly and NoSpecially rolls, assigns
 * capsule colors and plays the clips one after another in a coroutine, setting isEnd at the end.
 * ShowReward, SetNextReward and the capsule setters all read or advance the shared currentIndex
 * into AllShowCard, so the order of their calls decides which reward each step shows. IsPasue is
 * shared between the Vellalix interlude and every clip wait, so a pause holds the whole chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using System.Linq;
using UnityEngine.Events;
using Stopwatch = System.Diagnostics.Stopwatch;
using UnityEngine.Timeline;
using Random = UnityEngine.Random;

namespace DraVending {
    public class DraGachaMachineTimelineManager : MonoBehaviour {
        /// <summary>
        /// ShowReward plays index 0 of this list for a single reward and index 1 otherwise, so both
        /// lists need at least two directors for multi-reward runs.
        /// </summary>
        public List<PlayableDirector> CardDirectorList;
        public List<PlayableDirector> PresentDirectorList;
        public DraGachaCardImage CardImage;
        public DraGachaPresentImage PresentImage;
        public MeshRenderer CapsuleMeshsA, CapsuleMeshsB;
        /// <summary>
        /// Indexed in step with AllCupsuleColor in a ten-pull, so it needs at least as many
        /// renderers as there are rewards.
        /// </summary>
        public MeshRenderer[] CapsuleOut10Meshs;
        public List<GameObject> CapsulLightTrackList = new List<GameObject>();
        public List<GameObject> CapsuleGlodLightTrackList = new List<GameObject>();
        public List<GameObject> CapsuleOutLightTrackList = new List<GameObject>();
        public List<GameObject> CapsuleOutGlodLightTrackList = new List<GameObject>();
        public List<GameObject> CapsuleOutTenLightTrackList = new List<GameObject>();
        public List<GameObject> CapsuleOutTenGlodLightTrackList = new List<GameObject>();
        public GameObject LightModel;
        public GameObject BrokenLightModel;
        public PlayableDirector VellalixDirector;
        /// <summary>
        /// Assigned in Awake; if several instances wake, the last one to run Awake is kept.
        /// </summary>
        public static DraGachaMachineTimelineManager Instance;
        //########################################
        [Header("==== Main ====")]
        public bool ShowLog;
        /// <summary>
        /// Play stores the caller's list reference here, so later changes to that list show
        /// through.
        /// </summary>
        public List<Reward> AllShowCard = new List<Reward>();
        /// <summary>
        /// While true, the waits in both PlayClip overloads and PlayMainClip keep waiting even
        /// after their director has stopped.
        /// </summary>
        public bool IsPasue;
        /// <summary>
        /// Set only by PlayMainClip, so Vellalix pauses and resumes the main-sequence clip, not one
        /// started by PlayTimeline.
        /// </summary>
        public PlayableDirector CurrentPlayableDirector;
        public List<ResultClip> ResultClips;
        /// <summary>
        /// Base section order; Play works on a new list of the same Section objects, so
        /// replacements and inserts don't reorder this one.
        /// </summary>
        public List<Section> ClipsOne;
        public List<ReplaceSection> TenReplaceSection;
        public List<InsertSection> InsertSectionToResult;
        public List<PasueClip> OnPasueTiggerClipList;
        /// <summary>
        /// When true, every section uses its first clip and no random pick or IsSpecialHappen can
        /// occur.
        /// </summary>
        public bool useDefault = false;
        public bool isEnd = false; // 是否結束
        //########################################
        private RewardType topRarity;
        /// <summary>
        /// Advanced only by ShowReward; the guards in SetNextReward and SetNextCapsuleUpClolor
        /// compare it with AllShowCard.Count.
        /// </summary>
        public int currentIndex = 0; // 目前展示的Reward Index
        /// <summary>
        /// Rebuilt by SetAllCupsuleColor with one entry per reward, in the same order as
        /// AllShowCard.
        /// </summary>
        public List<CupsuleData> AllCupsuleColor = new List<CupsuleData>();
        public Material GoldMaterials, GoldWhiteMaterials, WhiteMaterials;
        public List<Material> CapsuleMaterial;
        public bool IsSpecialHappen = false;
        public bool IsLuckly = false;
        public SpecialClip LucklyClip;
        public bool IsNoSpecially = false;
        public SpecialClip NoSpeciallyClip;
        public class CupsuleData {
            public bool IsGlod;
            public Material[] CupsuleA;
            public Material[] CupsuleB;
        }
        [Serializable]
        public class PasueClip {
            public PlayableDirector Director;
            public UnityEvent OnPasueEvent;
        }
        #region Timeline轉接設定
        [Serializable]
        public class ReplaceSection {
            public string ReplaceName;
            public Section Section;
        }
        [Serializable]
        public class InsertSection {
            public string InsertName;
            public Section Section;
            public bool IsInsertToBack;
            public bool IsInsertAndReplace;
            public bool IsRemoveFrontSection;
        }
        [Serializable]
        public class Section {
            public string Name;
            public bool IsLoop;
            public int LoopTime;
            public double LoopStartFrame;
            public List<Clip> Clips;
        }
        [Serializable]
        public class Clip {
            public PlayableDirector Director;
            public RewardType Rarity;
            public float Probability;
            public bool IsOnlyTigger;
            public bool IsMustHappen;
        }
        [Serializable]
        public class ResultClip {
            public string Name;
            public Clip Clip;
            public PlayableDirector Director;
            public double StartFrame;
        }
        #endregion

        /// <summary>-----------------------
        /// 2022/08/15 開發追加部分
        /// -------------------------
        /// </summary>
        /// 
        [Serializable]
        public class SpecialClip {
            public bool isUsed;
            public bool isSpHappen;
            public float Probability;
            public RewardType TargetRewardType;
            public string InsertName;
            public Clip InsertClip;
            public bool IsCapuseluShowGoldLight;
        }
        [Serializable]
        public class BindingItemData {
            public PlayableDirector WantChangeBindDirector;
            public List<GameObject> bindingItems;
            public List<GameObject> GlodBindingItems;
        }
        public List<BindingItemData> ReplaceBindingItemList;


        #region Timeline控制
        /// <summary>
        /// Needs currentIndex below AllShowCard.Count. The sound lookup reads the same index, so
        /// the increment has to stay after PlayShowRewardSe.
        /// </summary>
        public void ShowReward() {
            List<PlayableDirector> temp = (AllShowCard[currentIndex].isCard) ? CardDirectorList : PresentDirectorList;
            int index = AllShowCard.Count == 1 ? 0 : 1;
            PlayTimeline(temp[index]);
            PlayShowRewardSe();
            currentIndex++;
        }
        /// <summary>
        /// Does nothing once every reward has been shown.
        /// </summary>
        public void SetNextReward() {
            if (currentIndex >= AllShowCard.Count) return;
            SetShowReward(AllShowCard[currentIndex]);
        }
        private void SetShowReward(Reward reward) {
            CardImage.gameObject.SetActive(reward.isCard);
            PresentImage.gameObject.SetActive(!reward.isCard);
            // Which image gets filled depends on the rarity check through the manager, while which
            // image is active depends on the isCard flag.
            if (GachaCardAndPresentManager.Instance.CheckIsCard(reward.Rarity)) {
                Debug.Log("Rarity = " + reward.Rarity.ToString() + "   ,ID = " + reward.RewardID.ToString() + "   ,waID = " + reward.WakuCardID.ToString());
                CardImage.Initialize(reward);
            } else {
                Debug.Log("ID = " + reward.RewardID.ToString() + "   ,count = " + GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(reward.RewardID).ToString());
                PresentImage.Initialize(reward);
            }
        }

        // 抽卡音效
        private void PlayShowRewardSe() {
            RewardType rewardType = AllShowCard[currentIndex].Rarity;
            // The three top rarities get one sound effect and every other rarity gets the other.
            if (rewardType == RewardType.REWARD_CARD_U || rewardType == RewardType.REWARD_WAKU_CARD_RARITY || rewardType == RewardType.REWARD_PRESENT_RARITY) {

                // UR音效突出 2023/05/16
                AudioSystem.PlaySe("V3_SE_166", false);
            } else {
                AudioSystem.PlaySe("V3_SE_165", false);
            }
        }


        /// <summary>
        /// Only counts of 1 and 10 change materials; any other count keeps what ResetAllCupsule
        /// set. In a ten-pull each renderer gets its reward's CupsuleA material with WhiteMaterials
        /// appended as a second slot.
        /// </summary>
        public void SetCapsuleOutClolor() {
            int count = AllShowCard.Count;
            switch (count) {
                case 1:
                    CapsuleMeshsA.materials = AllCupsuleColor[0].CupsuleA;
                    CapsuleMeshsB.materials = AllCupsuleColor[0].CupsuleB;
                    break;
                case 10:
                    for (int index = 0; index < AllCupsuleColor.Count; index++) {
                        var tempCupsulMatrials = AllCupsuleColor[index].CupsuleA.ToList();
                        tempCupsulMatrials.Add(WhiteMaterials);
                        var materials = tempCupsulMatrials.ToArray();
                        CapsuleOut10Meshs[index].materials = materials;
                    }
                    break;
            }
        }

        public void SetNextCapsuleUpClolor() {
            if (currentIndex >= AllShowCard.Count) return;
            Debug.Log("Capsule currentIndex = " + currentIndex.ToString());
            CapsuleMeshsA.materials = AllCupsuleColor[currentIndex].CupsuleA;
            CapsuleMeshsB.materials = AllCupsuleColor[currentIndex].CupsuleB;
        }

        public void SetCapsulLight(PlayableDirector director) {
            int id = currentIndex;
            int count = AllShowCard.Count;
        }

        /// <summary>
        /// Uses the gold track set when Luckly is active and the current reward reaches
        /// LucklyClip's target. It also does so when NoSpecially is active, its clip has
        /// IsCapuseluShowGoldLight set and the current reward reaches that clip's target. Rarity is
        /// compared through GetMostTopRarity on a one-item list.
        /// </summary>
        private void CheckIsGoldAndSetTrack(PlayableDirector director, List<GameObject> normalTrack, List<GameObject> goldTrack) {
            bool lucklyCondition = IsLuckly ? GachaCardAndPresentManager.Instance.GetMostTopRarity(new List<RewardType> { AllShowCard[currentIndex].Rarity }) >= LucklyClip.TargetRewardType : false;
            bool nospClipCondition = IsNoSpecially && NoSpeciallyClip.IsCapuseluShowGoldLight ? GachaCardAndPresentManager.Instance.GetMostTopRarity(new List<RewardType> { AllShowCard[currentIndex].Rarity }) >= NoSpeciallyClip.TargetRewardType : false;
            bool planB = lucklyCondition || nospClipCondition;
            if (planB) {
                Debug.Log("is Gold");
                SetBindingItem(director, goldTrack);
            } else {
                Debug.Log("is Normal");
                SetBindingItem(director, normalTrack);
            }
        }

        /// <summary>
        /// Binds objects to the timeline's output tracks by position. For example, tracks [Mark, A,
        /// B] become [A, B], so gameObjects[0] goes to A and gameObjects[1] goes to B. The list of
        /// objects must not be longer than the remaining tracks.
        /// </summary>
        private void SetBindingItem(PlayableDirector director, List<GameObject> gameObjects) {
            var outPuts = (director.playableAsset as TimelineAsset).GetOutputTracks().ToList();
            // Only the first track whose name contains "Mark" is dropped.
            if (outPuts.FindAll(x => x.name.Contains("Mark")).Count > 0) {
                outPuts.Remove(outPuts.Find(x => x.name.Contains("Mark")));
            }
            for (int i = 0; i < gameObjects.Count; i++) {
                director.SetGenericBinding(outPuts[i], gameObjects[i]);
            }
        }

        public void SetCapsuleOutLight(PlayableDirector director) { }
        public void SetCapsuleOutTenLight(PlayableDirector director) { }

        /// <summary>
        /// Restores the light model only once currentIndex has passed the last reward.
        /// </summary>
        public void ResetGachaModel() {
            if (currentIndex == AllShowCard.Count) {
                LightModel.SetActive(true);
                BrokenLightModel.SetActive(false);
            }
        }

        public void ShowVellalix(PlayableDirector director) {
            // The interlude runs only when NoSpecially is active and the current reward reaches
            // NoSpeciallyClip's target rarity.
            if (IsNoSpecially && GachaCardAndPresentManager.Instance.GetMostTopRarity(new List<RewardType> { AllShowCard[currentIndex].Rarity }) >= NoSpeciallyClip.TargetRewardType) {
                Debug.Log("Pasue");
                StartCoroutine(Vellalix(director));
            }
        }

        IEnumerator Vellalix(PlayableDirector director) {
            // IsPasue is raised before the pause so that the clip wait in PlayMainClip cannot
            // complete while the main director is stopped.
            IsPasue = true;
            CurrentPlayableDirector.Pause();
            VellalixDirector.gameObject.SetActive(true);
            VellalixDirector.Play();
            // Waits for the interlude to leave the Playing state, whether it finished or was
            // paused.
            yield return new WaitUntil(() => VellalixDirector.state != PlayState.Playing);
            VellalixDirector.gameObject.SetActive(false);
            IsPasue = false;
            CurrentPlayableDirector.Play();
        }

        /// <summary>
        /// Runs independently of the main sequence and does not set CurrentPlayableDirector.
        /// </summary>
        public void PlayTimeline(PlayableDirector director) {
            StartCoroutine(PlayClip(new ResultClip() { Director = director, StartFrame = 0 }));
        }

        /// <summary>
        /// Plays only after ShowReward has advanced past the last reward.
        /// </summary>
        public void PlayOnLastCardTimeline(PlayableDirector director) {
            if (currentIndex == AllShowCard.Count) {
                StartCoroutine(PlayClip(new ResultClip() { Director = director, StartFrame = 0 }));
            }
        }

        /// <summary>
        /// Rebinds capsule tracks, starts the director at StartFrame and deactivates it once it
        /// stops and no pause is held.
        /// </summary>
        public IEnumerator PlayClip(ResultClip resultClip) {
            ReplaceBindingItem(resultClip);

            PlayableDirector director = resultClip.Director;
            // initialTime is set before Play so playback begins at StartFrame, in seconds.
            director.initialTime = resultClip.StartFrame;
            director.gameObject.SetActive(true);
            director.Play();
            if (ShowLog) {
                Debug.Log("Name =" + director.playableAsset.name);
            }
            yield return new WaitUntil(() => director.state != PlayState.Playing && IsPasue == false);
            director.gameObject.SetActive(false);
        }
        #endregion

        #region Main流程
        public void OnEnd() { isEnd = true; }

        public void Awake() {
            Instance = this;
        }

        /// <summary>
        /// Order matters here. Setup sets IsSpecialHappen and fills the clip list, the list must be
        /// stored in ResultClips before CheckLuckly and CheckNoSpecially insert into it, and
        /// SetAllCupsuleColor reads the IsLuckly they leave behind.
        /// </summary>
        public void Play(List<Reward> rewardDataList) {
            isEnd = false;
            currentIndex = 0;
            IsSpecialHappen = false;
            IsLuckly = false;
            IsNoSpecially = false;
            AllShowCard = rewardDataList;

            ResetAllCupsule();
            // The highest rarity in the whole draw decides both clip eligibility and the
            // special-roll thresholds.
            topRarity = GachaCardAndPresentManager.Instance.GetMostTopRarity(rewardDataList.Select(x => x.Rarity).ToList());
            List<Section> AllSections = ClipsOne.Select(x => x).ToList();
            var tempClipList = new List<ResultClip>();

            // 加後綴判斷
            SetupEachTimelineClips(AllSections, ref tempClipList, topRarity, AllShowCard.Count);

            ResultClips = tempClipList;
            CheckLuckly(topRarity);
            CheckNoSpecially(topRarity);
            SetAllCupsuleColor();
            Debug.Log($"【This Result】 isSpHappen = {IsSpecialHappen}, isluck = {IsLuckly}  ,isNoSP = {IsNoSpecially}");

            AllShowCard.ForEach(x => Debug.Log($"【Card】 ID = {x.RewardID}, rarity = {x.Rarity.ToString()}"));

            // Starts the main sequence; isEnd turns true only after the last clip finishes.
            StartCoroutine(PlayClip(tempClipList)); //Main proc
        }

        /// <summary>
        /// Gives the single capsule the first CapsuleMaterial with white, and every ten-pull
        /// renderer the pair [first, white]. CapsuleMaterial must not be empty.
        /// </summary>
        public void ResetAllCupsule() {
            List<Material> cupsuleAList = new List<Material> { CapsuleMaterial[0] };
            List<Material> cupsuleBList = new List<Material> { WhiteMaterials };
            CapsuleMeshsA.materials = cupsuleAList.ToArray();
            CapsuleMeshsB.materials = cupsuleBList.ToArray();
            // ToArray already made separate arrays, so adding white here affects only the ten-pull
            // arrays built below.
            cupsuleAList.Add(WhiteMaterials);
            for (int i = 0; i < CapsuleOut10Meshs.Length; i++) {
                CapsuleOut10Meshs[i].materials = cupsuleAList.ToArray();
            }

        }

        /// <summary>
        /// Each clip runs to completion, including any held pause, before the next one starts.
        /// </summary>
        public IEnumerator PlayClip(List<ResultClip> resultClipList) {
            foreach (ResultClip resultClip in resultClipList) {
                yield return PlayMainClip(resultClip);
            }
            OnEnd();
        }

        public IEnumerator PlayMainClip(ResultClip resultClip) {
            ReplaceBindingItem(resultClip);

            PlayableDirector director = resultClip.Director;
            // Recorded so that the Vellalix interlude can pause and resume this clip.
            CurrentPlayableDirector = director;
            director.initialTime = resultClip.StartFrame;
            director.gameObject.SetActive(true);
            director.Play();
            if (ShowLog) {
                Debug.Log("Name =" + director.playableAsset.name);
            }
            yield return new WaitUntil(() => director.state != PlayState.Playing && IsPasue == false);
            director.gameObject.SetActive(false);
        }

        // 替換裡面的綁定殼 黃銅或金
        private void ReplaceBindingItem(ResultClip resultClip) {
            // Each matching entry rebinds the tracks; with duplicate entries for one director, the
            // last one wins.
            foreach (BindingItemData data in ReplaceBindingItemList) {
                if (resultClip.Director == data.WantChangeBindDirector) {
                    CheckIsGoldAndSetTrack(resultClip.Director, data.bindingItems, data.GlodBindingItems);
                }
            }
        }

        /// <summary>
        /// Example: a looping section with LoopTime 3 and LoopStartFrame 120 yields three clips
        /// with StartFrame 0, 2 and 2.
        /// </summary>
        public void SetupEachTimelineClips(List<Section> AllSections, ref List<ResultClip> finalClipList, RewardType topRarity, int count) {
            if (count == 10) {
                TenReplaceSection.ForEach(x => {
                    SetReplaceSection(ref AllSections, x);
                });
            }
            // Inserts change the section list before the clip list is built from it.
            if (InsertSectionToResult.Count > 0) {
                InsertSectionToResult.ForEach(x => SetInsertSection(ref AllSections, x));
            }
            foreach (Section section in AllSections) {
                int loopTime = 1;
                // A looping section with LoopTime 0 adds no clips.
                if (section.IsLoop) loopTime = section.LoopTime;
                for (int j = 0; j < loopTime; j++) {
                    // Single-clip sections, or all sections when useDefault is set, take Clips[0];
                    // the section needs at least one clip.
                    if (section.Clips.Count <= 1 || useDefault) {
                        double st = 0;
                        if (j != 0) {
                            Debug.Log("index =" + j + " ,Set initialTime");
                            st = section.LoopStartFrame / 60;
                        }
                        finalClipList.Add(new ResultClip() { Name = section.Name, Clip = section.Clips[0], Director = section.Clips[0].Director, StartFrame = st });
                    } else {
                        int run = 0;
                        // Picks only among clips whose Rarity is at or below the top rarity. Any
                        // pick other than the first eligible clip marks IsSpecialHappen.
                        var clipList = section.Clips.FindAll(x => x.Rarity <= topRarity).ToList();
                        var prList = clipList.Select(x => x.Probability).ToList();
                        run = ProbabilityRandom(prList);
                        finalClipList.Add(new ResultClip() { Name = section.Name, Clip = clipList[run], Director = clipList[run].Director, StartFrame = 0 });
                        if (run != 0) IsSpecialHappen = true;
                    }
                }
            }
        }

        public void SetReplaceSection(ref List<Section> AllSections, ReplaceSection replace) {
            // Only the first section with the matching name is replaced; with no match the list is
            // unchanged.
            if (AllSections.FindAll(x => x.Name == replace.ReplaceName).Count > 0) {
                int index = AllSections.FindIndex(x => x.Name == replace.ReplaceName);
                AllSections[index] = replace.Section;
            }
        }

        /// <summary>
        /// Works on the caller's list in place. Example: for [A, B, C] with an insert at B and
        /// IsInsertToBack, index 2 gives [A, B, X, C]. With IsInsertAndReplace as well, C is
        /// removed first, giving [A, B, X].
        /// </summary>
        public void SetInsertSection(ref List<Section> AllSections, InsertSection insert) {
            var all = AllSections;
            if (all.FindAll(x => x.Name == insert.InsertName).Count > 0) {
                int index = all.FindIndex(x => x.Name == insert.InsertName);
                index = insert.IsInsertToBack ? index + 1 : index;
                // Past the end, replacing removes the last section and the new one is appended.
                if (index >= all.Count) {
                    Debug.Log("inset to the End item");
                    if (insert.IsInsertAndReplace) all.RemoveAt(all.Count - 1);
                    all.Add(insert.Section);
                } else {
                    if (insert.IsInsertAndReplace) all.RemoveAt(index);
                    all.Insert(index, insert.Section);
                }
                // Removes the section just before the insert position, so [A, B, X, C] at index 2
                // becomes [A, X, C]. The removal is skipped when that position is 0, so the first
                // section stays.
                if (insert.IsRemoveFrontSection && index - 1 != 0) all.RemoveAt(index - 1);
            }
            AllSections = all;
        }

        // 保底系統
        public void CheckLuckly(RewardType topRarity) {
            if (LucklyClip.isUsed == false) return;
            if (IsSpecialHappen == LucklyClip.isSpHappen && topRarity >= LucklyClip.TargetRewardType) {
                if (Random.Range(0, 100) <= LucklyClip.Probability) {
                    IsLuckly = true;
                }
                if (IsLuckly && ResultClips.FindAll(x => x.Name.Contains(LucklyClip.InsertName)).Count > 0) {

                    var clip = new ResultClip() { Director = LucklyClip.InsertClip.Director, Name = LucklyClip.InsertClip.Director.gameObject.name, StartFrame = 0 };
                    // The Luckly clip goes in front of the first result clip whose name contains
                    // InsertName.
                    ResultClips.Insert(ResultClips.FindIndex(x => x.Name.Contains(LucklyClip.InsertName)), clip);
                }
            }
        }

        // 機率發生
        public void CheckNoSpecially(RewardType topRarity) {
            if (NoSpeciallyClip.isUsed == false) return;
            // Uses the same roll and conditions as CheckLuckly, but with NoSpeciallyClip's
            // settings.
            if (IsSpecialHappen == NoSpeciallyClip.isSpHappen && topRarity >= NoSpeciallyClip.TargetRewardType) {
                if (Random.Range(0, 100) <= NoSpeciallyClip.Probability) {
                    IsNoSpecially = true;
                }
                if (IsNoSpecially && ResultClips.FindAll(x => x.Name.Contains(NoSpeciallyClip.InsertName)).Count > 0) {
                    // With no director nothing is inserted, but IsNoSpecially remains true for the
                    // capsule and gold-light checks.
                    if (NoSpeciallyClip.InsertClip.Director == null) return;
                    var clip = new ResultClip() { Director = NoSpeciallyClip.InsertClip.Director, Name = NoSpeciallyClip.InsertClip.Director.gameObject.name, StartFrame = 0 };
                    var openRewardList = ResultClips.FindAll(x => x.Name.Contains(NoSpeciallyClip.InsertName));
                    // The i-th matching result clip is paired with the i-th reward, so there must
                    // be no more matching clips than rewards. The interlude is inserted before
                    // each clip whose reward reaches the target, and each match is located by
                    // reference so that earlier inserts don't shift later lookups.
                    for (int i = 0; i < openRewardList.Count; i++) {
                        if (AllShowCard[i].Rarity >= NoSpeciallyClip.TargetRewardType) {
                            ResultClips.Insert(ResultClips.FindIndex(x => x == openRewardList[i]), clip);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A reward is gold only when Luckly is active and that reward reaches LucklyClip's target;
        /// all others get a random CapsuleMaterial entry with white as their second part.
        /// </summary>
        public void SetAllCupsuleColor() {
            AllCupsuleColor.Clear();
            for (int i = 0; i < AllShowCard.Count; i++) {
                Material[] CapsuleA = new Material[1];
                Material[] CapsuleB = new Material[1];
                CupsuleData data;
                if (IsLuckly) {
                    if (GachaCardAndPresentManager.Instance.GetMostTopRarity(new List<RewardType> { AllShowCard[i].Rarity }) >= LucklyClip.TargetRewardType) {
                        Debug.Log("Id = " + i.ToString() + ",Cup = Gold Color");
                        CapsuleA[0] = GoldMaterials;
                        CapsuleB[0] = GoldWhiteMaterials;
                        data = new CupsuleData() { IsGlod = true, CupsuleA = CapsuleA, CupsuleB = CapsuleB };
                        AllCupsuleColor.Add(data);
                        continue;
                    }
                }
                Debug.Log("Id = " + i.ToString() + ",Cup = rgby Color");
                CapsuleA[0] = CapsuleMaterial[Random.Range(0, CapsuleMaterial.Count)];
                CapsuleB[0] = WhiteMaterials;
                CupsuleData Cdata = new CupsuleData() { IsGlod = false, CupsuleA = CapsuleA, CupsuleB = CapsuleB };
                AllCupsuleColor.Add(Cdata);
            }
        }

        #region Random
        /// <summary>
        /// 各機率陣列求比值
        /// </summary>
        /// <param name="prList"></param>
        /// <returns></returns>
        public int ProbabilityRandom(List<float> prList) {
            int result = 0;
            float sum = 0;
            prList.ForEach(x => {
                sum += x;
            });
            float num = 100 - sum;
            // The blank weight, if any, is filled so the whole list totals 100; e.g. {0, 30, 5}
            // becomes {65, 30, 5}. The list is left as it is when no entry is 0 or the sum is
            // approximately 100.
            int zeroIndex = prList.IndexOf(0);
            // Only the first zero entry is filled.
            if (zeroIndex >= 0 && !Mathf.Approximately(sum, 100)) prList[zeroIndex] = num;
            // Weights are scaled to integers by the decimal places of the smallest positive one, so
            // fractional weights keep their ratio; e.g. a minimum of 0.5 gives a multiple of 10
            // and {65, 30, 5} becomes {650, 300, 50}.
            float multiple = Mathf.Pow(10, GetMultiple(prList.Where(x => x > 0).DefaultIfEmpty(0).Min()));
            // The cast truncates, so any digits beyond the computed scale are dropped.
            List<int> intPr = prList.Select(x => (int)(x * multiple)).ToList();
            int bonus = 0;
            // Running sum kept in the captured bonus; ToList evaluates the Select in order, so
            // each entry holds the total up to and including itself.
            List<int> bonusList = intPr.Select(x => bonus += x).ToList();
            // The int overload excludes its max, hence the +1. If every weight is 0, the draw is
            // 1, nothing matches and result stays 0.
            int select = Random.Range(1, bonusList.Max() + 1);
            for (int i = 0; i < bonusList.Count; i++) {
                if (select <= bonusList[i]) {
                    result = i;
                    break;
                }
            }
            return result;
        }
        #endregion

        // 獲取float尾數到第8位小數的【位數】
        private int GetMultiple(float min) {
            if (min <= 0) return 1;
            var text = min.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (!text.Contains(".")) return 1;
            // Counts the digits after the decimal point of the float's invariant string form; e.g.
            // 0.25 gives 2 and so a scale of 100.
            return text.Substring(text.IndexOf(".")).Length - 1;
        }
        #endregion

        #region 測試區域
        /// <summary>
        /// Adds the same top-rarity card Reward object time times; a time of 10 takes the ten-pull
        /// path.
        /// </summary>
        public void DebugPlay_UR(int time) {
            var testList = new List<Reward>();
            Reward reward = new Reward() { isCard = true, isUnlock = true, Rarity = RewardType.REWARD_CARD_U, RewardID = 1, WakuCardID = -1 };
            for (int i = 0; i < time; i++) {
                testList.Add(reward);
            }
            Play(testList);
        }

        /// <summary>
        /// Same as DebugPlay_UR, but with a present reward of REWARD_PRESENT rarity.
        /// </summary>
        public void DebugPlay_PR(int time) {
            var testList = new List<Reward>();
            Reward reward = new Reward() { isCard = false, isUnlock = true, Rarity = RewardType.REWARD_PRESENT, RewardID = 5, WakuCardID = -1 };
            for (int i = 0; i < time; i++) {
                testList.Add(reward);
            }
            Play(testList);
        }
        #endregion
    }
}
