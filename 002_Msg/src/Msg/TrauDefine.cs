/*
 * Defines protocol-buffer messages that carry screen sizes, cursor and selection numbers, a
 * download flag, a list of character codes, and nested script and trial state. Every class follows
 * one pattern. Public fields stand for numbered wire fields, and ParseFrom builds an instance
 * through CreateInstance and hands the input to MergeFrom. MergeFrom reads tags until the input
 * ends or an end-group tag appears, and WriteTo emits only fields that differ from zero, false or
 * null. SerializedSize is recomputed on each read by CalcSerializedSize, which tests the same
 * conditions as WriteTo so the counted length matches the written bytes. Container messages such
 * as ScriptSystemData, ScriptWakData, WrdScriptAdv and TrialFlashManager create their sub-messages
 * up front and parse into those existing objects.
 */
namespace Msg
{
    /// <summary>
    /// Carries four int32 values as fields 1 to 4, read with varint tags 8, 16, 24 and 32 (field
    /// number shifted left three bits, wire type 0); a value of 0 is never written and reads back
    /// as 0 because a new instance starts at 0.
    /// </summary>
    public sealed class ResolusionInfoRequest : global::Google.ProtocolBuffers.Message
    {
        /// <summary>
        /// Shared instance built with the plain constructor; its fields are public and mutable, so
        /// any change made through DefaultInstance is seen by every other caller of it.
        /// </summary>
        private static readonly ResolusionInfoRequest defaultInstance = new ResolusionInfoRequest();

        /// <summary>
        /// Field 1; the fields are plain public ints with no validation, so negative or zero values
        /// are accepted and zero is simply left off the wire.
        /// </summary>
        public int ScreenWidth;

        public int ScreenHeight;

        public int DeviceScreenWidth;

        public int DeviceScreenHeight;

        public ResolusionInfoRequest()
        {
        }

        /// <summary>
        /// Calls Finish after construction; Finish and Init are empty here, so the result equals
        /// CreateEmpty, but every ParseFrom goes through this path, so any logic added to Finish
        /// would also run on parsed objects.
        /// </summary>
        public static ResolusionInfoRequest CreateInstance()
        {
            ResolusionInfoRequest resolusionInfoRequest = new ResolusionInfoRequest();
            resolusionInfoRequest.Finish();
            return resolusionInfoRequest;
        }

        /// <summary>
        /// Returns a bare instance without calling Finish.
        /// </summary>
        public static ResolusionInfoRequest CreateEmpty()
        {
            return new ResolusionInfoRequest();
        }

        public static ResolusionInfoRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Init and Finish are empty overrides; within these classes only CreateInstance calls
        /// Finish, and nothing calls Init.
        /// </summary>
        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Parses a whole byte array into a fresh instance; fields absent from the data stay 0.
        /// </summary>
        public static ResolusionInfoRequest ParseFrom(byte[] data)
        {
            ResolusionInfoRequest resolusionInfoRequest = CreateInstance();
            resolusionInfoRequest.MergeFrom(data);
            return resolusionInfoRequest;
        }

        /// <summary>
        /// Same flow as the byte-array overload but reading from a stream; exceptions from
        /// MergeFrom, such as the invalid-tag one, reach the caller and no partly filled instance
        /// is returned.
        /// </summary>
        public static ResolusionInfoRequest ParseFrom(global::System.IO.Stream input)
        {
            ResolusionInfoRequest resolusionInfoRequest = CreateInstance();
            resolusionInfoRequest.MergeFrom(input);
            return resolusionInfoRequest;
        }

        /// <summary>
        /// Reads from a CodedInputStream at its current position; MergeFrom stops at end of input
        /// or at an end-group tag, whichever comes first.
        /// </summary>
        public static ResolusionInfoRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            ResolusionInfoRequest resolusionInfoRequest = CreateInstance();
            resolusionInfoRequest.MergeFrom(input);
            return resolusionInfoRequest;
        }

