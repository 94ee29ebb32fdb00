/*
 * Holds game tuning values as public fields with inline defaults. DoDataInit overwrites all of
 * them except GameCameraScrollDumpCurve from the main parameter table, using
 * DataParameterConverter. Awake publishes the component through the static Instance.
 * DataManager.DataProcess calls DoDataInit through that Instance once downloading finishes, so
 * this component must have woken before then. isInit becomes true only after every value has
 * loaded. When a key is missing, the fallback passed in DoDataInit applies, not the field
 * initializer.
 */
using UnityEngine;

public class GameMainParameter : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, and stays null until then. If several of these components exist, the last
    /// one to wake is the one that receives the table data.
    /// </summary>
    public static GameMainParameter Instance;

    /// <summary>
    /// Stays false until DoDataInit reaches its last line. Code that reads these fields can check
    /// it to tell table values from initializer defaults.
    /// </summary>
    [SerializeField] public bool isInit;

    //遊戲總回合次數
    public int GameTotalTurn = 50;
    public int DefaultCharacterId = 1; //默認角色ID 歐曼美租
    //角色移動速度 (每幾秒移動一個單位)
    public float CharacterMoveSpeedMin = 0.2f;
    /// <summary>
    /// The three CharacterMoveSpeed tiers fall from 0.2 to 0.1 to 0.05. The comment above reads
    /// them as seconds per unit, so higher tiers mean shorter intervals. These thresholds and the
    /// WithTime values are stored next to them, but no shown code reads them.
    /// </summary>
    public int MoveOverChangeToMid = 5;
    public float CharacterMoveSpeedMidWithTime = 2f;
    public float CharacterMoveSpeedMid = 0.1f;
    public int MoveOverChangeToMax = 11;
    public float CharacterMoveSpeedMaxWithTime = 3f;
    public float CharacterMoveSpeedMax = 0.05f;
    public float GoDirectionHighOffsetWhenOnStairs = 0.5f;


    public float GameCameraScrollDumpPower = 100;
    public float GameCameraScrollSpeed = 10f;
    public float GameCameraGamePadScrollSpeed = 0.5f;
    public float GameCameraScrollSpeed_Contorller = 4f;
    public float GameCameraScrollDumpDuration = 0.35f;
    public float GameCameraScrollDumpSpeed = 0.9f; //慣性拍擋放速度
    public float GameCameraScrollDumpMaxSpeed = 2.5f;
    public float GameCameraScrollDumpWaitTime = 0.1f;
    /// <summary>
    /// DoDataInit never assigns this curve, so it keeps whatever value the component was given
    /// outside this class.
    /// </summary>
    public AnimationCurve GameCameraScrollDumpCurve;
    public float GameCameraScrollMiniDumpDistance = 0;

    public float CameraSwitchNormalDuration = 0.5f;
    public float CameraSwitchMovingDuration = 0.5f;

    public float CameraZoomMin = 30;
    public float CameraZoomMax = 70;

    /// <summary>
    /// DoDataInit replaces this array as a whole, not element by element. A table value of "10/20"
    /// leaves two steps.
    /// </summary>
    public float[] CameraZoomStep = new float[] { 5, 14, 23, 32, 45, 50 };

    public float CameraZoomChangeSpeed = 50;

    public float CameraZoomPreFrameChangeValue = 5;

    public float AfterThrowZoomOutHight = 20; //投完骰子镜头向上拉一段

    public float AfterThrowZoomOutSpeed = 0.1f;

    /// <summary>
    /// DoDataInit turns negative table values positive, so only 0 or a positive limit remains after
    /// loading.
    /// </summary>
    public float CameraMoveHorizontalLimit = 300f; //0为无限制
    public float CameraMoveVerticalLimit = 300f; //0为无限制

    public float Anim_CharacterIdleSpeed = 1f;
    public float Anim_CharacterMovingSpeed = 6.5f;
    public float Anim_CharacterHappySpeed = 1f;
    public float Anim_CharacterSadSpeed = 1f;
    public Vector3 GameCameraScrollDirection = new Vector3(-1, 1, -1);

    //bool类型的参数
    public bool AllowCameraMoveAtThrowDice = true;

    public bool AllowCreatePlayerFootPrint = true;

    public int[] CharacterLearnSkillLimitByRarity = new int[] { 2, 3, 4, 5, 99 }; //角色學習技能的等級上限(稀有度2-6) SkillRankTable.xlsx/上限

    public int CharacterMaxLevel = 100;

    public int CardBagMaxStacks = 5;

    public int NpcSpawnAmount = 2;

    /// <summary>
    /// Stays empty until DoDataInit fills it with five entries in a fixed order. Index i here pairs
    /// with index i in CameraRotationSettings.
    /// </summary>
    public Vector3[] CameraPositionSettings = new Vector3[0];
    public Vector3[] CameraRotationSettings = new Vector3[0];
    public Vector3 NormalCameraPosition = new Vector3(-4.12f, 7f, 17f);
    public Vector3 NormalCameraRotation = new Vector3(0.16f, 0f, -0.09f);
    public Vector3 Dungeon_01_CameraPosition = new Vector3(-4.12f, 12f, 17f);
    public Vector3 Dungeon_01_CameraRotation = new Vector3(0.16f, 0f, -0.09f);
    public Vector3 Dungeon_02_CameraPosition = new Vector3(-4.12f, 12f, 17f);
    public Vector3 Dungeon_02_CameraRotation = new Vector3(0.16f, 0f, -0.09f);
    public Vector3 Dungeon_03_CameraPosition = new Vector3(-4.12f, 12f, 17f);
    public Vector3 Dungeon_03_CameraRotation = new Vector3(0.16f, 0f, -0.09f);
    public Vector3 CustomCamera_CameraPosition = new Vector3(-4.12f, 12f, 17f);
    public Vector3 CustomCamera_CameraRotation = new Vector3(0.16f, 0f, -0.09f);

    //卡牌属性的上升值 1-5星 阶级
    public int[] CardPropertyupByRank = new int[] { 2, 4, 6, 10 };

    //角色移動 每次點擊的移動距離
    public float MoveClickDistance = 100;

    //角色攻擊命中率基準值 (命中率 = 攻擊命中率基準值 + 敏捷 - 對方敏捷 + (攻方L-對方L))
    public int AttackAccuracyRateBase = 100;

    public string InclinationSkill_Sports = "1.5Return_Int=Set_Str_Power/1.5Return_Int=Set_Def_Up/EffectTimes=4";
    public string InclinationSkill_Intelligence = "Normalx2Return_Int=Set_NormalDamage";
    public string InclinationSkill_Variety = "30Return_Int=Set_HpRecover";

    public int InclinationType_Sports_Base_Probability = 20;
    public int InclinationType_Intelligence_Base_Probability = 20;
    public int InclinationType_Variety_Base_Probability = 25;
    public int InclinationType_Sports_Increase_Probability = 10;
    public int InclinationType_Intelligence_Increase_Probability = 10;
    public int InclinationType_Variety_Increase_Probability = 10;
    public int InclinationType_Variety_GetCardAmount = 1;
    public float Option_HighMoveSpeed = 3;

    public void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Each call looks up one key in the GameParameter table and assigns the result. If that table
    /// is missing, or if a cell fails to convert, an exception stops the method partway. The fields
    /// already assigned keep their new values, and isInit stays false.
    /// </summary>
    public void DoDataInit()
    {
        // The key strings must match the table's first column exactly, because the lookup
        // dictionary compares keys case-sensitively.
        GameTotalTurn = DataParameterConverter.GetMainGameDataByDataKey<int>("GameTotalTurn", 50);
        DefaultCharacterId = DataParameterConverter.GetMainGameDataByDataKey<int>("DefaultCharacterId", 1); //默認角色ID 歐曼美租
        CharacterMoveSpeedMin = DataParameterConverter.GetMainGameDataByDataKey<float>("CharacterMoveSpeedMin", 0.2f);
        MoveOverChangeToMid = DataParameterConverter.GetMainGameDataByDataKey<int>("MoveOverChangeToMid", 5);
        CharacterMoveSpeedMidWithTime = DataParameterConverter.GetMainGameDataByDataKey<int>("CharacterMoveSpeedMidWithTime", 2);
        CharacterMoveSpeedMid = DataParameterConverter.GetMainGameDataByDataKey<float>("CharacterMoveSpeedMid", 0.1f);
        MoveOverChangeToMax = DataParameterConverter.GetMainGameDataByDataKey<int>("MoveOverChangeToMax", 11);
        CharacterMoveSpeedMaxWithTime = DataParameterConverter.GetMainGameDataByDataKey<int>("CharacterMoveSpeedMaxWithTime", 3);
        CharacterMoveSpeedMax = DataParameterConverter.GetMainGameDataByDataKey<float>("CharacterMoveSpeedMax", 0.05f);
        GoDirectionHighOffsetWhenOnStairs = DataParameterConverter.GetMainGameDataByDataKey<float>("GoDirectionHighOffsetWhenOnStairs", 0.5f);

        GameCameraScrollSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraScrollSpeed", 10f);
        GameCameraGamePadScrollSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraGamePadScrollSpeed", 0.4f);
        GameCameraScrollSpeed_Contorller = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraScrollSpeed_Contorller", 4f);
        GameCameraScrollDumpDuration = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraScrollDumpDuration", 0.35f);
        GameCameraScrollDumpPower = DataParameterConverter.GetMainGameDataByDataKey<int>("GameCameraScrollDumpPower", 100);
        GameCameraScrollDumpSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraScrollDumpSpeed", 0.9f);
        GameCameraScrollDumpMaxSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraScrollDumpMaxSpeed", 2.5f);
        GameCameraScrollDumpWaitTime = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraScrollDumpWaitTime", 0.1f);
        GameCameraScrollMiniDumpDistance = DataParameterConverter.GetMainGameDataByDataKey<float>("GameCameraScrollMiniDumpDistance", 0);

        CameraSwitchNormalDuration = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraSwitchNormalDuration", 0.5f);
        CameraSwitchMovingDuration = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraSwitchMovingDuration", 0.25f);

        // After loading, a missing key gives these fallbacks rather than the initializers. For
        // example, CameraZoomMin becomes 5, not 30, and CameraZoomMax becomes 30, not 70.
        CameraZoomMin = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraZoomMin", 5f);
        CameraZoomMax = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraZoomMax", 30);
        // An array request succeeds only when the table declares the type FloatArray exactly. A
        // cell such as "5/14/23" yields a three-element array.
        CameraZoomStep = DataParameterConverter.GetMainGameDataByDataKey<float[]>("CameraZoomStep", new float[] { 5, 14, 23, 32, 45, 50 });
        CameraZoomChangeSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraZoomChangeSpeed", 10f);

        CameraZoomPreFrameChangeValue = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraZoomPreFrameChangeValue", 5f);

        AfterThrowZoomOutHight = DataParameterConverter.GetMainGameDataByDataKey<float>("AfterThrowZoomOutHight", 20f);

        AfterThrowZoomOutSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("AfterThrowZoomOutSpeed", 0.1f);

        CameraMoveHorizontalLimit = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraMoveHorizontalLimit", 300f);
        // A table value of -150 is stored as 150, which keeps 0 as the only special value.
        if (CameraMoveHorizontalLimit < 0)
        {
            CameraMoveHorizontalLimit = Mathf.Abs(CameraMoveHorizontalLimit);
        }

        CameraMoveVerticalLimit = DataParameterConverter.GetMainGameDataByDataKey<float>("CameraMoveVerticalLimit", 300f);
        if (CameraMoveVerticalLimit < 0)
        {
            CameraMoveVerticalLimit = Mathf.Abs(CameraMoveVerticalLimit);
        }

        Anim_CharacterIdleSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("Anim_CharacterIdleSpeed", 1f);
        Anim_CharacterMovingSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("Anim_CharacterMovingSpeed", 6.5f); //動畫約為6.5/2繼續為測定版
        Anim_CharacterHappySpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("Anim_CharacterHappySpeed", 1f);
        Anim_CharacterSadSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("Anim_CharacterSadSpeed", 1f);

        // The cell needs three '/'-separated numbers with a Vector3 type. A missing key yields
        // (-1, 1, -1).
        GameCameraScrollDirection = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("GameCameraScrollDirection", new Vector3(-1, 1, -1));

        // Bool cells go through bool.Parse, which accepts "True" or "false" in any case. Text such
        // as "1" throws FormatException.
        AllowCameraMoveAtThrowDice = DataParameterConverter.GetMainGameDataByDataKey<bool>("AllowCameraMoveAtThrowDice", true);
        AllowCreatePlayerFootPrint = DataParameterConverter.GetMainGameDataByDataKey<bool>("AllowCreatePlayerFootPrint", true);

        // Requires the table type IntegerArray. The fallback array has five entries.
        CharacterLearnSkillLimitByRarity = DataParameterConverter.GetMainGameDataByDataKey<int[]>("CharacterLearnSkillLimitByRarity", new int[] { 2, 3, 4, 5, 99 });

        CharacterMaxLevel = DataParameterConverter.GetMainGameDataByDataKey<int>("CharacterMaxLevel", 100);

        CardBagMaxStacks = DataParameterConverter.GetMainGameDataByDataKey<int>("CardBagMaxStacks", 5);

        NpcSpawnAmount = DataParameterConverter.GetMainGameDataByDataKey<int>("NpcSpawnAmount", 2);

        //Camera
        {
            CardPropertyupByRank = DataParameterConverter.GetMainGameDataByDataKey<int[]>("CardPropertyupByRank", new int[] { 2, 4, 6, 10 });

            NormalCameraPosition = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("NormalCameraPosition", new Vector3(-4.12f, 7f, 17f));
            NormalCameraRotation = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("NormalCameraRotation", new Vector3(0.16f, 0f, -0.09f));
            Dungeon_01_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("Dungeon_01_CameraPosition", new Vector3(-4.12f, 12f, 17f));
            Dungeon_01_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("Dungeon_01_CameraRotation", new Vector3(0.16f, 0f, -0.09f));
            Dungeon_02_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("Dungeon_02_CameraPosition", new Vector3(-4.12f, 12f, 17f));
            Dungeon_02_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("Dungeon_02_CameraRotation", new Vector3(0.16f, 0f, -0.09f));
            Dungeon_03_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("Dungeon_03_CameraPosition", new Vector3(-4.12f, 12f, 17f));
            Dungeon_03_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("Dungeon_03_CameraRotation", new Vector3(0.16f, 0f, -0.09f));
            CustomCamera_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("CustomCamera_CameraPosition", new Vector3(-4.12f, 12f, 17f));
            CustomCamera_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey<Vector3>("CustomCamera_CameraRotation", new Vector3(0.16f, 0f, -0.09f));

            // The array is built after the individual camera fields are loaded, so it carries the
            // table values. Each call creates a new array, so any reference to the previous array
            // is not updated.
            CameraPositionSettings = new Vector3[]
            {
                NormalCameraPosition,
                Dungeon_01_CameraPosition,
                Dungeon_02_CameraPosition,
                Dungeon_03_CameraPosition,
                CustomCamera_CameraPosition,
            };

            // Keeps the same order as CameraPositionSettings, so a shared index selects a matching
            // position and rotation.
            CameraRotationSettings = new Vector3[]
            {
                 NormalCameraRotation,
                 Dungeon_01_CameraRotation,
                 Dungeon_02_CameraRotation,
                 Dungeon_03_CameraRotation,
                 CustomCamera_CameraRotation,
            };
        }

        //移動
        {
            MoveClickDistance = DataParameterConverter.GetMainGameDataByDataKey<float>("MoveClickDistance", 100);
        }

        //戰鬥
        {
            AttackAccuracyRateBase = DataParameterConverter.GetMainGameDataByDataKey<int>("AttackAccuracyRateBase", 100);

            // When the key is absent, this fallback string becomes the value, not the one in the
            // field initializer. The two strings are not identical.
            InclinationSkill_Sports = DataParameterConverter.GetMainGameDataByDataKey<string>("InclinationSkill_Sports", "1.5Return_Int=Set_Str_Power/1.5Return_Int=Set_Vit_Up/EffectTimes=4");
            InclinationSkill_Intelligence = DataParameterConverter.GetMainGameDataByDataKey<string>("InclinationSkill_Intelligence", "Normalx2Return_Int=Set_NormalDamage");
            InclinationSkill_Variety = DataParameterConverter.GetMainGameDataByDataKey<string>("InclinationSkill_Variety", "30Return_Int=Set_HpRecover");

            InclinationType_Sports_Base_Probability = DataParameterConverter.GetMainGameDataByDataKey<int>("InclinationType_Sports_Base_Probability", 20);
            InclinationType_Intelligence_Base_Probability = DataParameterConverter.GetMainGameDataByDataKey<int>("InclinationType_Intelligence_Base_Probability", 20);
            InclinationType_Variety_Base_Probability = DataParameterConverter.GetMainGameDataByDataKey<int>("InclinationType_Variety_Base_Probability", 25);

            InclinationType_Sports_Increase_Probability = DataParameterConverter.GetMainGameDataByDataKey<int>("InclinationType_Sports_Increase_Probability", 10);
            InclinationType_Intelligence_Increase_Probability = DataParameterConverter.GetMainGameDataByDataKey<int>("InclinationType_Intelligence_Increase_Probability", 10);
            InclinationType_Variety_Increase_Probability = DataParameterConverter.GetMainGameDataByDataKey<int>("InclinationType_Variety_Increase_Probability", 10);

            InclinationType_Variety_GetCardAmount = DataParameterConverter.GetMainGameDataByDataKey<int>("InclinationType_Variety_GetCardAmount", 1);
        }

        //其他
        {
            Option_HighMoveSpeed = DataParameterConverter.GetMainGameDataByDataKey<float>("Option_HighMoveSpeed", 3);
        }

        // Set only when every conversion above has succeeded, so true means all these fields hold
        // loaded or fallback values.
        isInit = true;
    }
}
