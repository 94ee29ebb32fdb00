/*
 * Holds a set of nested messages plus one boolean flag, and converts them to and from the protocol
 * buffer wire format. ParseFrom builds an instance through CreateInstance and fills it with
 * MergeFrom, which reads each known tag into the matching pre-created field object. WriteTo emits
 * every non-null field in ascending field-number order. CalcSerializedSize walks the same fields
 * with the same numbers and conditions, so the computed length matches the bytes written. Process
 * passes the whole frame to the GameManager singleton.
 */
using System.Diagnostics;
using System.IO;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;

namespace Msg
{
    /// <summary>
    /// Field numbers 2 and 11 have no member here, so their tags reach the default branch of
    /// MergeFrom and are skipped. Every other number from 1 to 57 maps to exactly one public field.
    /// </summary>
    public sealed class UpdateFrame : Google.ProtocolBuffers.Message, IMessageProcessor
    {
        /// <summary>
        /// Every message field starts as a fresh object rather than null. MergeFrom depends on this
        /// because it reads into the existing object. It also means WriteTo writes every message
        /// field, even an empty one, as a tag plus a length prefix, unless a caller sets the field
        /// to null.
        /// </summary>
        public DebugTitle DebugTitle = new DebugTitle();
        /// <summary>
        /// Field 55 is the only scalar field. It is read as a varint (tag 440 = 55 * 8 + 0). Unlike
        /// the message fields, it is written and counted in the size only when true, so false costs
        /// no bytes.
        /// </summary>
        public bool IsRpg;
        /// <summary>
        /// Field 3 follows DebugTitle directly because number 2 has no member; its tag is 26 (3 * 8
        /// + 2).
        /// </summary>
        public TrialKotodama TrialKotodama = new TrialKotodama();
        public TrialPreparation TrialPreparation = new TrialPreparation();
        public WrdScriptManager WrdScriptManager = new WrdScriptManager();
        public SaibanManager SaibanManager = new SaibanManager();
        public Tansaku Tansaku = new Tansaku();
        public ControlPad ControlPad = new ControlPad();
        public Logo Logo = new Logo();
        public TitleSequence TitleSequence = new TitleSequence();
        /// <summary>
        /// Field 12 comes after the unused number 11, so its tag is 98 rather than following
        /// TitleSequence's 82 by 8.
        /// </summary>
        public MenuWindow MenuWindow = new MenuWindow();
        public EventGallery EventGallery = new EventGallery();
        public SuccessUi SuccessUi = new SuccessUi();
        public ExtraCommonList ExtraCommonList = new ExtraCommonList();
        /// <summary>
        /// Field 16 is the first field whose tag (130) is above 127, so its tag takes two varint
        /// bytes on the wire instead of one.
        /// </summary>
        public RpgTitleUi RpgTitleUi = new RpgTitleUi();
        public RpgPrologueUi RpgPrologeuUi = new RpgPrologueUi();
        public RpgBaseCampMenuUi RpgBasecampMenuUi = new RpgBaseCampMenuUi();
        public RpgUiItemCreationUi RpgUiItemcreationUi = new RpgUiItemCreationUi();
        public RpgBaseCampEnterDungeonMenuUi RpgBasecampEnterdungeonMenuUi = new RpgBaseCampEnterDungeonMenuUi();
        public RpgBaseCampExitUi RpgBasecampExitUi = new RpgBaseCampExitUi();
        public RpgBaseCampStatusMenuUi RpgBasecampStatusMenuUi = new RpgBaseCampStatusMenuUi();
        public RpgBattleMainUi RpgBattleMainUi = new RpgBattleMainUi();
        public RpgDungeonMainUi RpgDungeonMainUi = new RpgDungeonMainUi();
        public RpgMessageUi RpgMessageUi = new RpgMessageUi();
        public HelpManager HelpManager = new HelpManager();
        public CarddessSceneMain CarddessSceneMain = new CarddessSceneMain();
        public ExtraTop ExtraTop = new ExtraTop();
        public SaveData SaveData = new SaveData();
        public Anagram Anagram = new Anagram();
        public TheoryArmingGameMain TheoryArming = new TheoryArmingGameMain();
        public Imagination Imagination = new Imagination();
        public MovieGallery MovieGallery = new MovieGallery();
        public ArtworkGallery ArtworkGallery = new ArtworkGallery();
        public ShinmitsuGallery ShinmitsuGallery = new ShinmitsuGallery();
        public SoundGallery SoundGallery = new SoundGallery();
        public BrainDrive BrainDrive = new BrainDrive();
        public CharacterGallery CharacterGallery = new CharacterGallery();
        public UltimateGallery UltimateGallery = new UltimateGallery();
        public AinoriUi AinoriUi = new AinoriUi();
        public MonomonoMachine MonomonoMachine = new MonomonoMachine();
        public SakeNoTukamidori SakeNoTukamidori = new SakeNoTukamidori();
        public CasinoWindow CasinoWindow = new CasinoWindow();
        public ProgWorldManager ProgWorldManager = new ProgWorldManager();
        public SaveLoadUi SaveLoadUi = new SaveLoadUi();
        public BrainDriveInfo BrainDriveInfo = new BrainDriveInfo();
        public DraEventDrama DraEventDrama = new DraEventDrama();
        public CasinoPrizeExchange CasinoPrizeExchange = new CasinoPrizeExchange();
        public CasinoCoinExchange CasinoCoinExchange = new CasinoCoinExchange();
        public SlotMachine SlotMachine = new SlotMachine();
        public Escape Escape = new Escape();
        public TowaRun TowaRun = new TowaRun();
        public Monolith Monolith = new Monolith();
        public Kinko Kinko = new Kinko();
        public Movie Movie = new Movie();
        /// <summary>
        /// Field 57 has the highest number here; its tag 458 (57 * 8 + 2) is the last case in
        /// MergeFrom.
        /// </summary>
        public ScriptSave ScriptSave = new ScriptSave();

