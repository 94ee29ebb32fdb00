/*
 * Colours the capsules of a gacha machine animation, one per reward in a pull. SetAllCapSuleColor
 * resets state, then picks rainbow, gold or a random plain colour for each reward. It applies the
 * matching material pair to that reward's capsule and records the choice in AllCapsuleColors in
 * reward order. Later, SetOpenCupsuleColor reads that list by index, so the single opening capsule
 * gets the same colour as the one that fell. Capsules are built once from CapusuleMesh and reused,
 * and when scene asset bundles are in use, shaders are looked up again by name after materials are
 * set.
 */
namespace DraVending {
    using System.Collections.Generic;
    using UnityEngine;


    public class DraGachaMachineCapsuleColorManager : MonoBehaviour
    {
        [System.Serializable]
        public class Capsule
        {
            /// <summary>
            /// When true, the capsule has separate renderers for top and bottom; when false, TopCup
            /// alone holds both material slots and BottomCup is not used.
            /// </summary>
            public bool         isSplit;
            public MeshRenderer TopCup;
            public MeshRenderer BottomCup;
        }

        [HideInInspector] // The order of capsules, which corresponds to the rewardDataList.
        public List<CapsuleColor> AllCapsuleColors;

        // The cap where the gashapon should display the rainbow color.
        [Header("=====【 Rainbow Cap Ids 】=====")]
        public int[] RainbowCapId;

        // All Capsule data
        private List<Capsule> AllCapsules = new List<Capsule>();

        #region 设定当前扭蛋鞘体颜色
        // Down
        [Header("=====【 Down 】=====")]
        [Space(10)]
        public List<MeshRenderer> CapusuleMesh;
        /// <summary>
        /// On lucky pulls, rewards whose permutation compares at or above this value count as gold
        /// or better.
        /// </summary>
        public RewardPermutation  GoldPermutation;

        // Open
        [Header("=====【 Open 】=====")]
        [Space(10)]
        public Capsule OpenCapsule;

        #region Material
        [Header("=====【 Material 】=====")]
        [Space(10)]
        public Material RainbowMaterial;

        public Material RainbowWhiteMaterial;

        public Material       GoldMaterial;
        public Material       GoldWhiteMaterial;
        public List<Material> ColorsMaterial;

        public Material WhiteMaterial;

        #endregion

        #region Reset
        /// <summary>
        /// Does nothing unless scene asset bundles are in use; then each material's shader is
        /// replaced by whatever Shader.Find returns for the same shader name.
        /// </summary>
        public void ResetMaterial()
        {
            if (GameSetting.UseSceneAssetbundle)
            {
                RainbowMaterial.shader      = Shader.Find(RainbowMaterial.shader.name);
                RainbowWhiteMaterial.shader = Shader.Find(RainbowWhiteMaterial.shader.name);

                GoldMaterial.shader      = Shader.Find(GoldMaterial.shader.name);
                GoldWhiteMaterial.shader = Shader.Find(GoldWhiteMaterial.shader.name);

                WhiteMaterial.shader = Shader.Find(WhiteMaterial.shader.name);

                foreach (var mat in ColorsMaterial)
                {
                    mat.shader = Shader.Find(mat.shader.name);
                }
            }
        }

        /// <summary>
        /// Order matters: the capsule list must exist before colours are assigned, and the colour
        /// list is cleared so its indices restart at 0 for the new pull.
        /// </summary>
        public void ResetCapSule()
        {
            this.ResetMaterial();
            this.SetupAllCapsules();
            AllCapsuleColors.Clear();
        }

        private void SetupAllCapsules()
        {
            // Capsules are built only on the first call and reused afterwards, so meshes added to
            // CapusuleMesh later are not picked up.
            if (AllCapsules.Count > 0)
            {
                return;
            }

            foreach (var mesh in CapusuleMesh)
            {
                // Each falling capsule is one mesh with two material slots, so it is never split
                // and has no BottomCup.
                var capsule = new Capsule
                {
                    isSplit = false,
                    TopCup  = mesh
                };

                AllCapsules.Add(capsule);
            }
        }

        #endregion

