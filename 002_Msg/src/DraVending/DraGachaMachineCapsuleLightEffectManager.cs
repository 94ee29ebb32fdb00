/*
 * Chooses and plays the light effects for gacha capsules. SetupAllCupsuleLight resets state and
 * records one LightType per reward in pull order, using thresholds that differ by machine type. As
 * each capsule falls, OnShowCupsuleDownLight spawns the down effect for the next recorded entry
 * and plays a sound. When a capsule opens, SetCapsuleOpenLight rebinds a Timeline's tracks to the
 * common, gold or rainbow set of objects for that entry. Setup must run before either call, so
 * that the list and counter match the current pull.
 */
namespace DraVending {
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.Playables;
    using UnityEngine.Timeline;

    public class DraGachaMachineCapsuleLightEffectManager : MonoBehaviour
    {
        public enum LightType
        {
            Common,
            Gold,
            Rainbow,
            CommonToGold
        }
        /// <summary>
        /// Entries follow reward order, and their enum values (Common 0 through CommonToGold 3)
        /// also index DownLightEffect.
        /// </summary>
        public List<LightType> AllLightTypeList = new List<LightType>();

        /// <summary>
        /// Kept from the last setup call to choose the down sound.
        /// </summary>
        private GachaType gachaType;

        // For Event
        private int cupDownCount;

        #region Down
        /// <summary>
        /// A reward counts as gold or rainbow when its permutation compares greater than or equal
        /// to these values.
        /// </summary>
        public RewardPermutation GoldPermutation;
        public RewardPermutation RainbowPermutation;

        [Header("Down Light Data")]
        public PoolBehaviour[]     DownLightEffect;
        /// <summary>
        /// Parent passed to LoadOrCreate for every down effect.
        /// </summary>
        public GameObject          Container;

        #endregion

        #region Open
        [Header("Open Light Data")]
        // 0  ParticleContainer/GachaCup/OpenLineUpEffect : 白色
        // 1  ParticleContainer/GachaCup/Panel
        // 2  ParticleContainer/GachaCup/InnerSingleStarBanner : 白色
        // 3  ParticleContainer/GachaCup/Particle_Star_2 : 白色
        // 4  ParticleContainer/GachaCup/Particle_Star_3 : 白色
        public List<GameObject> CommonBindingItem = new List<GameObject>();

        [System.Serializable]
        public class ReplaceBendingData
        {
            public int        ReplaceIndex;
            public GameObject ReplaceObj;
        }
        /// <summary>
        /// Each entry swaps one slot of CommonBindingItem; ReplaceIndex must be within that list's
        /// range.
        /// </summary>
        public List<ReplaceBendingData> GoldBindingData = new List<ReplaceBendingData>();
        public List<ReplaceBendingData> RainbowBindingData = new List<ReplaceBendingData>();

        private List<GameObject> GoldBindingItem    = new List<GameObject>();
        private List<GameObject> RainbowBindingItem = new List<GameObject>();

        /// <summary>
        /// The gold and rainbow lists start as copies of the common list and then have the listed
        /// slots replaced, so all three keep the same length and track order. Example: one gold
        /// entry with ReplaceIndex 2 gives a gold list equal to the common one except at slot 2.
        /// </summary>
        public void Awake()
        {
            GoldBindingItem = CommonBindingItem.ToList();
            foreach (var binding in GoldBindingData)
            {
                var index = binding.ReplaceIndex;
                var obj = binding.ReplaceObj;

                GoldBindingItem[index] = obj;
            }
            
            RainbowBindingItem = CommonBindingItem.ToList();
            foreach (var binding in RainbowBindingData)
            {
                var index = binding.ReplaceIndex;
                var obj = binding.ReplaceObj;

                RainbowBindingItem[index] = obj;
            }
        }

        #endregion