        /// <summary>
        /// Beyond the field initializers nothing runs, so a new instance already has every message
        /// field non-null and IsRpg false.
        /// </summary>
        public UpdateFrame()
        {
        }

        /// <summary>
        /// Creates an instance and calls Finish on it, and every ParseFrom overload starts from
        /// this. Finish is empty in this class, so the result is currently the same as CreateEmpty.
        /// </summary>
        public static UpdateFrame CreateInstance()
        {
            var updateFrame = new UpdateFrame();
            updateFrame.Finish();
            return updateFrame;
        }

        /// <summary>
        /// Skips the Finish call that CreateInstance makes, returning the object straight from the
        /// constructor.
        /// </summary>
        public static UpdateFrame CreateEmpty()
        {
            return new UpdateFrame();
        }

        /// <summary>
        /// Returns one shared instance held in the static field below, not a copy. Its public
        /// fields are therefore visible to, and changeable by, every caller that reads it.
        /// </summary>
        public static UpdateFrame DefaultInstance => defaultInstance;

        /// <summary>
        /// Nothing to set up, since the field initializers already create all nested objects.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// Left empty, but CreateInstance still calls it, so any post-construction step placed here
        /// would run before parsing in every ParseFrom overload.
        /// </summary>
        public override void Finish()
        {
        }

        /// <summary>
        /// The three ParseFrom overloads differ only in their input source. Each creates a fresh
        /// instance with CreateInstance and merges the input into it. The result holds what the
        /// input sets on top of freshly constructed nested objects.
        /// </summary>
        public static UpdateFrame ParseFrom(byte[] data)
        {
            var updateFrame = CreateInstance();
            updateFrame.MergeFrom(data);
            return updateFrame;
        }

        /// <summary>
        /// Same sequence as the byte-array overload, reading from a stream instead.
        /// </summary>
        public static UpdateFrame ParseFrom(Stream input)
        {
            var updateFrame = CreateInstance();
            updateFrame.MergeFrom(input);
            return updateFrame;
        }