        /// <summary>
        /// Reads tag/value pairs until ReadTag reports no more input. It fills the current object,
        /// so on an instance that already holds values only fields present in the input are
        /// overwritten: merging {1: 800} and then {2: 600} leaves ScreenWidth 800 and ScreenHeight
        /// 600.
        /// </summary>
        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    // Tag 0 is never a valid tag, so parsing stops with an exception instead of
                    // treating it as a field.
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    // Unknown tags are skipped so input with extra fields still parses; an
                    // end-group tag ends this message and the method returns without reading
                    // further.
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    // 8 is field 1 as a varint (1 << 3 | 0), and 16, 24 and 32 follow for fields
                    // 2, 3 and 4. A known field number with another wire type, such as tag 10,
                    // falls into default and is skipped.
                    case 8U:
                        input.ReadInt32(ref ScreenWidth);
                        break;
                    case 16U:
                        input.ReadInt32(ref ScreenHeight);
                        break;
                    case 24U:
                        input.ReadInt32(ref DeviceScreenWidth);
                        break;
                    case 32U:
                        input.ReadInt32(ref DeviceScreenHeight);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes fields in ascending number order and leaves out zeros, so a message whose four
        /// values are all 0 writes no bytes.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (ScreenWidth != 0)
            {
                output.WriteInt32(1, ScreenWidth);
            }

            if (ScreenHeight != 0)
            {
                output.WriteInt32(2, ScreenHeight);
            }

            if (DeviceScreenWidth != 0)
            {
                output.WriteInt32(3, DeviceScreenWidth);
            }