        public void SetupAllCupsuleLight(List<Reward> rewardDataList, GachaType _gachaType, bool isLuckly=false, bool isVellalix=false)
        {
            this.gachaType = _gachaType;
            this.ResetLight();
            // Gacha types other than the three handled below add no entry for the reward.
            for (var i = 0; i < rewardDataList.Count; i++)
            {
                var reward = rewardDataList[i];
                var spriteId = reward.Rarity == RewardType.REWARD_PRESENT || reward.Rarity == RewardType.REWARD_PRESENT_RARITY ? "-1" : CharacterDataManager.Instance.GetCharacterById(reward.RewardID).SpriteId;

                var rewardPermutation = GachaCardAndPresentManager.Instance.ConvertRewardTypeToPermutation(reward.Rarity, spriteId, reward.WakuCardID);
                switch (_gachaType)
                {
                    case GachaType.monoYasine:
                    {
                        // The normal machine never picks gold. A vellalix reward at
                        // RainbowPermutation or above, or a lucky one at GoldPermutation or above,
                        // gets rainbow.
                        if (isVellalix && rewardPermutation >= RainbowPermutation)
                        {
                            AllLightTypeList.Add(LightType.Rainbow);
                        }
                        else if (isLuckly && rewardPermutation >= GoldPermutation)
                        {
                            AllLightTypeList.Add(LightType.Rainbow);
                        }
                        else
                        {
                            AllLightTypeList.Add(LightType.Common);
                        }
                    
                        break;
                    }
                    
                    
                    // These machines give rainbow at or above RainbowPermutation. Otherwise, a
                    // lucky pull turns every remaining reward gold, while an unlucky pull does so
                    // only at or above GoldPermutation.
                    case GachaType.monoMachine:
                    case GachaType.glodMonoMachine :
                    {
                        if (rewardPermutation >= RainbowPermutation)
                        {
                            AllLightTypeList.Add(LightType.Rainbow);
                        }
                        else if (isLuckly || rewardPermutation >= GoldPermutation)
                        {
                            AllLightTypeList.Add(LightType.Gold);
                        }else
                        {
                            AllLightTypeList.Add(LightType.Common);
                        }
                    
                        break;
                    }
                }
            
            }
        }
        
        /// <summary>
        /// Zeroes the down counter, empties the light list and calls DestroyAll on every
        /// down-effect pool.
        /// </summary>
        public void ResetLight()
        {
            this.cupDownCount = 0;
            AllLightTypeList.Clear();

            DownLightEffect.ToList().ForEach(x => x.DestroyAll());
        }

        /// <summary>
        /// index must be below the number of recorded entries. CommonToGold has no case, so for
        /// that type the director's bindings are left as they were.
        /// </summary>
        public void SetCapsuleOpenLight(PlayableDirector director, int index)
        {
            var lightType = AllLightTypeList[index];
            Debug.Log("Is " + lightType);
            lightType = AllLightTypeList[index];
            switch (lightType)
            {
                case LightType.Common:
                {
                    SetBindingItem(director, CommonBindingItem);
                    break;
                }
                case LightType.Gold:
                {
                    SetBindingItem(director, GoldBindingItem);
                    break;
                }
                
                case LightType.Rainbow:
                {
                    SetBindingItem(director, RainbowBindingItem);
                    break;
                }
            }

            return;
            
            
            void SetBindingItem(PlayableDirector _director, List<GameObject> gameObjects)
            {
                // The cast requires the director's playable asset to be a TimelineAsset.
                List<TrackAsset> allTracks = ((TimelineAsset)_director.playableAsset).GetOutputTracks().ToList();

                if (allTracks.FindAll(x => x.name.Contains("Mark")).Count > 0)
                {
                    // Only the first track whose name contains "Mark" is removed. The remaining
                    // tracks, in order, must line up with the binding list, and there must be at
                    // least as many tracks as objects.
                    allTracks.Remove(allTracks.Find(x => x.name.Contains("Mark")));
                }

                for (var i = 0; i < gameObjects.Count; i++)
                {
                    _director.SetGenericBinding(allTracks[i], gameObjects[i]);
                }
            }
        }

        public void OnShowCupsuleDownLight()
        {
            // The enum value picks the pool: Gold is 1, so a gold entry spawns DownLightEffect[1].
            // Each call moves on to the next capsule, and a call beyond the recorded entries
            // throws.
            var index = (int) this.AllLightTypeList[cupDownCount];

            DownLightEffect[index].LoadOrCreate(Container);
            cupDownCount++;

            this.PlayCupsuleDownSE();
        }

        private void PlayCupsuleDownSE()
        {
            // monoYasine machines play a different down sound from all other machine types.
            if (this.gachaType == GachaType.monoYasine)
            {
                AudioSystem.PlaySe("DRA_SE_196", false);
            }
            else
            {
                AudioSystem.PlaySe("DRA_SE_195", false);
            }
        }
    }
}