        /// <summary>
        /// Merges straight through the MergeFrom override below, with no intermediate wrapping.
        /// </summary>
        public static UpdateFrame ParseFrom(CodedInputStream input)
        {
            var updateFrame = CreateInstance();
            updateFrame.MergeFrom(input);
            return updateFrame;
        }

        /// <summary>
        /// Reads tags until none remain or an end-group tag appears, dispatching each to its field.
        /// A tag is the field number times 8 plus the wire type, and messages use wire type 2. So
        /// tag 10 is field 1 and tag 130 (16 * 8 + 2) is field 16. A repeated tag reads again into
        /// the same field object instead of replacing it.
        /// </summary>
        public override void MergeFrom(CodedInputStream input)
        {
            // ReadTag stores each tag it reads here and returns false when there is none left,
            // which ends the loop.
            uint tag = 0;
            while (input.ReadTag(ref tag))
                switch (tag)
                {
                    // Field number 0 is reserved, so a zero tag is never valid; it is raised as a
                    // parse error rather than skipped.
                    case 0:
                        throw InvalidProtocolBufferException.InvalidTag();
                    // Any unlisted tag lands here. That includes field numbers 2 and 11, and a
                    // known number arriving with an unexpected wire type, such as tag 8 (field 1
                    // as a varint).
                    default:
                        // An end-group tag marks the end of this message when it was nested as a
                        // group, so control returns to the enclosing reader. Other unknown fields
                        // are skipped and not kept, so writing the frame back out drops them.
                        if (WireFormat.IsEndGroupTag(tag)) return;
                        input.SkipField();
                        break;
                    // In C# case labels may appear in any order, so the default branch placed
                    // above does not stop these cases from matching.
                    case 10:
                        // ReadMessage is given the existing field object, so that object must be
                        // non-null when parsing starts. The initializers ensure this unless a
                        // caller has set the field to null.
                        input.ReadMessage(DebugTitle);
                        break;
                    case 26:
                        input.ReadMessage(TrialKotodama);
                        break;
                    case 34:
                        input.ReadMessage(TrialPreparation);
                        break;
                    case 42:
                        input.ReadMessage(WrdScriptManager);
                        break;
                    case 50:
                        input.ReadMessage(SaibanManager);
                        break;
                    case 58:
                        input.ReadMessage(Tansaku);
                        break;
                    case 66:
                        input.ReadMessage(ControlPad);
                        break;
                    case 74:
                        input.ReadMessage(Logo);
                        break;
                    case 82:
                        input.ReadMessage(TitleSequence);
                        break;
                    // The jump from 82 to 98 reflects the missing field 11; a tag of 90 arriving
                    // on the wire goes to the default branch and is skipped.
                    case 98:
                        input.ReadMessage(MenuWindow);
                        break;
                    case 106:
                        input.ReadMessage(EventGallery);
                        break;
                    case 114:
                        input.ReadMessage(SuccessUi);
                        break;
                    case 122:
                        input.ReadMessage(ExtraCommonList);
                        break;
                    case 130:
                        input.ReadMessage(RpgTitleUi);
                        break;
                    case 138:
                        input.ReadMessage(RpgPrologeuUi);
                        break;
                    case 146:
                        input.ReadMessage(RpgBasecampMenuUi);
                        break;
                    case 154:
                        input.ReadMessage(RpgUiItemcreationUi);
                        break;
                    case 162:
                        input.ReadMessage(RpgBasecampEnterdungeonMenuUi);
                        break;
                    case 170:
                        input.ReadMessage(RpgBasecampExitUi);
                        break;
                    case 178:
                        input.ReadMessage(RpgBasecampStatusMenuUi);
                        break;
                    case 186:
                        input.ReadMessage(RpgBattleMainUi);
                        break;
                    case 194:
                        input.ReadMessage(RpgDungeonMainUi);
                        break;
                    case 202:
                        input.ReadMessage(RpgMessageUi);
                        break;
                    case 210:
                        input.ReadMessage(HelpManager);
                        break;
                    case 218:
                        input.ReadMessage(CarddessSceneMain);
                        break;
                    case 226:
                        input.ReadMessage(ExtraTop);
                        break;
                    case 234:
                        input.ReadMessage(SaveData);
                        break;
                    case 242:
                        input.ReadMessage(Anagram);
                        break;
                    case 250:
                        input.ReadMessage(TheoryArming);
                        break;
                    case 258:
                        input.ReadMessage(Imagination);
                        break;
                    case 266:
                        input.ReadMessage(MovieGallery);
                        break;
                    case 274:
                        input.ReadMessage(ArtworkGallery);
                        break;
                    case 282:
                        input.ReadMessage(ShinmitsuGallery);
                        break;
                    case 290:
                        input.ReadMessage(SoundGallery);
                        break;
                    case 298:
                        input.ReadMessage(BrainDrive);
                        break;
                    case 306:
                        input.ReadMessage(CharacterGallery);
                        break;
                    case 314:
                        input.ReadMessage(UltimateGallery);
                        break;
                    case 322:
                        input.ReadMessage(AinoriUi);
                        break;
                    case 330:
                        input.ReadMessage(MonomonoMachine);
                        break;
                    case 338:
                        input.ReadMessage(SakeNoTukamidori);
                        break;
                    case 346:
                        input.ReadMessage(CasinoWindow);
                        break;
                    case 354:
                        input.ReadMessage(ProgWorldManager);
                        break;
                    case 362:
                        input.ReadMessage(SaveLoadUi);
                        break;
                    case 370:
                        input.ReadMessage(BrainDriveInfo);
                        break;
                    case 378:
                        input.ReadMessage(DraEventDrama);
                        break;
                    case 386:
                        input.ReadMessage(CasinoPrizeExchange);
                        break;
                    case 394:
                        input.ReadMessage(CasinoCoinExchange);
                        break;
                    case 402:
                        input.ReadMessage(SlotMachine);
                        break;
                    case 410:
                        input.ReadMessage(Escape);
                        break;
                    case 418:
                        input.ReadMessage(TowaRun);
                        break;
                    case 426:
                        input.ReadMessage(Monolith);
                        break;
                    case 434:
                        input.ReadMessage(Kinko);
                        break;
                    // This is the only varint case: 440 = 55 * 8 + 0. It sits between Kinko (434)
                    // and Movie (450) even though IsRpg is declared second among the fields.
                    case 440:
                        // ReadBool writes straight into the IsRpg field through the ref argument.
                        input.ReadBool(ref IsRpg);
                        break;
                    case 450:
                        input.ReadMessage(Movie);
                        break;
                    case 458:
                        input.ReadMessage(ScriptSave);
                        break;
                }
        }