        /// <summary>
        /// rewardDataList must not be longer than CapusuleMesh, or AllCapsules[i] throws. Order of
        /// checks: whole-pull rainbow (unless isVellalix), then lucky gold-or-better, then a random
        /// plain colour.
        /// </summary>
        public void SetAllCapSuleColor(List<Reward> rewardDataList, int performanceIndex, GachaType gachaType, bool isLuckly=false, bool isVellalix=false)
        {
            // Clearing AllCapsuleColors here keeps its entries aligned with rewardDataList
            // indices.
            this.ResetCapSule();

            // The rainbow decision is made once for the whole pull: either performanceIndex is
            // listed in RainbowCapId or the machine is glodMonoMachine.
            var isRainbow = this.CheckCapIsRainbow(performanceIndex) || gachaType == GachaType.glodMonoMachine;
            for (var i = 0; i < rewardDataList.Count; i++)
            {
                var reward = rewardDataList[i];
                // Presents have no character, so they pass "-1" as sprite id when converted to a
                // permutation.
                var spriteId = reward.Rarity == RewardType.REWARD_PRESENT || reward.Rarity == RewardType.REWARD_PRESENT_RARITY ? "-1" : CharacterDataManager.Instance.GetCharacterById(reward.RewardID).SpriteId;
                var rewardPermutation = GachaCardAndPresentManager.Instance.ConvertRewardTypeToPermutation(reward.Rarity, spriteId, reward.WakuCardID);
                var capsule = AllCapsules[i];
                if (isRainbow && !isVellalix)
                {
                    this.SetCupRainbow(capsule);
                    Debug.Log($"!!!!!!!!!!!!!!!!!! 虹色，模式ID ={performanceIndex}");
                }
                else if (isLuckly && rewardPermutation >= GoldPermutation)
                {
                    // On a lucky pull, monoYasine turns gold-or-better capsules rainbow and other
                    // machines turn them gold. Example: a lucky monoMachine reward at
                    // GoldPermutation becomes gold, while the same reward on monoYasine becomes
                    // rainbow.
                    if (gachaType == GachaType.monoYasine)
                    {
                        this.SetCupRainbow(capsule);
                        Debug.Log($"!!!!!!!!!!!!!!!!!! 虹色，模式ID ={performanceIndex}");
                    }
                    else
                    {
                        this.SetCupGold(capsule);
                    }
                }
                else
                {
                    this.SetCupRandomColor(capsule);
                }
            }
        }

        /// <summary>
        /// Linear scan; an empty RainbowCapId always yields false.
        /// </summary>
        private bool CheckCapIsRainbow(int performanceIndex)
        {
            foreach (var id in RainbowCapId)
            {
                if (id == performanceIndex)
                {
                    return true;
                }
            }

            return false;
        }

        private void SetCupRainbow(Capsule capsule)
        {
            AllCapsuleColors.Add(CapsuleColor.Rainbow);
            this.ChangeCupColor(capsule, CapsuleColor.Rainbow);
        }

        public void SetCupGold(Capsule capsule)
        {
            AllCapsuleColors.Add(CapsuleColor.Gold);
            this.ChangeCupColor(capsule, CapsuleColor.Gold);
        }

        public void SetCupRandomColor(Capsule capsule)
        {
            // Random.Range with ints excludes the upper bound, so four materials give 0 to 3. The
            // cast relies on the plain colours being the first CapsuleColor values, in the same
            // order as ColorsMaterial.
            var color = (CapsuleColor) Random.Range(0, ColorsMaterial.Count);
            AllCapsuleColors.Add(color);
            this.ChangeCupColor(capsule, color);
        }

        /// <summary>
        /// Puts the colour material on top and its white partner below: on two renderers when
        /// split, otherwise as a two-slot array on TopCup. Colours outside the listed cases change
        /// no materials but still go through the shader lookup.
        /// </summary>
        public void ChangeCupColor(Capsule capsule, CapsuleColor color)
        {
            var useNewCap = capsule.isSplit; // Down Cap is split

            switch (color)
            {
                case CapsuleColor.Red:
                case CapsuleColor.Green:
                case CapsuleColor.Blue:
                case CapsuleColor.Yellow:
                {
                    
                    if (useNewCap)
                    {
                        capsule.TopCup.material    = ColorsMaterial[(int) color];
                        capsule.BottomCup.material = WhiteMaterial;
                    }
                    else
                    {
                        var mats = new[] {ColorsMaterial[(int) color], WhiteMaterial};
                        capsule.TopCup.materials = mats;
                    }
                    
                    break;
                }

                case CapsuleColor.Gold:
                {
                    if (useNewCap)
                    {
                        capsule.TopCup.material    = GoldMaterial;
                        capsule.BottomCup.material = GoldWhiteMaterial;
                    }
                    else
                    {
                        var mats = new[] {GoldMaterial, GoldWhiteMaterial};
                        capsule.TopCup.materials = mats;
                    }

                    break;
                }

                case CapsuleColor.Rainbow:
                {
                    if (useNewCap)
                    {
                        capsule.TopCup.material    = RainbowMaterial;
                        capsule.BottomCup.material = RainbowWhiteMaterial;
                    }
                    else
                    {
                        var mats = new[] {RainbowMaterial, RainbowWhiteMaterial};
                        capsule.TopCup.materials = mats;
                    }

                    break;
                }
            }

            if (GameSetting.UseSceneAssetbundle)
            {
                // Renderer.material returns a per-renderer instance of the first slot only, so for
                // unsplit capsules the second slot's shader is not looked up again.
                capsule.TopCup.material.shader = Shader.Find(capsule.TopCup.material.shader.name);
                if (useNewCap)
                {
                    capsule.BottomCup.material.shader = Shader.Find(capsule.BottomCup.material.shader.name);
                }
            }
            
        }

        /// <summary>
        /// index must be below the count recorded by the last SetAllCapSuleColor, or the list
        /// access throws.
        /// </summary>
        public void SetOpenCupsuleColor(int index)
        {
            var color = AllCapsuleColors[index];
            
            this.ChangeCupColor(OpenCapsule, color);
        }

        /// <summary>
        /// The index is not used; the open capsule becomes rainbow regardless of what was recorded.
        /// </summary>
        public void SetOpenCupsuleToRainbow(int index)
        {
            var color = CapsuleColor.Rainbow;
            
            this.ChangeCupColor(OpenCapsule, color);
        }

        #endregion
    }
}
