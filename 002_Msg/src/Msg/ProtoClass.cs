/*
 * Defines eight message classes that encode and decode the protocol buffer wire format by hand
 * through the Google.ProtocolBuffers coded streams. Each class keeps its fields as public mutable
 * members, builds instances with CreateInstance (construct, then Finish) and fills them with
 * MergeFrom, which loops over tags and dispatches on the combined field number and wire type.
 * WriteTo emits only fields that differ from their defaults, and CalcSerializedSize applies the
 * same tests in the same order, so SerializedSize matches the bytes WriteTo produces. Nested
 * message fields are allocated when the object is created and then filled in place during parsing.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// Message with a single int32 at field number 1, encoded as a varint.
    /// </summary>
    public sealed class ExtraTopRequest : pb::Message
    {
        /// <summary>
        /// Zero is the wire default and is never written, so after parsing an explicit 0 and an
        /// absent field look the same.
        /// </summary>
        public int SelectCursor;
        public ExtraTopRequest()
        {
        }

        /// <summary>
        /// Factory that every ParseFrom overload uses: it constructs the object and then runs
        /// Finish. Finish is empty here, so the result is the same as CreateEmpty's.
        /// </summary>
        public static ExtraTopRequest CreateInstance()
        {
            var result = new ExtraTopRequest();
            result.Finish();
            return result;
        }

        /// <summary>
        /// Skips Finish. If Finish ever sets anything, only CreateInstance and the ParseFrom paths
        /// will pick it up.
        /// </summary>
        public static ExtraTopRequest CreateEmpty()
        {
            return new ExtraTopRequest();
        }

        /// <summary>
        /// Returns one shared object created by the static initializer. Its fields are public and
        /// mutable, so any write to it is seen by every caller of DefaultInstance.
        /// </summary>
        public static ExtraTopRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Empty override of the pb::Message hook; nothing in this class calls it.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// Called by CreateInstance after construction. It does nothing, so the starting values
        /// come only from field declarations.
        /// </summary>
        public override void Finish()
        {
        }

        /// <summary>
        /// Builds a fresh instance and passes the bytes to the byte-array MergeFrom overload that
        /// this class inherits from pb::Message rather than declares.
        /// </summary>
        public static ExtraTopRequest ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        /// <summary>
        /// Same pattern for a raw Stream, via the inherited Stream overload of MergeFrom.
        /// </summary>
        public static ExtraTopRequest ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        /// <summary>
        /// Calls the MergeFrom override below directly, so the caller's coded stream is advanced
        /// past every tag this message consumes.
        /// </summary>
        public static ExtraTopRequest ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        /// <summary>
        /// Reads tags until ReadTag returns false and assigns each recognised field. Merging into
        /// an object that already has values keeps any field the input does not mention. A field
        /// that appears twice ends up with the last value read.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input)
        {
            // Passed by ref so ReadTag can overwrite it on each pass of the loop.
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    // A tag of 0 means field number 0, which the wire format does not allow, so
                    // parsing stops with an exception instead of skipping it.
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    // Handles any tag this class does not recognise. An end-group tag ends this
                    // message, which matters when it is embedded as a group. Other unknown fields
                    // are skipped according to their wire type and discarded, so they are lost on
                    // a parse-and-write round trip.
                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // 8 = (1 << 3) | 0, which is field 1 as a varint. Field 1 sent with any other
                    // wire type produces a different tag and is skipped by the default branch.
                    case 8:
                        {
                            input.ReadInt32(ref SelectCursor);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Must test exactly the same conditions as CalcSerializedSize. Otherwise the length prefix
        /// a parent message writes from SerializedSize will not match the bytes emitted here.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output)
        {
            if (SelectCursor != 0)
            {
                output.WriteInt32(1, SelectCursor);
            }
        }

        /// <summary>
        /// Recomputed on every read with no cache, so it always reflects the current field values.
        /// </summary>
        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Example: with SelectCursor = 5 this returns 2 (tag byte 0x08 plus one varint byte). With
        /// -1 the value is sign-extended to a 10-byte varint, giving 11.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (SelectCursor != 0)
            {
                size += pb::CodedOutputStream.ComputeInt32Size(1, SelectCursor);
            }

            return size;
        }

        /// <summary>
        /// Created directly rather than through CreateInstance, so Finish is never run on the
        /// shared default.
        /// </summary>
        private static readonly ExtraTopRequest defaultInstance = new ExtraTopRequest();
    }

    /// <summary>
    /// Message pairing an int32 at field 1 with a string at field 2.
    /// </summary>
    public sealed class FlashAnim : pb::Message
    {
        public int Id;

        /// <summary>
        /// Starts as the empty string rather than null. The empty string is the value WriteTo
        /// treats as unset.
        /// </summary>
        public string Label = "";
        public FlashAnim()
        {
        }

        public static FlashAnim CreateInstance()
        {
            var result = new FlashAnim();
            result.Finish();
            return result;
        }

        public static FlashAnim CreateEmpty()
        {
            return new FlashAnim();
        }

        public static FlashAnim DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static FlashAnim ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static FlashAnim ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static FlashAnim ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                // Dispatches on the full tag value, so each case fixes both the field number and
                // the wire type it accepts.
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    case 8:
                        {
                            input.ReadInt32(ref Id);
                            break;
                        }

                    // 18 = (2 << 3) | 2, which is field 2 as a length-delimited value. ReadString
                    // replaces Label with the decoded text.
                    case 18:
                        {
                            input.ReadString(ref Label);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Writes fields in number order, 1 then 2. When both hold their defaults nothing is
        /// written and the encoding is zero bytes long.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output)
        {
            if (Id != 0)
            {
                output.WriteInt32(1, Id);
            }

            // C# compares strings by value here, so any non-empty label is written.
            if (Label != "")
            {
                output.WriteString(2, Label);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Example: Id = 7 and Label = "abc" give 2 bytes (tag plus varint) plus 5 bytes (tag,
        /// length byte, three UTF-8 bytes), for 7 in total.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (Id != 0)
            {
                size += pb::CodedOutputStream.ComputeInt32Size(1, Id);
            }

            if (Label != "")
            {
                size += pb::CodedOutputStream.ComputeStringSize(2, Label);
            }

            return size;
        }

        /// <summary>
        /// Shared default with Id 0 and an empty Label; it serializes to zero bytes.
        /// </summary>
        private static readonly FlashAnim defaultInstance = new FlashAnim();
    }

    /// <summary>
    /// Request carrying one boolean flag at field 1.
    /// </summary>
    public sealed class TheoryArmingGameMainRequest : pb::Message
    {
        /// <summary>
        /// Only true is written. False is the wire default, so a parsed false cannot be told apart
        /// from an absent field.
        /// </summary>
        public bool SkipNoramlGame;
        public TheoryArmingGameMainRequest()
        {
        }

        public static TheoryArmingGameMainRequest CreateInstance()
        {
            var result = new TheoryArmingGameMainRequest();
            result.Finish();
            return result;
        }

        public static TheoryArmingGameMainRequest CreateEmpty()
        {
            return new TheoryArmingGameMainRequest();
        }

        public static TheoryArmingGameMainRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TheoryArmingGameMainRequest ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static TheoryArmingGameMainRequest ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static TheoryArmingGameMainRequest ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            // Holds the most recent tag; ReadTag overwrites it on every pass.
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // A bool arrives as a varint under tag 8, and ReadBool stores the decoded
                    // flag.
                    case 8:
                        {
                            input.ReadBool(ref SkipNoramlGame);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// An instance holding the default false writes nothing at all.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output)
        {
            if (SkipNoramlGame)
            {
                output.WriteBool(1, SkipNoramlGame);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// True costs 2 bytes: the tag 0x08 and the value byte 1.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (SkipNoramlGame)
            {
                size += pb::CodedOutputStream.ComputeBoolSize(1, SkipNoramlGame);
            }

            return size;
        }

        private static readonly TheoryArmingGameMainRequest defaultInstance = new TheoryArmingGameMainRequest();
    }

    /// <summary>
    /// Wraps one nested TheoryMusicWordData message at field 1.
    /// </summary>
    public sealed class TheoryArmingMusic : pb::Message
    {
        /// <summary>
        /// Allocated at construction so MergeFrom can read into it without a null check. As a
        /// result every instance carries a WordData even when field 1 never appears in the input.
        /// </summary>
        public TheoryMusicWordData WordData = new TheoryMusicWordData();
        public TheoryArmingMusic()
        {
        }

        public static TheoryArmingMusic CreateInstance()
        {
            var result = new TheoryArmingMusic();
            result.Finish();
            return result;
        }

        public static TheoryArmingMusic CreateEmpty()
        {
            return new TheoryArmingMusic();
        }

        public static TheoryArmingMusic DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TheoryArmingMusic ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static TheoryArmingMusic ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static TheoryArmingMusic ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // 10 = (1 << 3) | 2, a length-delimited field 1. ReadMessage is handed the
                    // existing WordData, so the embedded bytes fill that object in place instead
                    // of replacing it.
                    case 10:
                        {
                            input.ReadMessage(WordData);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// WordData is only null if a caller assigns null, so field 1 is normally always written.
        /// If WordData serializes to zero bytes it still costs 2 bytes: tag 0x0A and length 0.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output)
        {
            if (WordData != null)
            {
                output.WriteMessage(1, WordData);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// ComputeMessageSize counts the tag, the length prefix and the nested object's own size,
        /// so this total depends on WordData's SerializedSize being accurate.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (WordData != null)
            {
                size += pb::CodedOutputStream.ComputeMessageSize(1, WordData);
            }

            return size;
        }

        /// <summary>
        /// Holds its own WordData instance created by the field initializer.
        /// </summary>
        private static readonly TheoryArmingMusic defaultInstance = new TheoryArmingMusic();
    }

    /// <summary>
    /// Groups four nested messages at fields 1 to 4. Each is allocated when the object is created
    /// and is written whenever it is non-null.
    /// </summary>
    public sealed class WrdScriptTrial : pb::Message
    {
        /// <summary>
        /// Field 1. Note that the field type is TheoryArmingGameMain, not the
        /// TheoryArmingGameMainRequest defined above.
        /// </summary>
        public TheoryArmingGameMain TheoryArmingFinal = new TheoryArmingGameMain();

        public VoteFlashManager VoteFlashManager = new VoteFlashManager();

        public ClimaxFlashManager ClimaxFlashManager = new ClimaxFlashManager();

        public ResultFlashManager ResultFlashManager = new ResultFlashManager();
        public WrdScriptTrial()
        {
        }

        public static WrdScriptTrial CreateInstance()
        {
            var result = new WrdScriptTrial();
            result.Finish();
            return result;
        }

        public static WrdScriptTrial CreateEmpty()
        {
            return new WrdScriptTrial();
        }

        public static WrdScriptTrial DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static WrdScriptTrial ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static WrdScriptTrial ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static WrdScriptTrial ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            uint tag = 0;
            // Unknown tags between the four known fields are skipped, so fields may arrive in any
            // order.
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // Tags 10, 18, 26 and 34 are fields 1 to 4, all with wire type 2. Each case
                    // passes the existing sub-object to ReadMessage so it is filled in place.
                    case 10:
                        {
                            input.ReadMessage(TheoryArmingFinal);
                            break;
                        }

                    case 18:
                        {
                            input.ReadMessage(VoteFlashManager);
                            break;
                        }

                    case 26:
                        {
                            input.ReadMessage(ClimaxFlashManager);
                            break;
                        }

                    case 34:
                        {
                            input.ReadMessage(ResultFlashManager);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// With the initial instances all present, all four entries are written. If every nested
        /// object serializes to zero bytes, the output is 8 bytes, 2 per entry.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output)
        {
            if (TheoryArmingFinal != null)
            {
                output.WriteMessage(1, TheoryArmingFinal);
            }

            if (VoteFlashManager != null)
            {
                output.WriteMessage(2, VoteFlashManager);
            }

            if (ClimaxFlashManager != null)
            {
                output.WriteMessage(3, ClimaxFlashManager);
            }

            // Field 4 is written last, matching the order CalcSerializedSize adds it.
            if (ResultFlashManager != null)
            {
                output.WriteMessage(4, ResultFlashManager);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Mirrors WriteTo's four null checks. An entry dropped from one method but not the other
        /// would make SerializedSize disagree with the written bytes.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (TheoryArmingFinal != null)
            {
                size += pb::CodedOutputStream.ComputeMessageSize(1, TheoryArmingFinal);
            }

            if (VoteFlashManager != null)
            {
                size += pb::CodedOutputStream.ComputeMessageSize(2, VoteFlashManager);
            }

            if (ClimaxFlashManager != null)
            {
                size += pb::CodedOutputStream.ComputeMessageSize(3, ClimaxFlashManager);
            }

            if (ResultFlashManager != null)
            {
                size += pb::CodedOutputStream.ComputeMessageSize(4, ResultFlashManager);
            }

            return size;
        }

        /// <summary>
        /// Its four nested objects are allocated separately from those of any parsed instance.
        /// </summary>
        private static readonly WrdScriptTrial defaultInstance = new WrdScriptTrial();
    }

    /// <summary>
    /// Request with four varint fields: an enum mode at field 1, an int32 at field 2 and two flags
    /// at fields 3 and 4.
    /// </summary>
    public sealed class SaibanHanronRequest : pb::Message
    {
        /// <summary>
        /// Starts at the enum's zero value. Because WriteTo tests Mode != 0, whichever member is
        /// numbered 0 is never sent, and a missing field reads back as that member.
        /// </summary>
        public SaibanHanron.Types.Mode Mode;

        public int SelectedSword;

        public bool OpenKotonohaL;

        public bool CloseKotonohaL;
        public SaibanHanronRequest()
        {
        }

        public static SaibanHanronRequest CreateInstance()
        {
            var result = new SaibanHanronRequest();
            result.Finish();
            return result;
        }

        public static SaibanHanronRequest CreateEmpty()
        {
            return new SaibanHanronRequest();
        }

        public static SaibanHanronRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static SaibanHanronRequest ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static SaibanHanronRequest ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static SaibanHanronRequest ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // 8 = field 1 as a varint; ReadEnum stores the decoded number in Mode.
                    case 8:
                        {
                            input.ReadEnum(ref Mode);
                            break;
                        }

                    // 16 = (2 << 3) | 0, field 2 as a varint.
                    case 16:
                        {
                            input.ReadInt32(ref SelectedSword);
                            break;
                        }

                    // 24 is field 3 as a varint; case 32 below is field 4 in the same way.
                    case 24:
                        {
                            input.ReadBool(ref OpenKotonohaL);
                            break;
                        }

                    case 32:
                        {
                            input.ReadBool(ref CloseKotonohaL);
                            break;
                        }
                }
            }
        }

        public override void WriteTo(pb::CodedOutputStream output)
        {
            if (Mode != 0)
            {
                // Converts to int for the numeric wire value, and the enum value itself is passed
                // as the third argument.
                output.WriteEnum(1, (int) Mode, Mode);
            }

            if (SelectedSword != 0)
            {
                output.WriteInt32(2, SelectedSword);
            }

            // `!= false` is the same test as the bare flag checks in the other classes; only true
            // is written.
            if (OpenKotonohaL != false)
            {
                output.WriteBool(3, OpenKotonohaL);
            }

            if (CloseKotonohaL != false)
            {
                output.WriteBool(4, CloseKotonohaL);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Example: Mode numbered 2, SelectedSword 3 and OpenKotonohaL true give 2 + 2 + 2 = 6
        /// bytes. CloseKotonohaL left false adds nothing.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (Mode != 0)
            {
                size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }

            if (SelectedSword != 0)
            {
                size += pb::CodedOutputStream.ComputeInt32Size(2, SelectedSword);
            }

            if (OpenKotonohaL != false)
            {
                size += pb::CodedOutputStream.ComputeBoolSize(3, OpenKotonohaL);
            }

            if (CloseKotonohaL != false)
            {
                size += pb::CodedOutputStream.ComputeBoolSize(4, CloseKotonohaL);
            }

            return size;
        }

        /// <summary>
        /// Shared default whose four fields all hold zero values and serialize to nothing.
        /// </summary>
        private static readonly SaibanHanronRequest defaultInstance = new SaibanHanronRequest();
    }

    /// <summary>
    /// Request holding a single float at field 1.
    /// </summary>
    public sealed class SaibanHanronCursorRequest : pb::Message
    {
        /// <summary>
        /// Encoded as a fixed 4-byte value, not a varint, so every nonzero angle costs the same.
        /// </summary>
        public float Rotate;
        public SaibanHanronCursorRequest()
        {
        }

        public static SaibanHanronCursorRequest CreateInstance()
        {
            var result = new SaibanHanronCursorRequest();
            result.Finish();
            return result;
        }

        public static SaibanHanronCursorRequest CreateEmpty()
        {
            return new SaibanHanronCursorRequest();
        }

        public static SaibanHanronCursorRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static SaibanHanronCursorRequest ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static SaibanHanronCursorRequest ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static SaibanHanronCursorRequest ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // 13 = (1 << 3) | 5, field 1 with the 32-bit fixed wire type. A varint
                    // arriving at field 1 carries tag 8 and is skipped instead.
                    case 13:
                        {
                            input.ReadFloat(ref Rotate);
                            break;
                        }
                }
            }
        }

        public override void WriteTo(pb::CodedOutputStream output)
        {
            // Uses C# float comparison. Negative zero equals 0F, so it is not written and reads
            // back as positive zero. NaN compares unequal to 0F, so it is written.
            if (Rotate != 0F)
            {
                output.WriteFloat(1, Rotate);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Any nonzero Rotate, including NaN, adds exactly 5 bytes: the tag 0x0D plus 4 data bytes.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (Rotate != 0F)
            {
                size += pb::CodedOutputStream.ComputeFloatSize(1, Rotate);
            }

            return size;
        }

        /// <summary>
        /// Shared default with Rotate 0, which serializes to zero bytes.
        /// </summary>
        private static readonly SaibanHanronCursorRequest defaultInstance = new SaibanHanronCursorRequest();
    }

    /// <summary>
    /// Message carrying one boolean at field 1.
    /// </summary>
    public sealed class SpotSelectFlashManager : pb::Message
    {
        /// <summary>
        /// Written only when true; when absent from the input it reads as false.
        /// </summary>
        public bool MondaiDisp;
        public SpotSelectFlashManager()
        {
        }

        public static SpotSelectFlashManager CreateInstance()
        {
            var result = new SpotSelectFlashManager();
            result.Finish();
            return result;
        }

        public static SpotSelectFlashManager CreateEmpty()
        {
            return new SpotSelectFlashManager();
        }

        public static SpotSelectFlashManager DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static SpotSelectFlashManager ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static SpotSelectFlashManager ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static SpotSelectFlashManager ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // Tag 8 is the only accepted form of field 1 here, a varint decoded by
                    // ReadBool.
                    case 8:
                        {
                            input.ReadBool(ref MondaiDisp);
                            break;
                        }
                }
            }
        }

        public override void WriteTo(pb::CodedOutputStream output)
        {
            // A false value is left off the wire entirely.
            if (MondaiDisp)
            {
                output.WriteBool(1, MondaiDisp);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Returns 2 when MondaiDisp is true and 0 otherwise.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (MondaiDisp)
            {
                size += pb::CodedOutputStream.ComputeBoolSize(1, MondaiDisp);
            }

            return size;
        }

        private static readonly SpotSelectFlashManager defaultInstance = new SpotSelectFlashManager();
    }

    /// <summary>
    /// Request carrying one boolean at field 1.
    /// </summary>
    public sealed class TrialScrumRequest : pb::Message
    {
        /// <summary>
        /// Only true is written; false is indistinguishable from an absent field once parsed.
        /// </summary>
        public bool IsAutoAnswer;
        public TrialScrumRequest()
        {
        }

        public static TrialScrumRequest CreateInstance()
        {
            var result = new TrialScrumRequest();
            result.Finish();
            return result;
        }

        public static TrialScrumRequest CreateEmpty()
        {
            return new TrialScrumRequest();
        }

        public static TrialScrumRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TrialScrumRequest ParseFrom(byte[] data)
        {
            var result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }

        public static TrialScrumRequest ParseFrom(global::System.IO.Stream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public static TrialScrumRequest ParseFrom(pb::CodedInputStream input)
        {
            var result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }

        public override void MergeFrom(pb::CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            throw pb::InvalidProtocolBufferException.InvalidTag();
                        }

                    default:
                        {
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }

                    // Field 1 as a varint; ReadBool turns the value into the flag.
                    case 8:
                        {
                            input.ReadBool(ref IsAutoAnswer);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Produces zero bytes for the default false and 2 bytes for true.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output)
        {
            if (IsAutoAnswer)
            {
                output.WriteBool(1, IsAutoAnswer);
            }
        }

        public override int SerializedSize
        {
            get
            {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Mirrors the WriteTo test so SerializedSize is 2 for true and 0 for false.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (IsAutoAnswer)
            {
                size += pb::CodedOutputStream.ComputeBoolSize(1, IsAutoAnswer);
            }

            return size;
        }

        /// <summary>
        /// Shared default whose flag is false, so it serializes to zero bytes.
        /// </summary>
        private static readonly TrialScrumRequest defaultInstance = new TrialScrumRequest();
    }
}