        /// <summary>
        /// Writes fields in ascending field-number order, each message as its tag, a length prefix
        /// and its body. SerializedSize must agree byte for byte with what this method emits. Any
        /// field added, removed or renumbered here has to change the same way in CalcSerializedSize
        /// and in the MergeFrom tag cases.
        /// </summary>
        public override void WriteTo(CodedOutputStream output)
        {
            // The null checks let a caller leave a nested message out by setting its field to
            // null. With the default initializers none are null, so every message field is
            // written.
            if (DebugTitle != null)
                output.WriteMessage(1, DebugTitle);
            if (TrialKotodama != null)
                output.WriteMessage(3, TrialKotodama);
            if (TrialPreparation != null)
                output.WriteMessage(4, TrialPreparation);
            if (WrdScriptManager != null)
                output.WriteMessage(5, WrdScriptManager);
            if (SaibanManager != null)
                output.WriteMessage(6, SaibanManager);
            if (Tansaku != null)
                output.WriteMessage(7, Tansaku);
            if (ControlPad != null)
                output.WriteMessage(8, ControlPad);
            if (Logo != null)
                output.WriteMessage(9, Logo);
            if (TitleSequence != null)
                output.WriteMessage(10, TitleSequence);
            // Number 11 is absent here as well, so the output never contains a field 11 for
            // MergeFrom to skip.
            if (MenuWindow != null)
                output.WriteMessage(12, MenuWindow);
            if (EventGallery != null)
                output.WriteMessage(13, EventGallery);
            if (SuccessUi != null)
                output.WriteMessage(14, SuccessUi);
            if (ExtraCommonList != null)
                output.WriteMessage(15, ExtraCommonList);
            if (RpgTitleUi != null)
                output.WriteMessage(16, RpgTitleUi);
            if (RpgPrologeuUi != null)
                output.WriteMessage(17, RpgPrologeuUi);
            if (RpgBasecampMenuUi != null)
                output.WriteMessage(18, RpgBasecampMenuUi);
            if (RpgUiItemcreationUi != null)
                output.WriteMessage(19, RpgUiItemcreationUi);
            if (RpgBasecampEnterdungeonMenuUi != null)
                output.WriteMessage(20, RpgBasecampEnterdungeonMenuUi);
            if (RpgBasecampExitUi != null)
                output.WriteMessage(21, RpgBasecampExitUi);
            if (RpgBasecampStatusMenuUi != null)
                output.WriteMessage(22, RpgBasecampStatusMenuUi);
            if (RpgBattleMainUi != null)
                output.WriteMessage(23, RpgBattleMainUi);
            if (RpgDungeonMainUi != null)
                output.WriteMessage(24, RpgDungeonMainUi);
            if (RpgMessageUi != null)
                output.WriteMessage(25, RpgMessageUi);
            if (HelpManager != null)
                output.WriteMessage(26, HelpManager);
            if (CarddessSceneMain != null)
                output.WriteMessage(27, CarddessSceneMain);
            if (ExtraTop != null)
                output.WriteMessage(28, ExtraTop);
            if (SaveData != null)
                output.WriteMessage(29, SaveData);
            if (Anagram != null)
                output.WriteMessage(30, Anagram);
            if (TheoryArming != null)
                output.WriteMessage(31, TheoryArming);
            if (Imagination != null)
                output.WriteMessage(32, Imagination);
            if (MovieGallery != null)
                output.WriteMessage(33, MovieGallery);
            if (ArtworkGallery != null)
                output.WriteMessage(34, ArtworkGallery);
            if (ShinmitsuGallery != null)
                output.WriteMessage(35, ShinmitsuGallery);
            if (SoundGallery != null)
                output.WriteMessage(36, SoundGallery);
            if (BrainDrive != null)
                output.WriteMessage(37, BrainDrive);
            if (CharacterGallery != null)
                output.WriteMessage(38, CharacterGallery);
            if (UltimateGallery != null)
                output.WriteMessage(39, UltimateGallery);
            if (AinoriUi != null)
                output.WriteMessage(40, AinoriUi);
            if (MonomonoMachine != null)
                output.WriteMessage(41, MonomonoMachine);
            if (SakeNoTukamidori != null)
                output.WriteMessage(42, SakeNoTukamidori);
            if (CasinoWindow != null)
                output.WriteMessage(43, CasinoWindow);
            if (ProgWorldManager != null)
                output.WriteMessage(44, ProgWorldManager);
            if (SaveLoadUi != null)
                output.WriteMessage(45, SaveLoadUi);
            if (BrainDriveInfo != null)
                output.WriteMessage(46, BrainDriveInfo);
            if (DraEventDrama != null)
                output.WriteMessage(47, DraEventDrama);
            if (CasinoPrizeExchange != null)
                output.WriteMessage(48, CasinoPrizeExchange);
            if (CasinoCoinExchange != null)
                output.WriteMessage(49, CasinoCoinExchange);
            if (SlotMachine != null)
                output.WriteMessage(50, SlotMachine);
            if (Escape != null)
                output.WriteMessage(51, Escape);
            if (TowaRun != null)
                output.WriteMessage(52, TowaRun);
            if (Monolith != null)
                output.WriteMessage(53, Monolith);
            if (Kinko != null)
                output.WriteMessage(54, Kinko);
            // IsRpg is written only when true, and CalcSerializedSize uses the same condition. A
            // frame with IsRpg false reads back as false because the field keeps its default.
            if (IsRpg)
                output.WriteBool(55, IsRpg);
            if (Movie != null)
                output.WriteMessage(56, Movie);
            if (ScriptSave != null)
                output.WriteMessage(57, ScriptSave);
        }