            if (DeviceScreenHeight != 0)
            {
                output.WriteInt32(4, DeviceScreenHeight);
            }
        }

        /// <summary>
        /// Not cached: each read walks the fields again, so it reflects the current public field
        /// values even after they are changed directly.
        /// </summary>
        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Keeps the same non-zero tests as WriteTo. For example, ScreenWidth 1920 counts one tag
        /// byte plus a two-byte varint (1920 needs 11 bits, two 7-bit groups), 3 bytes in all,
        /// while a zero ScreenHeight counts nothing.
        /// </summary>
        private int CalcSerializedSize()
        {
            int num = 0;
            if (ScreenWidth != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ScreenWidth);
            }

            if (ScreenHeight != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, ScreenHeight);
            }

            if (DeviceScreenWidth != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, DeviceScreenWidth);
            }

            if (DeviceScreenHeight != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, DeviceScreenHeight);
            }

            return num;
        }
    }

    /// <summary>
    /// Carries three int32 values as fields 1, 2 and 3 (tags 8, 16, 24), built and parsed like the
    /// other flat request messages, with no checks between the three values.
    /// </summary>
    public sealed class SpDebugRemoteMenuControlRequest : global::Google.ProtocolBuffers.Message
    {
        private static readonly SpDebugRemoteMenuControlRequest defaultInstance = new SpDebugRemoteMenuControlRequest();

        public int SpCursorLocate;

        public int SpCursorLocate2;

        public int SpCursorLocate3;

        public SpDebugRemoteMenuControlRequest()
        {
        }

        public static SpDebugRemoteMenuControlRequest CreateInstance()
        {
            SpDebugRemoteMenuControlRequest spDebugRemoteMenuControlRequest = new SpDebugRemoteMenuControlRequest();
            spDebugRemoteMenuControlRequest.Finish();
            return spDebugRemoteMenuControlRequest;
        }

        public static SpDebugRemoteMenuControlRequest CreateEmpty()
        {
            return new SpDebugRemoteMenuControlRequest();
        }

        public static SpDebugRemoteMenuControlRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static SpDebugRemoteMenuControlRequest ParseFrom(byte[] data)
        {
            SpDebugRemoteMenuControlRequest spDebugRemoteMenuControlRequest = CreateInstance();
            spDebugRemoteMenuControlRequest.MergeFrom(data);
            return spDebugRemoteMenuControlRequest;
        }

        public static SpDebugRemoteMenuControlRequest ParseFrom(global::System.IO.Stream input)
        {
            SpDebugRemoteMenuControlRequest spDebugRemoteMenuControlRequest = CreateInstance();
            spDebugRemoteMenuControlRequest.MergeFrom(input);
            return spDebugRemoteMenuControlRequest;
        }

        public static SpDebugRemoteMenuControlRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            SpDebugRemoteMenuControlRequest spDebugRemoteMenuControlRequest = CreateInstance();
            spDebugRemoteMenuControlRequest.MergeFrom(input);
            return spDebugRemoteMenuControlRequest;
        }

        /// <summary>
        /// Tag 32 (field 4) is not known here and goes to SkipField, so data carrying more fields
        /// still parses and only the first three are kept.
        /// </summary>
        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    case 8U:
                        input.ReadInt32(ref SpCursorLocate);
                        break;
                    case 16U:
                        input.ReadInt32(ref SpCursorLocate2);
                        break;
                    case 24U:
                        input.ReadInt32(ref SpCursorLocate3);
                        break;
                }
            }
        }

        /// <summary>
        /// Omits any cursor value of 0, so a receiver cannot tell a 0 that was sent from one left
        /// out; both read back as 0 on a fresh instance.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (SpCursorLocate != 0)
            {
                output.WriteInt32(1, SpCursorLocate);
            }

            if (SpCursorLocate2 != 0)
            {
                output.WriteInt32(2, SpCursorLocate2);
            }

            if (SpCursorLocate3 != 0)
            {
                output.WriteInt32(3, SpCursorLocate3);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Example: values 5, 0 and 130 give 2 bytes for field 1 (tag plus one-byte 5), nothing for
        /// field 2, and 3 bytes for field 3 (130 needs two varint bytes), 5 in total.
        /// </summary>
        private int CalcSerializedSize()
        {
            int num = 0;
            if (SpCursorLocate != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SpCursorLocate);
            }

            if (SpCursorLocate2 != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SpCursorLocate2);
            }

            if (SpCursorLocate3 != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, SpCursorLocate3);
            }

            return num;
        }
    }

    /// <summary>
    /// Single int32 field 1 (tag 8); an empty input, or one holding only unknown fields, yields
    /// KotodamaSelect 0.
    /// </summary>
    public sealed class TrialKotodamaRequest : global::Google.ProtocolBuffers.Message
    {
        private static readonly TrialKotodamaRequest defaultInstance = new TrialKotodamaRequest();

        public int KotodamaSelect;

        public TrialKotodamaRequest()
        {
        }

        public static TrialKotodamaRequest CreateInstance()
        {
            TrialKotodamaRequest trialKotodamaRequest = new TrialKotodamaRequest();
            trialKotodamaRequest.Finish();
            return trialKotodamaRequest;
        }

        public static TrialKotodamaRequest CreateEmpty()
        {
            return new TrialKotodamaRequest();
        }

        public static TrialKotodamaRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TrialKotodamaRequest ParseFrom(byte[] data)
        {
            TrialKotodamaRequest trialKotodamaRequest = CreateInstance();
            trialKotodamaRequest.MergeFrom(data);
            return trialKotodamaRequest;
        }

        public static TrialKotodamaRequest ParseFrom(global::System.IO.Stream input)
        {
            TrialKotodamaRequest trialKotodamaRequest = CreateInstance();
            trialKotodamaRequest.MergeFrom(input);
            return trialKotodamaRequest;
        }

        public static TrialKotodamaRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            TrialKotodamaRequest trialKotodamaRequest = CreateInstance();
            trialKotodamaRequest.MergeFrom(input);
            return trialKotodamaRequest;
        }

        /// <summary>
        /// The known-tag cases appear after default, which C# allows; their order has no effect on
        /// which case matches.
        /// </summary>
        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    case 8U:
                        input.ReadInt32(ref KotodamaSelect);
                        break;
                }
            }
        }

        /// <summary>
        /// With KotodamaSelect 0 this writes nothing, so SerializedSize is 0 and the encoded
        /// message is empty.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (KotodamaSelect != 0)
            {
                output.WriteInt32(1, KotodamaSelect);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        private int CalcSerializedSize()
        {
            int num = 0;
            if (KotodamaSelect != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, KotodamaSelect);
            }

            return num;
        }
    }

    /// <summary>
    /// Holds a list of int32 codes as repeated field 1. ToString turns them into text through
    /// AppUtil, and MergeFrom accepts both the one-value-per-tag and the packed layouts.
    /// </summary>
    public sealed class UnicodeString : global::Google.ProtocolBuffers.Message
    {
        private static readonly UnicodeString defaultInstance = new UnicodeString();

        /// <summary>
        /// Starts as an empty list so parsing has a list to fill; MergeFrom and WriteTo still guard
        /// against the field being set to null from outside.
        /// </summary>
        public global::System.Collections.Generic.List<int> Codes = new global::System.Collections.Generic.List<int>();

        public UnicodeString()
        {
        }

        public static UnicodeString CreateInstance()
        {
            UnicodeString unicodeString = new UnicodeString();
            unicodeString.Finish();
            return unicodeString;
        }

        public static UnicodeString CreateEmpty()
        {
            return new UnicodeString();
        }

        public static UnicodeString DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Each parse constructs its own object through CreateInstance, so every parsed instance
        /// gets its own Codes list.
        /// </summary>
        public static UnicodeString ParseFrom(byte[] data)
        {
            UnicodeString unicodeString = CreateInstance();
            unicodeString.MergeFrom(data);
            return unicodeString;
        }

        public static UnicodeString ParseFrom(global::System.IO.Stream input)
        {
            UnicodeString unicodeString = CreateInstance();
            unicodeString.MergeFrom(input);
            return unicodeString;
        }

        public static UnicodeString ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            UnicodeString unicodeString = CreateInstance();
            unicodeString.MergeFrom(input);
            return unicodeString;
        }

        /// <summary>
        /// Apart from the list handling, parsing follows the same tag loop as the scalar messages:
        /// tag 0 throws, an end-group tag returns, and anything unknown is skipped.
        /// </summary>
        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    // Tag 8 is field 1 as a single varint, and tag 10 is field 1 length-delimited,
                    // the packed form where several varints share one tag and a byte count. Both
                    // land on ReadInt32Array, which receives the tag itself so it can tell the
                    // layouts apart.
                    case 8U:
                    case 10U:
                        // Recreates the list if a caller set Codes to null, so ReadInt32Array
                        // always gets a list.
                        if (Codes == null)
                        {
                            Codes = new global::System.Collections.Generic.List<int>();
                        }

                        input.ReadInt32Array(num, Codes);
                        break;
                }
            }
        }

        /// <summary>
        /// Skipped only when Codes is null; an empty, non-null list is still passed to
        /// WriteInt32Array.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (Codes != null)
            {
                output.WriteInt32Array(1, Codes);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Counts each code as its own field-1 entry with a one-byte tag. For example, codes 72 and
        /// 105 give 2 + 2 = 4 bytes, and an empty or null list gives 0; this sum is what
        /// SerializedSize reports.
        /// </summary>
        private int CalcSerializedSize()
        {
            int num = 0;
            if (Codes != null)
            {
                foreach (int key in Codes)
                {
                    num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, key);
                }
            }

            return num;
        }

        /// <summary>
        /// Delegates to AppUtil.UnicodeToString with the current list, so the result depends on
        /// that helper and on Codes, which can be null if set so from outside.
        /// </summary>
        public override string ToString()
        {
            return AppUtil.UnicodeToString(Codes);
        }
    }

    /// <summary>
    /// Two int32 fields, CursorType as field 1 (tag 8) and WindowSelectCursor as field 2 (tag 16),
    /// handled like the other flat requests.
    /// </summary>
    public sealed class TrialPreparationRequest : global::Google.ProtocolBuffers.Message
    {
        private static readonly TrialPreparationRequest defaultInstance = new TrialPreparationRequest();

        public int CursorType;

        public int WindowSelectCursor;

        public TrialPreparationRequest()
        {
        }

        public static TrialPreparationRequest CreateInstance()
        {
            TrialPreparationRequest trialPreparationRequest = new TrialPreparationRequest();
            trialPreparationRequest.Finish();
            return trialPreparationRequest;
        }

        public static TrialPreparationRequest CreateEmpty()
        {
            return new TrialPreparationRequest();
        }

        public static TrialPreparationRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static TrialPreparationRequest ParseFrom(byte[] data)
        {
            TrialPreparationRequest trialPreparationRequest = CreateInstance();
            trialPreparationRequest.MergeFrom(data);
            return trialPreparationRequest;
        }

        public static TrialPreparationRequest ParseFrom(global::System.IO.Stream input)
        {
            TrialPreparationRequest trialPreparationRequest = CreateInstance();
            trialPreparationRequest.MergeFrom(input);
            return trialPreparationRequest;
        }

        public static TrialPreparationRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            TrialPreparationRequest trialPreparationRequest = CreateInstance();
            trialPreparationRequest.MergeFrom(input);
            return trialPreparationRequest;
        }

        /// <summary>
        /// If the same field appears twice in the input, the later ReadInt32 overwrites the earlier
        /// value, so the last occurrence wins.
        /// </summary>
        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    case 8U:
                        input.ReadInt32(ref CursorType);
                        break;
                    case 16U:
                        input.ReadInt32(ref WindowSelectCursor);
                        break;
                }
            }
        }

        /// <summary>
        /// Example: CursorType 0 and WindowSelectCursor 3 write only tag 16 followed by the byte 3.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (CursorType != 0)
            {
                output.WriteInt32(1, CursorType);
            }

            if (WindowSelectCursor != 0)
            {
                output.WriteInt32(2, WindowSelectCursor);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        private int CalcSerializedSize()
        {
            int num = 0;
            if (CursorType != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, CursorType);
            }

            if (WindowSelectCursor != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, WindowSelectCursor);
            }

            return num;
        }
    }

    /// <summary>
    /// Carries one bool, DownloadComplated, as field 1 (tag 8, varint wire type).
    /// </summary>
    public sealed class ScriptSaveRequest : global::Google.ProtocolBuffers.Message
    {
        private static readonly ScriptSaveRequest defaultInstance = new ScriptSaveRequest();

        public bool DownloadComplated;

        public ScriptSaveRequest()
        {
        }

        public static ScriptSaveRequest CreateInstance()
        {
            ScriptSaveRequest scriptSaveRequest = new ScriptSaveRequest();
            scriptSaveRequest.Finish();
            return scriptSaveRequest;
        }

        public static ScriptSaveRequest CreateEmpty()
        {
            return new ScriptSaveRequest();
        }

        public static ScriptSaveRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static ScriptSaveRequest ParseFrom(byte[] data)
        {
            ScriptSaveRequest scriptSaveRequest = CreateInstance();
            scriptSaveRequest.MergeFrom(data);
            return scriptSaveRequest;
        }

        public static ScriptSaveRequest ParseFrom(global::System.IO.Stream input)
        {
            ScriptSaveRequest scriptSaveRequest = CreateInstance();
            scriptSaveRequest.MergeFrom(input);
            return scriptSaveRequest;
        }

        public static ScriptSaveRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            ScriptSaveRequest scriptSaveRequest = CreateInstance();
            scriptSaveRequest.MergeFrom(input);
            return scriptSaveRequest;
        }

        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    // ReadBool stores the varint for field 1 in the flag; a later occurrence
                    // replaces an earlier one.
                    case 8U:
                        input.ReadBool(ref DownloadComplated);
                        break;
                }
            }
        }

        /// <summary>
        /// false is never written, so the message is empty unless the flag is true; true costs 2
        /// bytes, one for the tag and one for the value.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (DownloadComplated)
            {
                output.WriteBool(1, DownloadComplated);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        private int CalcSerializedSize()
        {
            int num = 0;
            if (DownloadComplated)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, DownloadComplated);
            }

            return num;
        }
    }

    /// <summary>
    /// Wraps a single Kinko sub-message as field 1, sent length-delimited with tag 10.
    /// </summary>
    public sealed class WrdScriptAdv : global::Google.ProtocolBuffers.Message
    {
        private static readonly WrdScriptAdv defaultInstance = new WrdScriptAdv();

        /// <summary>
        /// Created up front because MergeFrom hands this existing object to ReadMessage instead of
        /// assigning a new one; if it is set to null, WriteTo and CalcSerializedSize skip the
        /// field.
        /// </summary>
        public Kinko KinkoManager = new Kinko();

        public WrdScriptAdv()
        {
        }

        public static WrdScriptAdv CreateInstance()
        {
            WrdScriptAdv wrdScriptAdv = new WrdScriptAdv();
            wrdScriptAdv.Finish();
            return wrdScriptAdv;
        }

        public static WrdScriptAdv CreateEmpty()
        {
            return new WrdScriptAdv();
        }

        public static WrdScriptAdv DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static WrdScriptAdv ParseFrom(byte[] data)
        {
            WrdScriptAdv wrdScriptAdv = CreateInstance();
            wrdScriptAdv.MergeFrom(data);
            return wrdScriptAdv;
        }

        public static WrdScriptAdv ParseFrom(global::System.IO.Stream input)
        {
            WrdScriptAdv wrdScriptAdv = CreateInstance();
            wrdScriptAdv.MergeFrom(input);
            return wrdScriptAdv;
        }

        public static WrdScriptAdv ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            WrdScriptAdv wrdScriptAdv = CreateInstance();
            wrdScriptAdv.MergeFrom(input);
            return wrdScriptAdv;
        }

        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    // Tag 10 is field 1 with wire type 2; a repeated occurrence reads into the
                    // same KinkoManager object again rather than into a fresh one.
                    case 10U:
                        input.ReadMessage(KinkoManager);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes KinkoManager whenever it is non-null, even when that sub-message's own size is 0,
        /// so field 1 is emitted as long as the object exists.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (KinkoManager != null)
            {
                output.WriteMessage(1, KinkoManager);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// ComputeMessageSize covers the tag, the length prefix and the nested bytes; with a nested
        /// size of 0 that is 2 bytes under standard protobuf encoding.
        /// </summary>
        private int CalcSerializedSize()
        {
            int num = 0;
            if (KinkoManager != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, KinkoManager);
            }

            return num;
        }
    }

    /// <summary>
    /// Pairs a screen mode enum (field 1, varint) with a nested ScriptWakData (field 2,
    /// length-delimited), forming the chain of ScriptSystemData holding ScriptWakData holding
    /// WData.
    /// </summary>
    public sealed class ScriptSystemData : global::Google.ProtocolBuffers.Message
    {
        private static readonly ScriptSystemData defaultInstance = new ScriptSystemData();

        /// <summary>
        /// Sent as its integer value; the enum member whose value is 0 is the one that is never
        /// written.
        /// </summary>
        public WrdScriptManager.Types.Mode ScriptScreenMode;

        public ScriptWakData WakData = new ScriptWakData();

        public ScriptSystemData()
        {
        }

        public static ScriptSystemData CreateInstance()
        {
            ScriptSystemData scriptSystemData = new ScriptSystemData();
            scriptSystemData.Finish();
            return scriptSystemData;
        }

        public static ScriptSystemData CreateEmpty()
        {
            return new ScriptSystemData();
        }

        public static ScriptSystemData DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// A parse whose input has no field 2 still returns a non-null WakData, because the field
        /// initializer created it before MergeFrom ran.
        /// </summary>
        public static ScriptSystemData ParseFrom(byte[] data)
        {
            ScriptSystemData scriptSystemData = CreateInstance();
            scriptSystemData.MergeFrom(data);
            return scriptSystemData;
        }

        public static ScriptSystemData ParseFrom(global::System.IO.Stream input)
        {
            ScriptSystemData scriptSystemData = CreateInstance();
            scriptSystemData.MergeFrom(input);
            return scriptSystemData;
        }

        public static ScriptSystemData ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            ScriptSystemData scriptSystemData = CreateInstance();
            scriptSystemData.MergeFrom(input);
            return scriptSystemData;
        }

        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    // Tag 8 is field 1 read as an enum varint; tag 18 is field 2 (2 << 3 | 2) read
                    // into the existing WakData object.
                    case 8U:
                        input.ReadEnum(ref ScriptScreenMode);
                        break;
                    case 18U:
                        input.ReadMessage(WakData);
                        break;
                }
            }
        }

        /// <summary>
        /// WriteEnum gets the value twice, once as an int for the wire and once as the enum itself.
        /// The mode is omitted when its integer is 0, while WakData is written whenever it is
        /// non-null.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (ScriptScreenMode != 0)
            {
                output.WriteEnum(1, (int)ScriptScreenMode, ScriptScreenMode);
            }

            if (WakData != null)
            {
                output.WriteMessage(2, WakData);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// The enum is sized from the same int cast passed to WriteEnum, so the counted bytes and
        /// the written bytes agree.
        /// </summary>
        private int CalcSerializedSize()
        {
            int num = 0;
            if (ScriptScreenMode != 0)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)ScriptScreenMode);
            }

            if (WakData != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, WakData);
            }

            return num;
        }
    }

    /// <summary>
    /// Holds a single nested WData as field 1; WData carries Chapter and WakScene as int32 fields 1
    /// and 2.
    /// </summary>
    public sealed class ScriptWakData : global::Google.ProtocolBuffers.Message
    {
        /// <summary>
        /// Static holder for the nested message type, referenced as ScriptWakData.Types.WData.
        /// </summary>
        public static class Types
        {
            /// <summary>
            /// Innermost message of the script chain: two int32 values with tags 8 and 16, each
            /// omitted when 0.
            /// </summary>
            public sealed class WData : global::Google.ProtocolBuffers.Message
            {
                private static readonly WData defaultInstance = new WData();

                public int Chapter;

                public int WakScene;

                public WData()
                {
                }

                public static WData CreateInstance()
                {
                    WData wData = new WData();
                    wData.Finish();
                    return wData;
                }

                public static WData CreateEmpty()
                {
                    return new WData();
                }

                public static WData DefaultInstance
                {
                    get { return defaultInstance; }
                }

                public override void Init()
                {
                }

                public override void Finish()
                {
                }

                public static WData ParseFrom(byte[] data)
                {
                    WData wData = CreateInstance();
                    wData.MergeFrom(data);
                    return wData;
                }

                public static WData ParseFrom(global::System.IO.Stream input)
                {
                    WData wData = CreateInstance();
                    wData.MergeFrom(input);
                    return wData;
                }

                public static WData ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
                {
                    WData wData = CreateInstance();
                    wData.MergeFrom(input);
                    return wData;
                }

                public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
                {
                    uint num = 0;
                    while (input.ReadTag(ref num))
                    {
                        switch (num)
                        {
                            case 0U:
                                throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                            default:
                                if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                                {
                                    input.SkipField();
                                    break;
                                }

                                return;
                            // 8 and 16 are fields 1 and 2 as varints; a Chapter of 0 in the input
                            // is stored like any other value but is not written back out.
                            case 8U:
                                input.ReadInt32(ref Chapter);
                                break;
                            case 16U:
                                input.ReadInt32(ref WakScene);
                                break;
                        }
                    }
                }

                public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
                {
                    if (Chapter != 0)
                    {
                        output.WriteInt32(1, Chapter);
                    }

                    if (WakScene != 0)
                    {
                        output.WriteInt32(2, WakScene);
                    }
                }

                public override int SerializedSize
                {
                    get { return CalcSerializedSize(); }
                }

                /// <summary>
                /// Example: Chapter 2 and WakScene 15 give 2 + 2 = 4 bytes; when both are zero the
                /// result is 0, and the enclosing Dataw entry shrinks to its tag and a zero length.
                /// </summary>
                private int CalcSerializedSize()
                {
                    int num = 0;
                    if (Chapter != 0)
                    {
                        num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Chapter);
                    }

                    if (WakScene != 0)
                    {
                        num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, WakScene);
                    }

                    return num;
                }
            }
        }

        private static readonly ScriptWakData defaultInstance = new ScriptWakData();

        /// <summary>
        /// Created with the object so ReadMessage in MergeFrom can fill it in place; a second
        /// field-1 entry in the input reads into this same WData object again.
        /// </summary>
        public ScriptWakData.Types.WData Dataw = new ScriptWakData.Types.WData();

        public ScriptWakData()
        {
        }

        public static ScriptWakData CreateInstance()
        {
            ScriptWakData scriptWakData = new ScriptWakData();
            scriptWakData.Finish();
            return scriptWakData;
        }

        public static ScriptWakData CreateEmpty()
        {
            return new ScriptWakData();
        }

        public static ScriptWakData DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        public static ScriptWakData ParseFrom(byte[] data)
        {
            ScriptWakData scriptWakData = CreateInstance();
            scriptWakData.MergeFrom(data);
            return scriptWakData;
        }

        public static ScriptWakData ParseFrom(global::System.IO.Stream input)
        {
            ScriptWakData scriptWakData = CreateInstance();
            scriptWakData.MergeFrom(input);
            return scriptWakData;
        }

        public static ScriptWakData ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            ScriptWakData scriptWakData = CreateInstance();
            scriptWakData.MergeFrom(input);
            return scriptWakData;
        }

        /// <summary>
        /// Only tag 10 (field 1, length-delimited) is known; a Dataw sent with another wire type is
        /// skipped, and Dataw keeps its current values.
        /// </summary>
        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    case 10U:
                        input.ReadMessage(Dataw);
                        break;
                }
            }
        }

        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (Dataw != null)
            {
                output.WriteMessage(1, Dataw);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        private int CalcSerializedSize()
        {
            int num = 0;
            if (Dataw != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Dataw);
            }

            return num;
        }
    }

    /// <summary>
    /// Groups five trial sub-messages as fields 1, 2, 3, 5 and 6, plus the IsPanicChainDrawing flag
    /// as field 7; field number 4 has no member here.
    /// </summary>
    public sealed class TrialFlashManager : global::Google.ProtocolBuffers.Message
    {
        private static readonly TrialFlashManager defaultInstance = new TrialFlashManager();

        /// <summary>
        /// Field 7, varint; only true is written.
        /// </summary>
        public bool IsPanicChainDrawing;

        /// <summary>
        /// Each sub-message starts as a new object so MergeFrom can read into it directly;
        /// replacing one with null drops that field from WriteTo and from the size.
        /// </summary>
        public TrialMessage TrialMessage = new TrialMessage();

        public TrialChoice TrialChoice = new TrialChoice();

        public TrialKotonoha TrialKotonoha = new TrialKotonoha();

        public TrialRetry TrialRetry = new TrialRetry();

        public TrialBadend TrialBadend = new TrialBadend();

        public TrialFlashManager()
        {
        }

        public static TrialFlashManager CreateInstance()
        {
            TrialFlashManager trialFlashManager = new TrialFlashManager();
            trialFlashManager.Finish();
            return trialFlashManager;
        }
        
        public static TrialFlashManager CreateEmpty()
        {
            return new TrialFlashManager();
        }

        public static TrialFlashManager DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }

        public override void Finish()
        {
        }

        /// <summary>
        /// Parsed instances start with all five sub-messages already created, so a field missing
        /// from the data still leaves a non-null sub-message, which WriteTo will emit.
        /// </summary>
        public static TrialFlashManager ParseFrom(byte[] data)
        {
            TrialFlashManager trialFlashManager = CreateInstance();
            trialFlashManager.MergeFrom(data);
            return trialFlashManager;
        }

        public static TrialFlashManager ParseFrom(global::System.IO.Stream input)
        {
            TrialFlashManager trialFlashManager = CreateInstance();
            trialFlashManager.MergeFrom(input);
            return trialFlashManager;
        }

        public static TrialFlashManager ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            TrialFlashManager trialFlashManager = CreateInstance();
            trialFlashManager.MergeFrom(input);
            return trialFlashManager;
        }

        /// <summary>
        /// Tags decode as field &lt;&lt; 3 | wire type: 10, 18 and 26 are fields 1 to 3, and 42 and
        /// 50 are fields 5 and 6, all length-delimited, while 56 is field 7 as a varint. Tag 34,
        /// field 4 length-delimited, matches no case and is skipped.
        /// </summary>
        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            uint num = 0;
            while (input.ReadTag(ref num))
            {
                switch (num)
                {
                    case 0U:
                        throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    default:
                        if (!global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(num))
                        {
                            input.SkipField();
                            break;
                        }

                        return;
                    case 10U:
                        input.ReadMessage(TrialMessage);
                        break;
                    case 18U:
                        input.ReadMessage(TrialChoice);
                        break;
                    case 26U:
                        input.ReadMessage(TrialKotonoha);
                        break;
                    case 42U:
                        input.ReadMessage(TrialRetry);
                        break;
                    case 50U:
                        input.ReadMessage(TrialBadend);
                        break;
                    // Listed last but read whenever tag 56 appears, wherever it sits in the input.
                    case 56U:
                        input.ReadBool(ref IsPanicChainDrawing);
                        break;
                }
            }
        }

        /// <summary>
        /// Emits in field-number order 1, 2, 3, 5, 6, 7; the five sub-messages are written whenever
        /// non-null, even when they hold nothing, while the flag appears only when true.
        /// </summary>
        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (TrialMessage != null)
            {
                output.WriteMessage(1, TrialMessage);
            }

            if (TrialChoice != null)
            {
                output.WriteMessage(2, TrialChoice);
            }

            if (TrialKotonoha != null)
            {
                output.WriteMessage(3, TrialKotonoha);
            }

            if (TrialRetry != null)
            {
                output.WriteMessage(5, TrialRetry);
            }

            if (TrialBadend != null)
            {
                output.WriteMessage(6, TrialBadend);
            }

            if (IsPanicChainDrawing)
            {
                output.WriteBool(7, IsPanicChainDrawing);
            }
        }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Mirrors WriteTo field by field, including the numbers 5, 6 and 7 for the last three
        /// entries. A field number changed here also has to change in WriteTo and in MergeFrom's
        /// tag, or the size and parsing stop matching the written bytes. With the flag true it adds
        /// 2 bytes for field 7.
        /// </summary>
        private int CalcSerializedSize()
        {
            int num = 0;
            if (TrialMessage != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, TrialMessage);
            }

            if (TrialChoice != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, TrialChoice);
            }

            if (TrialKotonoha != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, TrialKotonoha);
            }

            if (TrialRetry != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, TrialRetry);
            }

            if (TrialBadend != null)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, TrialBadend);
            }

            if (IsPanicChainDrawing)
            {
                num += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, IsPanicChainDrawing);
            }

            return num;
        }
    }
}
