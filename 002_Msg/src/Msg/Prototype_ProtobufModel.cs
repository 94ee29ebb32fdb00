/*
 * Defines message classes that turn nested game and menu state into the protocol buffer wire
 * format and back. They sit on the pb::Message base from the Google.ProtocolBuffers namespace.
 * Each class reads with ParseFrom, which makes a fresh instance through CreateInstance and then
 * calls MergeFrom. MergeFrom reads tags until the input ends and routes each known tag to a field.
 * WriteTo and CalcSerializedSize walk the same fields in ascending field-number order under the
 * same conditions, so the size a parent writes as a length prefix matches the bytes actually
 * written. Container classes such as SakeNoTukamidori, VrFlashManager, ProgWorldManager and
 * TechouFlashManager hold sub-messages, ProgWorldCharaManager holds a repeated list, and the
 * Request classes carry scalar cursors and flags.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

    /// <summary>
    /// Container for five sub-messages as fields 1 to 5, all length-delimited on the wire.
    /// </summary>
    public sealed class SakeNoTukamidori : pb::Message {
        /// <summary>
        /// Runs Finish after construction; every ParseFrom overload below starts from an object
        /// built here.
        /// </summary>
        public static SakeNoTukamidori CreateInstance() {
            SakeNoTukamidori Inst = new SakeNoTukamidori();
            Inst.Finish();
            return Inst;
        }
        /// <summary>
        /// Skips Finish. While Finish is empty this gives the same object as CreateInstance, but
        /// any logic later placed in Finish reaches only CreateInstance objects.
        /// </summary>
        public static SakeNoTukamidori CreateEmpty() {
            return new SakeNoTukamidori();
        }
        /// <summary>
        /// One object shared by every caller of DefaultInstance, built by the constructor without
        /// Finish. Its fields are public and writable, so a change made through it is seen by every
        /// other reader.
        /// </summary>
        private static readonly SakeNoTukamidori defaultInstance = new SakeNoTukamidori();

        public static SakeNoTukamidori DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Each instance starts with its own empty sub-messages, so MergeFrom can read into them in
        /// place and WriteTo emits them even when nothing was ever set.
        /// </summary>
        public CasinoTitle CasinoTitle = new CasinoTitle();
        public CasinoOdds CasinoOdds = new CasinoOdds();
        public CasinoResult CasinoResult = new CasinoResult();
        public SakeTukaGame SakeTukaGame = new SakeTukaGame();
        public CasinoCoinExchange CoinExchange = new CasinoCoinExchange();

        /// <summary>
        /// The byte-array and Stream overloads call MergeFrom overloads on pb::Message rather than
        /// the CodedInputStream one here; all three follow the same create, merge, return sequence.
        /// </summary>
        public static SakeNoTukamidori ParseFrom(byte[] data) {
            SakeNoTukamidori Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static SakeNoTukamidori ParseFrom(global::System.IO.Stream input) {
            SakeNoTukamidori Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static SakeNoTukamidori ParseFrom(pb::CodedInputStream input) {
            SakeNoTukamidori Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        /// <summary>
        /// Reads into the existing sub-message objects rather than replacing them. A field that
        /// appears twice in the input therefore lands in the same object, and values already
        /// present before the call are kept unless the input sets them.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            // The loop ends when ReadTag reports no further tag, which is the normal end of this
            // message's bytes.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            // Field numbers start at 1, so a tag of 0 cannot come from a valid
                            // encoder and parsing stops with an exception.
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    // C# matches switch cases by value, so this default placed before the numbered
                    // cases still applies only to tags none of them list.
                    default: {
                            // An end-group tag closes the enclosing group, so the method returns
                            // and leaves the rest of the stream to its caller.
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            // Unknown fields are read past and discarded, so a newer sender's
                            // extra fields do not break parsing but are not kept for rewriting.
                            input.SkipField();
                            break;
                        }
                    // A tag is the field number shifted left by three, ORed with the wire type: 10
                    // = (1 << 3) | 2, meaning field 1, length-delimited.
                    case 10: {
                            input.ReadMessage(CasinoTitle);
                            break;
                        }
                    case 18: {
                            input.ReadMessage(CasinoOdds);
                            break;
                        }
                    case 26: {
                            input.ReadMessage(CasinoResult);
                            break;
                        }
                    case 34: {
                            input.ReadMessage(SakeTukaGame);
                            break;
                        }
                    // 42 = (5 << 3) | 2, field 5 length-delimited, which WriteTo below emits for
                    // CoinExchange.
                    case 42: {
                            input.ReadMessage(CoinExchange);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// The null checks let a caller drop a sub-message by setting it to null. Because the
        /// fields start non-null, an untouched sub-message is still written as a tag with a zero
        /// length.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
            if (CasinoTitle != null) {
                output.WriteMessage(1, CasinoTitle);
            }
            if (CasinoOdds != null) {
                output.WriteMessage(2, CasinoOdds);
            }
            if (CasinoResult != null) {
                output.WriteMessage(3, CasinoResult);
            }
            if (SakeTukaGame != null) {
                output.WriteMessage(4, SakeTukaGame);
            }
            if (CoinExchange != null) {
                output.WriteMessage(5, CoinExchange);
            }
        }

        /// <summary>
        /// Recomputed on every access by walking all fields; nothing is cached, so it always
        /// reflects the current field values.
        /// </summary>
        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// The conditions here must match WriteTo exactly. If the two diverge, a parent writing
        /// this message records a length prefix that differs from the bytes that follow it.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (CasinoTitle != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(1, CasinoTitle);
            }
            if (CasinoOdds != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(2, CasinoOdds);
            }
            if (CasinoResult != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(3, CasinoResult);
            }
            if (SakeTukaGame != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(4, SakeTukaGame);
            }
            if (CoinExchange != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(5, CoinExchange);
            }
            return size;
        }

    }

    /// <summary>
    /// Container for two sub-messages, VrMessage as field 1 and VrChoice as field 2.
    /// </summary>
    public sealed class VrFlashManager : pb::Message {
        public static VrFlashManager CreateInstance() {
            VrFlashManager Inst = new VrFlashManager();
            Inst.Finish();
            return Inst;
        }
        public static VrFlashManager CreateEmpty() {
            return new VrFlashManager();
        }
        private static readonly VrFlashManager defaultInstance = new VrFlashManager();

        public static VrFlashManager DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Initialized so MergeFrom can read into them directly and WriteTo always has something to
        /// emit.
        /// </summary>
        public VrMessage VrMessage = new VrMessage();
        public VrChoice VrChoice = new VrChoice();

        public static VrFlashManager ParseFrom(byte[] data) {
            VrFlashManager Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static VrFlashManager ParseFrom(global::System.IO.Stream input) {
            VrFlashManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static VrFlashManager ParseFrom(pb::CodedInputStream input) {
            VrFlashManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        /// <summary>
        /// Uses the same tag loop as the other classes; 10 routes to VrMessage and 18 = (2 &lt;&lt;
        /// 3) | 2 routes to VrChoice.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 10: {
                            input.ReadMessage(VrMessage);
                            break;
                        }
                    case 18: {
                            input.ReadMessage(VrChoice);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Writes field 1 before field 2, matching the order CalcSerializedSize sums them.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
            if (VrMessage != null) {
                output.WriteMessage(1, VrMessage);
            }
            if (VrChoice != null) {
                output.WriteMessage(2, VrChoice);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Sums the framed size of each non-null sub-message; the two fields add independently.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (VrMessage != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(1, VrMessage);
            }
            if (VrChoice != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(2, VrChoice);
            }
            return size;
        }

    }

    /// <summary>
    /// Wraps a single ProgWorldCharaManager as field 1.
    /// </summary>
    public sealed class ProgWorldManager : pb::Message {
        public static ProgWorldManager CreateInstance() {
            ProgWorldManager Inst = new ProgWorldManager();
            Inst.Finish();
            return Inst;
        }
        public static ProgWorldManager CreateEmpty() {
            return new ProgWorldManager();
        }
        private static readonly ProgWorldManager defaultInstance = new ProgWorldManager();

        public static ProgWorldManager DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Starts non-null, so even an empty manager is written as field 1 with a zero length.
        /// </summary>
        public ProgWorldCharaManager ProgWorldCharaManager = new ProgWorldCharaManager();

        public static ProgWorldManager ParseFrom(byte[] data) {
            ProgWorldManager Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static ProgWorldManager ParseFrom(global::System.IO.Stream input) {
            ProgWorldManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static ProgWorldManager ParseFrom(pb::CodedInputStream input) {
            ProgWorldManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        /// <summary>
        /// Only tag 10 is recognised; every other field is skipped by the default case.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 10: {
                            input.ReadMessage(ProgWorldCharaManager);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Emits nothing when the field has been set to null, giving an empty message.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
            if (ProgWorldCharaManager != null) {
                output.WriteMessage(1, ProgWorldCharaManager);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Mirrors WriteTo: zero when the field is null, otherwise the framed size of the nested
        /// manager.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (ProgWorldCharaManager != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(1, ProgWorldCharaManager);
            }
            return size;
        }

    }

    /// <summary>
    /// Holds a repeated field 1 of ProgWorldChara messages kept in a List.
    /// </summary>
    public sealed class ProgWorldCharaManager : pb::Message {
        public static ProgWorldCharaManager CreateInstance() {
            ProgWorldCharaManager Inst = new ProgWorldCharaManager();
            Inst.Finish();
            return Inst;
        }
        public static ProgWorldCharaManager CreateEmpty() {
            return new ProgWorldCharaManager();
        }
        private static readonly ProgWorldCharaManager defaultInstance = new ProgWorldCharaManager();

        public static ProgWorldCharaManager DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Parsing appends to this list, so calling MergeFrom on an instance that already holds
        /// entries keeps the old entries ahead of the new ones.
        /// </summary>
        public scg::List<ProgWorldChara> ProgWorldChara = new scg::List<ProgWorldChara>();

        public static ProgWorldCharaManager ParseFrom(byte[] data) {
            ProgWorldCharaManager Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static ProgWorldCharaManager ParseFrom(global::System.IO.Stream input) {
            ProgWorldCharaManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static ProgWorldCharaManager ParseFrom(pb::CodedInputStream input) {
            ProgWorldCharaManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 10: {
                            // Re-creates the list when a caller has set it to null, so parsing
                            // still has somewhere to put the elements.
                            if (ProgWorldChara == null) {
                                ProgWorldChara = new scg::List<ProgWorldChara>();
                            }
                            // The global::Msg prefix is needed because inside this class the bare
                            // name ProgWorldChara binds to the List field, not to the type, and a
                            // List has no CreateInstance. The tag and the factory are passed so
                            // each element is built through CreateInstance, the same path
                            // ParseFrom uses.
                            input.ReadMessageArray<ProgWorldChara>(tag, ProgWorldChara, global::Msg.ProgWorldChara.CreateInstance);
                            break;
                        }
                }
            }
        }

        public override void WriteTo(pb::CodedOutputStream output) {
            if (ProgWorldChara != null) {
                // Each element is written as its own field-1 entry; an empty list writes no bytes
                // at all.
                output.WriteMessageArray(1, ProgWorldChara);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        private int CalcSerializedSize() {
            int size = 0;
            if (ProgWorldChara != null) {
                // Every element carries its own tag and length prefix. Under the standard
                // encoding, three elements whose bodies are 4 bytes each cost (1 + 1 + 4) × 3 = 18
                // bytes.
                foreach (var i in ProgWorldChara) {
                    size += pb::CodedOutputStream.ComputeMessageSize(1, i);
                }
            }
            return size;
        }

    }

    /// <summary>
    /// Carries one boolean, Run, as field 1.
    /// </summary>
    public sealed class ProgWorldCharaRequest : pb::Message {
        public static ProgWorldCharaRequest CreateInstance() {
            ProgWorldCharaRequest Inst = new ProgWorldCharaRequest();
            Inst.Finish();
            return Inst;
        }
        public static ProgWorldCharaRequest CreateEmpty() {
            return new ProgWorldCharaRequest();
        }
        private static readonly ProgWorldCharaRequest defaultInstance = new ProgWorldCharaRequest();

        public static ProgWorldCharaRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// False is the default both here and on the wire, so a false value is never sent.
        /// </summary>
        public bool Run = false;

        public static ProgWorldCharaRequest ParseFrom(byte[] data) {
            ProgWorldCharaRequest Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static ProgWorldCharaRequest ParseFrom(global::System.IO.Stream input) {
            ProgWorldCharaRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static ProgWorldCharaRequest ParseFrom(pb::CodedInputStream input) {
            ProgWorldCharaRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 8: {
                            // Tag 8 = (1 << 3) | 0, field 1 encoded as a varint. The value is read
                            // straight into the field through the ref.
                            input.ReadBool(ref Run);
                            break;
                        }
                }
            }
        }

        public override void WriteTo(pb::CodedOutputStream output) {
            // False is left out, so a parsed message with no field 1 yields false. Merging into an
            // instance whose Run is already true leaves it true.
            if (Run != false) {
                output.WriteBool(1, Run);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Sums to 2 when Run is true, one tag byte plus one value byte, and to 0 when it is false.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (Run != false) {
                size += pb::CodedOutputStream.ComputeBoolSize(1, Run);
            }
            return size;
        }

    }

    /// <summary>
    /// Carries one integer, ChoiceSelect, as field 1.
    /// </summary>
    public sealed class VrChoiceRequest : pb::Message {
        public static VrChoiceRequest CreateInstance() {
            VrChoiceRequest Inst = new VrChoiceRequest();
            Inst.Finish();
            return Inst;
        }
        public static VrChoiceRequest CreateEmpty() {
            return new VrChoiceRequest();
        }
        private static readonly VrChoiceRequest defaultInstance = new VrChoiceRequest();

        public static VrChoiceRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Zero is the value both when the sender chose 0 and when it sent nothing; the two cases
        /// cannot be told apart after parsing.
        /// </summary>
        public int ChoiceSelect = 0;

        public static VrChoiceRequest ParseFrom(byte[] data) {
            VrChoiceRequest Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static VrChoiceRequest ParseFrom(global::System.IO.Stream input) {
            VrChoiceRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static VrChoiceRequest ParseFrom(pb::CodedInputStream input) {
            VrChoiceRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        /// <summary>
        /// Tag 8 routes to ChoiceSelect; other tags fall to the default case and are skipped.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 8: {
                            input.ReadInt32(ref ChoiceSelect);
                            break;
                        }
                }
            }
        }

        public override void WriteTo(pb::CodedOutputStream output) {
            // Zero is omitted to match the wire default. Negative values are written and, under
            // the standard int32 encoding, take ten bytes for the value.
            if (ChoiceSelect != 0) {
                output.WriteInt32(1, ChoiceSelect);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Under the standard encoding, ChoiceSelect = 3 gives 1 + 1 = 2 bytes, 300 gives 1 + 2 =
        /// 3, and −1 gives 1 + 10 = 11.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (ChoiceSelect != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(1, ChoiceSelect);
            }
            return size;
        }

    }

    /// <summary>
    /// Carries two integer cursors as varint fields 1 and 2.
    /// </summary>
    public sealed class SaveLoadUiRequest : pb::Message {
        public static SaveLoadUiRequest CreateInstance() {
            SaveLoadUiRequest Inst = new SaveLoadUiRequest();
            Inst.Finish();
            return Inst;
        }
        public static SaveLoadUiRequest CreateEmpty() {
            return new SaveLoadUiRequest();
        }
        private static readonly SaveLoadUiRequest defaultInstance = new SaveLoadUiRequest();

        public static SaveLoadUiRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// No initializer is written, but C# sets int fields to 0, so both start at the value
        /// WriteTo treats as absent.
        /// </summary>
        public int SelectCursor;
        public int DetailsCursor;

        public static SaveLoadUiRequest ParseFrom(byte[] data) {
            SaveLoadUiRequest Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static SaveLoadUiRequest ParseFrom(global::System.IO.Stream input) {
            SaveLoadUiRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static SaveLoadUiRequest ParseFrom(pb::CodedInputStream input) {
            SaveLoadUiRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    // 8 = (1 << 3) | 0 routes to SelectCursor, and 16 = (2 << 3) | 0 below routes
                    // to DetailsCursor.
                    case 8: {
                            input.ReadInt32(ref SelectCursor);
                            break;
                        }
                    case 16: {
                            input.ReadInt32(ref DetailsCursor);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Each cursor is checked separately, so one can be written while the other is left out.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
            if (SelectCursor != 0) {
                output.WriteInt32(1, SelectCursor);
            }
            if (DetailsCursor != 0) {
                output.WriteInt32(2, DetailsCursor);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// With SelectCursor = 1 and DetailsCursor = 0 the result is 2: tag byte plus one value
        /// byte for field 1, nothing for field 2.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (SelectCursor != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(1, SelectCursor);
            }
            if (DetailsCursor != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(2, DetailsCursor);
            }
            return size;
        }

    }

    /// <summary>
    /// Container for ten sub-messages in fields 1 to 10 plus a boolean flag in field 11.
    /// </summary>
    public sealed class TechouFlashManager : pb::Message {
        public static TechouFlashManager CreateInstance() {
            TechouFlashManager Inst = new TechouFlashManager();
            Inst.Finish();
            return Inst;
        }
        public static TechouFlashManager CreateEmpty() {
            return new TechouFlashManager();
        }
        private static readonly TechouFlashManager defaultInstance = new TechouFlashManager();

        public static TechouFlashManager DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public TechouTop Top = new TechouTop();
        public TechouMap Map = new TechouMap();
        public TechouKotodama Kotodama = new TechouKotodama();
        public TechouPresent Present = new TechouPresent();
        public TechouChara Chara = new TechouChara();
        public SkillSetUi SkillSetUi = new SkillSetUi();
        public TechouRule Rule = new TechouRule();
        /// <summary>
        /// A field named System hides the System namespace inside this class. That is why the
        /// Stream overload of ParseFrom spells the type global::System.IO.Stream.
        /// </summary>
        public TechouSystem System = new TechouSystem();
        public TechouOption Option = new TechouOption();
        public TechouKisekae Kisekae = new TechouKisekae();
        /// <summary>
        /// The only scalar here; it is written only when true.
        /// </summary>
        public bool IsCallSkill = false;

        public static TechouFlashManager ParseFrom(byte[] data) {
            TechouFlashManager Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static TechouFlashManager ParseFrom(global::System.IO.Stream input) {
            TechouFlashManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static TechouFlashManager ParseFrom(pb::CodedInputStream input) {
            TechouFlashManager Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        /// <summary>
        /// Tags 10 through 82 step by 8, one length-delimited field each from 1 to 10. Tag 88 is
        /// the varint bool.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 10: {
                            input.ReadMessage(Top);
                            break;
                        }
                    case 18: {
                            input.ReadMessage(Map);
                            break;
                        }
                    case 26: {
                            input.ReadMessage(Kotodama);
                            break;
                        }
                    case 34: {
                            input.ReadMessage(Present);
                            break;
                        }
                    case 42: {
                            input.ReadMessage(Chara);
                            break;
                        }
                    case 50: {
                            input.ReadMessage(SkillSetUi);
                            break;
                        }
                    case 58: {
                            input.ReadMessage(Rule);
                            break;
                        }
                    case 66: {
                            input.ReadMessage(System);
                            break;
                        }
                    case 74: {
                            input.ReadMessage(Option);
                            break;
                        }
                    // 82 = (10 << 3) | 2, field 10 length-delimited, for Kisekae.
                    case 82: {
                            input.ReadMessage(Kisekae);
                            break;
                        }
                    // 88 = (11 << 3) | 0, field 11 as a varint. The wire type differs from the
                    // sub-message tags because this field is a bool.
                    case 88: {
                            input.ReadBool(ref IsCallSkill);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Fields go out in ascending number order, the same order the size sum below adds them.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
            if (Top != null) {
                output.WriteMessage(1, Top);
            }
            if (Map != null) {
                output.WriteMessage(2, Map);
            }
            if (Kotodama != null) {
                output.WriteMessage(3, Kotodama);
            }
            if (Present != null) {
                output.WriteMessage(4, Present);
            }
            if (Chara != null) {
                output.WriteMessage(5, Chara);
            }
            if (SkillSetUi != null) {
                output.WriteMessage(6, SkillSetUi);
            }
            if (Rule != null) {
                output.WriteMessage(7, Rule);
            }
            if (System != null) {
                output.WriteMessage(8, System);
            }
            if (Option != null) {
                output.WriteMessage(9, Option);
            }
            if (Kisekae != null) {
                output.WriteMessage(10, Kisekae);
            }
            // A false IsCallSkill adds no bytes. A reader that gets no field 11 keeps whatever
            // value its instance already held, which is false for a freshly created one.
            if (IsCallSkill != false) {
                output.WriteBool(11, IsCallSkill);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// With all ten sub-messages empty and IsCallSkill false, each sub-message costs 2 bytes
        /// (tag and zero length), giving 20.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (Top != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(1, Top);
            }
            if (Map != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(2, Map);
            }
            if (Kotodama != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(3, Kotodama);
            }
            if (Present != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(4, Present);
            }
            if (Chara != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(5, Chara);
            }
            if (SkillSetUi != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(6, SkillSetUi);
            }
            if (Rule != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(7, Rule);
            }
            if (System != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(8, System);
            }
            if (Option != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(9, Option);
            }
            if (Kisekae != null) {
                size += pb::CodedOutputStream.ComputeMessageSize(10, Kisekae);
            }
            if (IsCallSkill != false) {
                size += pb::CodedOutputStream.ComputeBoolSize(11, IsCallSkill);
            }
            return size;
        }

    }

    /// <summary>
    /// Carries a menu index as varint field 1 and a flag as varint field 2.
    /// </summary>
    public sealed class TechouTopRequest : pb::Message {
        public static TechouTopRequest CreateInstance() {
            TechouTopRequest Inst = new TechouTopRequest();
            Inst.Finish();
            return Inst;
        }
        public static TechouTopRequest CreateEmpty() {
            return new TechouTopRequest();
        }
        private static readonly TechouTopRequest defaultInstance = new TechouTopRequest();

        public static TechouTopRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Both fields default to the value WriteTo omits, so a freshly created request serializes
        /// to zero bytes.
        /// </summary>
        public int SelectMenu = 0;
        public bool LauncherMap = false;

        public static TechouTopRequest ParseFrom(byte[] data) {
            TechouTopRequest Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static TechouTopRequest ParseFrom(global::System.IO.Stream input) {
            TechouTopRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static TechouTopRequest ParseFrom(pb::CodedInputStream input) {
            TechouTopRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    // 8 routes to SelectMenu; 16 = (2 << 3) | 0 below routes to LauncherMap.
                    case 8: {
                            input.ReadInt32(ref SelectMenu);
                            break;
                        }
                    case 16: {
                            input.ReadBool(ref LauncherMap);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// A SelectMenu of 0 and a false LauncherMap are both left out, and each is checked on its
        /// own.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
            if (SelectMenu != 0) {
                output.WriteInt32(1, SelectMenu);
            }
            if (LauncherMap != false) {
                output.WriteBool(2, LauncherMap);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// With SelectMenu = 2 and LauncherMap = true the sum is 2 + 2 = 4 bytes.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (SelectMenu != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(1, SelectMenu);
            }
            if (LauncherMap != false) {
                size += pb::CodedOutputStream.ComputeBoolSize(2, LauncherMap);
            }
            return size;
        }

    }

    /// <summary>
    /// Carries two integer selections as varint fields 1 and 2, with the same layout as
    /// SaveLoadUiRequest but different field names.
    /// </summary>
    public sealed class TechouMapRequest : pb::Message {
        public static TechouMapRequest CreateInstance() {
            TechouMapRequest Inst = new TechouMapRequest();
            Inst.Finish();
            return Inst;
        }
        public static TechouMapRequest CreateEmpty() {
            return new TechouMapRequest();
        }
        private static readonly TechouMapRequest defaultInstance = new TechouMapRequest();

        public static TechouMapRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Both start at 0, the value WriteTo treats as absent.
        /// </summary>
        public int SelectCursor = 0;
        public int SelectChara = 0;

        public static TechouMapRequest ParseFrom(byte[] data) {
            TechouMapRequest Inst = CreateInstance();
            Inst.MergeFrom(data);
            return Inst;
        }

        public static TechouMapRequest ParseFrom(global::System.IO.Stream input) {
            TechouMapRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        public static TechouMapRequest ParseFrom(pb::CodedInputStream input) {
            TechouMapRequest Inst = CreateInstance();
            Inst.MergeFrom(input);
            return Inst;
        }

        /// <summary>
        /// Tag 8 fills SelectCursor and tag 16 fills SelectChara; any other tag is skipped or ends
        /// the read.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }
                    default: {
                            if (pb::WireFormat.IsEndGroupTag(tag)) {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 8: {
                            input.ReadInt32(ref SelectCursor);
                            break;
                        }
                    case 16: {
                            input.ReadInt32(ref SelectChara);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Writes field 1 before field 2, omitting either one when it is zero.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
            if (SelectCursor != 0) {
                output.WriteInt32(1, SelectCursor);
            }
            if (SelectChara != 0) {
                output.WriteInt32(2, SelectChara);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// With SelectCursor = 0 and SelectChara = 5 only field 2 counts, giving 1 + 1 = 2 bytes.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (SelectCursor != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(1, SelectCursor);
            }
            if (SelectChara != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(2, SelectChara);
            }
            return size;
        }

    }

    #endregion
}

#pragma warning restore 1591, 0612, 3021