        /// <summary>
        /// Recomputed on every read with no cache, so each access walks all fields and, through
        /// ComputeMessageSize, the size of each nested message as well.
        /// </summary>
        public override int SerializedSize => CalcSerializedSize();

        /// <summary>
        /// Sums the encoded size of exactly what WriteTo writes. Each message contributes its tag
        /// bytes, the length varint and the body. Tags for fields 1 to 15 fit in one byte; fields
        /// 16 and above take two.
        /// </summary>
        private int CalcSerializedSize()
        {
            // Starting from zero means a frame with every message field set to null and IsRpg
            // false has size 0.
            var size = 0;

            if (DebugTitle != null)
                size += CodedOutputStream.ComputeMessageSize(1, DebugTitle);
            if (TrialKotodama != null)
                size += CodedOutputStream.ComputeMessageSize(3, TrialKotodama);
            if (TrialPreparation != null)
                size += CodedOutputStream.ComputeMessageSize(4, TrialPreparation);
            if (WrdScriptManager != null)
                size += CodedOutputStream.ComputeMessageSize(5, WrdScriptManager);
            if (SaibanManager != null)
                size += CodedOutputStream.ComputeMessageSize(6, SaibanManager);
            if (Tansaku != null)
                size += CodedOutputStream.ComputeMessageSize(7, Tansaku);
            if (ControlPad != null)
                size += CodedOutputStream.ComputeMessageSize(8, ControlPad);
            if (Logo != null)
                size += CodedOutputStream.ComputeMessageSize(9, Logo);
            if (TitleSequence != null)
                size += CodedOutputStream.ComputeMessageSize(10, TitleSequence);
            if (MenuWindow != null)
                size += CodedOutputStream.ComputeMessageSize(12, MenuWindow);
            if (EventGallery != null)
                size += CodedOutputStream.ComputeMessageSize(13, EventGallery);
            if (SuccessUi != null)
                size += CodedOutputStream.ComputeMessageSize(14, SuccessUi);
            if (ExtraCommonList != null)
                size += CodedOutputStream.ComputeMessageSize(15, ExtraCommonList);
            if (RpgTitleUi != null)
                size += CodedOutputStream.ComputeMessageSize(16, RpgTitleUi);
            if (RpgPrologeuUi != null)
                size += CodedOutputStream.ComputeMessageSize(17, RpgPrologeuUi);
            if (RpgBasecampMenuUi != null)
                size += CodedOutputStream.ComputeMessageSize(18, RpgBasecampMenuUi);
            if (RpgUiItemcreationUi != null)
                size += CodedOutputStream.ComputeMessageSize(19, RpgUiItemcreationUi);
            if (RpgBasecampEnterdungeonMenuUi != null)
                size += CodedOutputStream.ComputeMessageSize(20, RpgBasecampEnterdungeonMenuUi);
            if (RpgBasecampExitUi != null)
                size += CodedOutputStream.ComputeMessageSize(21, RpgBasecampExitUi);
            if (RpgBasecampStatusMenuUi != null)
                size += CodedOutputStream.ComputeMessageSize(22, RpgBasecampStatusMenuUi);
            if (RpgBattleMainUi != null)
                size += CodedOutputStream.ComputeMessageSize(23, RpgBattleMainUi);
            if (RpgDungeonMainUi != null)
                size += CodedOutputStream.ComputeMessageSize(24, RpgDungeonMainUi);
            if (RpgMessageUi != null)
                size += CodedOutputStream.ComputeMessageSize(25, RpgMessageUi);
            if (HelpManager != null)
                size += CodedOutputStream.ComputeMessageSize(26, HelpManager);
            if (CarddessSceneMain != null)
                size += CodedOutputStream.ComputeMessageSize(27, CarddessSceneMain);
            if (ExtraTop != null)
                size += CodedOutputStream.ComputeMessageSize(28, ExtraTop);
            if (SaveData != null)
                size += CodedOutputStream.ComputeMessageSize(29, SaveData);
            if (Anagram != null)
                size += CodedOutputStream.ComputeMessageSize(30, Anagram);
            if (TheoryArming != null)
                size += CodedOutputStream.ComputeMessageSize(31, TheoryArming);
            if (Imagination != null)
                size += CodedOutputStream.ComputeMessageSize(32, Imagination);
            if (MovieGallery != null)
                size += CodedOutputStream.ComputeMessageSize(33, MovieGallery);
            if (ArtworkGallery != null)
                size += CodedOutputStream.ComputeMessageSize(34, ArtworkGallery);
            if (ShinmitsuGallery != null)
                size += CodedOutputStream.ComputeMessageSize(35, ShinmitsuGallery);
            if (SoundGallery != null)
                size += CodedOutputStream.ComputeMessageSize(36, SoundGallery);
            if (BrainDrive != null)
                size += CodedOutputStream.ComputeMessageSize(37, BrainDrive);
            if (CharacterGallery != null)
                size += CodedOutputStream.ComputeMessageSize(38, CharacterGallery);
            if (UltimateGallery != null)
                size += CodedOutputStream.ComputeMessageSize(39, UltimateGallery);
            if (AinoriUi != null)
                size += CodedOutputStream.ComputeMessageSize(40, AinoriUi);
            if (MonomonoMachine != null)
                size += CodedOutputStream.ComputeMessageSize(41, MonomonoMachine);
            if (SakeNoTukamidori != null)
                size += CodedOutputStream.ComputeMessageSize(42, SakeNoTukamidori);
            if (CasinoWindow != null)
                size += CodedOutputStream.ComputeMessageSize(43, CasinoWindow);
            if (ProgWorldManager != null)
                size += CodedOutputStream.ComputeMessageSize(44, ProgWorldManager);
            if (SaveLoadUi != null)
                size += CodedOutputStream.ComputeMessageSize(45, SaveLoadUi);
            if (BrainDriveInfo != null)
                size += CodedOutputStream.ComputeMessageSize(46, BrainDriveInfo);
            if (DraEventDrama != null)
                size += CodedOutputStream.ComputeMessageSize(47, DraEventDrama);
            if (CasinoPrizeExchange != null)
                size += CodedOutputStream.ComputeMessageSize(48, CasinoPrizeExchange);
            if (CasinoCoinExchange != null)
                size += CodedOutputStream.ComputeMessageSize(49, CasinoCoinExchange);
            if (SlotMachine != null)
                size += CodedOutputStream.ComputeMessageSize(50, SlotMachine);
            if (Escape != null)
                size += CodedOutputStream.ComputeMessageSize(51, Escape);
            if (TowaRun != null)
                size += CodedOutputStream.ComputeMessageSize(52, TowaRun);
            if (Monolith != null)
                size += CodedOutputStream.ComputeMessageSize(53, Monolith);
            if (Kinko != null)
                size += CodedOutputStream.ComputeMessageSize(54, Kinko);
            // A true value costs three bytes: two for tag 440, which exceeds 127, and one for the
            // bool itself.
            if (IsRpg)
                size += CodedOutputStream.ComputeBoolSize(55, IsRpg);
            if (Movie != null)
                size += CodedOutputStream.ComputeMessageSize(56, Movie);
            if (ScriptSave != null)
                size += CodedOutputStream.ComputeMessageSize(57, ScriptSave);

            return size;
        }

        /// <summary>
        /// Implements IMessageProcessor by handing this same frame object, not a copy, to the
        /// UpdateFrame method of the GameManager instance held by SerializedMonoSingleton.
        /// </summary>
        public void Process()
        {
            SerializedMonoSingleton<GameManager>.Instance.UpdateFrame(this);
        }

        /// <summary>
        /// DefaultInstance reads this field at call time, so its position at the end of the class
        /// does not matter. The shared object is built with the constructor alone, without the
        /// Finish call that CreateInstance adds.
        /// </summary>
        private static readonly UpdateFrame defaultInstance = new UpdateFrame();
    }
}
