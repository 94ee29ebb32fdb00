/*
 * Defines a protocol-buffer message with eleven numbered fields, together with the three nested
 * pair messages and six enums it uses. ParseFrom creates a fresh instance and passes the input to
 * MergeFrom. MergeFrom walks the tags, reads each known field into the public fields and skips
 * unknown ones. WriteTo emits the fields in field-number order and leaves out any enum or bool at
 * its zero value. CalcSerializedSize repeats WriteTo's conditions to count the bytes, so the two
 * must change together. The nested pair types follow the same pattern on a smaller scale.
 */
namespace Msg
{
    public sealed class DraEventDrama : Google.ProtocolBuffers.Message
    {
        public DraEventDrama()
        {
        }

        #region Singleton
        /// <summary>
        /// Runs Finish on the new object before returning it. Finish is empty, so the result
        /// currently equals CreateEmpty, but every ParseFrom overload and every list element read
        /// in MergeFrom is built through this path.
        /// </summary>
        public static Msg.DraEventDrama CreateInstance()
        {
            Msg.DraEventDrama b = new Msg.DraEventDrama();
            b.Finish();
            return b;
        }

        /// <summary>
        /// Skips Finish and returns the object exactly as the field initializers leave it: three
        /// empty lists, fresh PlayedEventName and EventChoice objects, and zero for every enum and
        /// bool.
        /// </summary>
        public static Msg.DraEventDrama CreateEmpty()
        {
            return new Msg.DraEventDrama();
        }

        /// <summary>
        /// Returns one object built once by the static initializer. Its fields are public and
        /// mutable, so a change made through it is seen by every later caller of DefaultInstance.
        /// </summary>
        public static Msg.DraEventDrama DefaultInstance
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Empty; nothing in this class calls Init.
        /// </summary>
        public override void Init()
        {
        }
        #endregion


        public override void Finish()
        {
        }
        #region Constructors and default instance
        /// <summary>
        /// Built with the constructor, not CreateInstance, so Finish never runs on the default
        /// instance.
        /// </summary>
        private static readonly Msg.DraEventDrama defaultInstance = new DraEventDrama();
        #endregion


        #region Fields
        /// <summary>
        /// Field 1, tag 8. None (0) is the default and is never written; a merge whose input lacks
        /// field 1 leaves the current value in place.
        /// </summary>
        public Types.Mode Mode;
        /// <summary>
        /// Field 2, repeated. It starts as an empty list. A null value is tolerated: WriteTo and
        /// CalcSerializedSize skip it, and MergeFrom recreates it before reading into it.
        /// </summary>
        public System.Collections.Generic.List<Types.EventPair> EventsData = new System.Collections.Generic.List<Types.EventPair>();
        /// <summary>
        /// Field 3, a nested message. It is non-null after construction, so WriteTo writes it even
        /// when empty; setting it to null is the only way to leave field 3 out.
        /// </summary>
        public UnicodeString PlayedEventName = new UnicodeString();
        /// <summary>
        /// Field 4. It is written whenever non-null, like PlayedEventName.
        /// </summary>
        public Msg.SuccessScriptChoice EventChoice = new Msg.SuccessScriptChoice();
        /// <summary>
        /// Field 5. AdvFull is member 0 and is therefore omitted on write.
        /// </summary>
        public Types.SuccessScriptChoiceTpye EventChoiceType;
        /// <summary>
        /// Fields 6 and 7 are written only when true. On the wire, a false value and an absent
        /// field look the same.
        /// </summary>
        public bool IsIndividual;
        public bool StartBattle;
        /// <summary>
        /// Field 8. Success is member 0, so a Success result adds no bytes and reads back as the
        /// default.
        /// </summary>
        public Types.Result EventResult;
        /// <summary>
        /// Field 9, repeated. Null handling matches EventsData.
        /// </summary>
        public System.Collections.Generic.List<Types.ParamPair> Parameters = new System.Collections.Generic.List<Types.ParamPair>();
        /// <summary>
        /// Field 10, repeated. Null handling matches EventsData.
        /// </summary>
        public System.Collections.Generic.List<Types.FragmentPair> Fragments = new System.Collections.Generic.List<Types.FragmentPair>();
        /// <summary>
        /// Field 11. NoFade (0) is omitted on write.
        /// </summary>
        public Types.Fade Fade;
        #endregion

        #region Message Types
        /// <summary>
        /// Holds the nested message and enum types. Each enum's zero member is the value that the
        /// write and size methods treat as default and leave out.
        /// </summary>
        public static class Types
        {
            /// <summary>
            /// Pairs an int Hash (field 1) with a nested DraEvent (field 2). EventsData holds its
            /// instances.
            /// </summary>
            public sealed class EventPair : Google.ProtocolBuffers.Message
            {
                public EventPair()
                {
                }

                #region Singleton
                public static DraEventDrama.Types.EventPair CreateInstance()
                {
                    DraEventDrama.Types.EventPair b = new DraEventDrama.Types.EventPair();
                    b.Finish();
                    return b;
                }

                public static DraEventDrama.Types.EventPair CreateEmpty()
                {
                    return new DraEventDrama.Types.EventPair();
                }

                public static DraEventDrama.Types.EventPair DefaultInstance
                {
                    get { return defaultInstance; }
                }

                public override void Init()
                {
                }
                #endregion


                public override void Finish()
                {
                }
                #region Constructors and default instance
                private static readonly DraEventDrama.Types.EventPair defaultInstance = new EventPair();
                #endregion


                #region Fields
                /// <summary>
                /// Field 1, tag 8 (field 1 shifted left 3, wire type 0 varint). Zero is not
                /// written.
                /// </summary>
                public int Hash;
                /// <summary>
                /// Field 2, tag 18 (2 × 8 + wire type 2, length-delimited). It is written whenever
                /// non-null, even when it has no content.
                /// </summary>
                public DraEvent DraEvent = new DraEvent();
                #endregion

                #region Public Methods
                /// <summary>
                /// Each ParseFrom overload parses into a new CreateInstance result, so no values
                /// from an earlier parse carry over.
                /// </summary>
                public static DraEventDrama.Types.EventPair ParseFrom(byte[] data)
                {
                    DraEventDrama.Types.EventPair t = CreateInstance();
                    t.MergeFrom(data);
                    return t;
                }

                public static DraEventDrama.Types.EventPair ParseFrom(System.IO.Stream input)
                {
                    DraEventDrama.Types.EventPair t = CreateInstance();
                    t.MergeFrom(input);
                    return t;
                }

                public static DraEventDrama.Types.EventPair ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    DraEventDrama.Types.EventPair t = CreateInstance();
                    t.MergeFrom(input);
                    return t;
                }


                /// <summary>
                /// Reads tags until ReadTag returns false. Known fields are stored on this
                /// instance; fields absent from the input keep whatever value they already held,
                /// which is why ParseFrom starts from a new object.
                /// </summary>
                public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    uint tag = 0;
                    while (input.ReadTag(ref tag))
                    {
                        switch (tag)
                        {
                            // Tag 0 encodes field number 0, which the wire format does not allow,
                            // so parsing stops with an exception.
                            case 0:
                                {
                                    throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                                }
                            // Its position above the numbered cases has no effect, because C#
                            // matches case labels exactly. An end-group tag ends reading of this
                            // message; any other unknown tag is skipped, so input carrying extra
                            // fields still parses.
                            default:
                                {
                                    if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                                    {
                                        return;
                                    }

                                    input.SkipField();
                                    break;
                                }
                            case 8:
                                {
                                    input.ReadInt32(ref this.Hash);
                                    break;
                                }
                            case 18:
                                {
                                    // Reads into the existing DraEvent object instead of assigning
                                    // a new one, so a second field 2 in the input lands on the
                                    // same object.
                                    input.ReadMessage(this.DraEvent);
                                    break;
                                }
                        }
                    }
                }

                /// <summary>
                /// Writes field 1 and then field 2. CalcSerializedSize applies the same two
                /// conditions, so the size it reports matches the bytes written here.
                /// </summary>
                public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
                {
                    if (Hash != 0)
                    {
                        output.WriteInt32(1, Hash);
                    }
                    if (this.DraEvent != null)
                    {
                        output.WriteMessage(2, this.DraEvent);
                    }
                }

                /// <summary>
                /// Example: Hash = 300 with an empty DraEvent costs 1 tag byte + 2 varint bytes for
                /// field 1, plus 1 tag byte + 1 length byte for field 2, for a total of 5. A
                /// negative Hash is sent as a 10-byte varint, so Hash = -1 costs 11 bytes for field
                /// 1 alone.
                /// </summary>
                private int CalcSerializedSize()
                {
                    int size = 0;
                    if (Hash != 0)
                    {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Hash);
                    }
                    if (this.DraEvent != null)
                    {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, this.DraEvent);
                    }
                    return size;
                }

                /// <summary>
                /// Recomputed on every access; nothing is cached. Each read reflects the current
                /// fields but walks the nested DraEvent again.
                /// </summary>
                public override int SerializedSize
                {
                    get => this.CalcSerializedSize();
                }

                #endregion

            }
            /// <summary>
            /// Pairs a Param enum (field 1) with an int Value (field 2). Parameters holds its
            /// instances.
            /// </summary>
            public sealed class ParamPair : Google.ProtocolBuffers.Message
            {
                public ParamPair()
                {
                }

                #region Singleton
                public static DraEventDrama.Types.ParamPair CreateInstance()
                {
                    DraEventDrama.Types.ParamPair b = new DraEventDrama.Types.ParamPair();
                    b.Finish();
                    return b;
                }

                public static DraEventDrama.Types.ParamPair CreateEmpty()
                {
                    return new DraEventDrama.Types.ParamPair();
                }

                public static DraEventDrama.Types.ParamPair DefaultInstance
                {
                    get { return defaultInstance; }
                }

                public override void Init()
                {
                }
                #endregion


                public override void Finish()
                {
                }
                #region Constructors and default instance
                private static readonly DraEventDrama.Types.ParamPair defaultInstance = new ParamPair();
                #endregion


                #region Fields
                /// <summary>
                /// Field 1, tag 8. ParamHp is member 0, so it is never written, and a pair read
                /// without field 1 keeps its current Param.
                /// </summary>
                public DraEventDrama.Types.Param Param;
                /// <summary>
                /// Field 2, tag 16 (2 × 8 + varint). Zero is omitted.
                /// </summary>
                public int Value;
                #endregion

                #region Public Methods
                public static DraEventDrama.Types.ParamPair ParseFrom(byte[] data)
                {
                    DraEventDrama.Types.ParamPair t = CreateInstance();
                    t.MergeFrom(data);
                    return t;
                }

                public static DraEventDrama.Types.ParamPair ParseFrom(System.IO.Stream input)
                {
                    DraEventDrama.Types.ParamPair t = CreateInstance();
                    t.MergeFrom(input);
                    return t;
                }

                public static DraEventDrama.Types.ParamPair ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    DraEventDrama.Types.ParamPair t = CreateInstance();
                    t.MergeFrom(input);
                    return t;
                }


                /// <summary>
                /// Same loop as EventPair.MergeFrom. Tags 8 and 16 are both varints, for fields 1
                /// and 2. A field 2 sent with another wire type does not match 16 and is skipped.
                /// </summary>
                public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    uint tag = 0;
                    while (input.ReadTag(ref tag))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                                }
                            default:
                                {
                                    if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                                    {
                                        return;
                                    }

                                    input.SkipField();
                                    break;
                                }
                            case 8:
                                {
                                    input.ReadEnum(ref this.Param);
                                    break;
                                }
                            case 16:
                                {
                                    input.ReadInt32(ref this.Value);
                                    break;
                                }
                        }
                    }
                }

                /// <summary>
                /// A pair of ParamHp with Value 0 writes no bytes, yet it still takes a slot in the
                /// parent's list, because the parent gives each element its own tag and length.
                /// </summary>
                public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
                {
                    if (this.Param != DraEventDrama.Types.Param.ParamHp)
                    {
                        output.WriteEnum(1, (int)this.Param, this.Param);
                    }
                    if (Value != 0)
                    {
                        output.WriteInt32(2, Value);
                    }
                }

                /// <summary>
                /// Example: Param = ParamStr (2) and Value = 50 give 2 bytes for field 1 plus 2 for
                /// field 2, total 4. Inside Parameters, that element costs 4 + 1 tag byte + 1
                /// length byte = 6.
                /// </summary>
                private int CalcSerializedSize()
                {
                    int size = 0;
                    if (this.Param != DraEventDrama.Types.Param.ParamHp)
                    {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)this.Param);
                    }
                    if (Value != 0)
                    {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Value);
                    }
                    return size;
                }

                /// <summary>
                /// Recomputed on each access, as in EventPair.
                /// </summary>
                public override int SerializedSize
                {
                    get => this.CalcSerializedSize();
                }

                #endregion

            }
            /// <summary>
            /// Same shape as ParamPair, with a Fragment enum in field 1. Fragments holds its
            /// instances.
            /// </summary>
            public sealed class FragmentPair : Google.ProtocolBuffers.Message
            {
                public FragmentPair()
                {
                }

                #region Singleton
                public static DraEventDrama.Types.FragmentPair CreateInstance()
                {
                    DraEventDrama.Types.FragmentPair b = new DraEventDrama.Types.FragmentPair();
                    b.Finish();
                    return b;
                }

                public static DraEventDrama.Types.FragmentPair CreateEmpty()
                {
                    return new DraEventDrama.Types.FragmentPair();
                }

                public static DraEventDrama.Types.FragmentPair DefaultInstance
                {
                    get { return defaultInstance; }
                }

                public override void Init()
                {
                }
                #endregion


                public override void Finish()
                {
                }
                #region Constructors and default instance
                private static readonly DraEventDrama.Types.FragmentPair defaultInstance = new FragmentPair();
                #endregion


                #region Fields
                /// <summary>
                /// Field 1, tag 8. Red is member 0, so Red is never written and reads back as the
                /// default.
                /// </summary>
                public DraEventDrama.Types.Fragment Fragment;
                /// <summary>
                /// Field 2, tag 16. Zero is omitted.
                /// </summary>
                public int Value;
                #endregion

                #region Public Methods
                public static DraEventDrama.Types.FragmentPair ParseFrom(byte[] data)
                {
                    DraEventDrama.Types.FragmentPair t = CreateInstance();
                    t.MergeFrom(data);
                    return t;
                }

                public static DraEventDrama.Types.FragmentPair ParseFrom(System.IO.Stream input)
                {
                    DraEventDrama.Types.FragmentPair t = CreateInstance();
                    t.MergeFrom(input);
                    return t;
                }

                public static DraEventDrama.Types.FragmentPair ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    DraEventDrama.Types.FragmentPair t = CreateInstance();
                    t.MergeFrom(input);
                    return t;
                }


                /// <summary>
                /// Tags 8 and 16 are the varint fields 1 and 2; every other nonzero tag ends or
                /// skips, as in the other pair types.
                /// </summary>
                public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    uint tag = 0;
                    while (input.ReadTag(ref tag))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                                }
                            default:
                                {
                                    if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                                    {
                                        return;
                                    }

                                    input.SkipField();
                                    break;
                                }
                            case 8:
                                {
                                    input.ReadEnum(ref this.Fragment);
                                    break;
                                }
                            case 16:
                                {
                                    input.ReadInt32(ref this.Value);
                                    break;
                                }
                        }
                    }
                }

                public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
                {
                    // Red is skipped here and in CalcSerializedSize alike, so a pair of Red with
                    // Value 0 serializes to zero bytes.
                    if (this.Fragment != DraEventDrama.Types.Fragment.Red)
                    {
                        output.WriteEnum(1, (int)this.Fragment, this.Fragment);
                    }
                    if (Value != 0)
                    {
                        output.WriteInt32(2, Value);
                    }
                }

                /// <summary>
                /// Example: Fragment = Green (2) and Value = 3 give 2 + 2 = 4 bytes.
                /// </summary>
                private int CalcSerializedSize()
                {
                    int size = 0;
                    if (this.Fragment != DraEventDrama.Types.Fragment.Red)
                    {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)this.Fragment);
                    }
                    if (Value != 0)
                    {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Value);
                    }
                    return size;
                }

                public override int SerializedSize
                {
                    get => this.CalcSerializedSize();
                }

                #endregion

            }
            #region Enums
            /// <summary>
            /// Enum values go on the wire as their numbers, so renumbering a member changes how
            /// existing data is read. NoFade is the omitted default for field 11.
            /// </summary>
            public enum Fade
            {
                NoFade = 0,
                Out = 1,
                In = 2,
            }

            /// <summary>
            /// Used by FragmentPair.Fragment; Red, the zero member, is the omitted default.
            /// </summary>
            public enum Fragment
            {
                Red = 0,
                Blue = 1,
                Green = 2,
            }

            /// <summary>
            /// Value of outer field 1; None is the omitted default.
            /// </summary>
            public enum Mode
            {
                None = 0,
                Ready = 1,
                RunEvent = 2,
                Reload = 3,
            }

            /// <summary>
            /// Used by ParamPair.Param; ParamHp is the zero member and is never written.
            /// </summary>
            public enum Param
            {
                ParamHp = 0,
                ParamCp = 1,
                ParamStr = 2,
                ParamVit = 3,
                ParamInt = 4,
                ParamEnd = 5,
                ParamAgi = 6,
                ParamLck = 7,
                ParamLv = 8,
                ParamMax = 9,
            }

            /// <summary>
            /// Used by EventResult (field 8); Success is the zero member.
            /// </summary>
            public enum Result
            {
                Success = 0,
                Fail = 1,
                Cancel = 2,
            }

            /// <summary>
            /// Used by EventChoiceType (field 5); AdvFull is the zero member and is omitted on
            /// write.
            /// </summary>
            public enum SuccessScriptChoiceTpye
            {
                AdvFull = 0,
                AdvMini = 1,
                Wnd = 2,
            }
            #endregion


        }
        #endregion


        #region Public Methods
        /// <summary>
        /// The three overloads differ only in input type. Each starts from CreateInstance, so the
        /// lists start empty and the repeated fields in the input build them from scratch.
        /// </summary>
        public static Msg.DraEventDrama ParseFrom(byte[] data)
        {
            Msg.DraEventDrama t = CreateInstance();
            t.MergeFrom(data);
            return t;
        }

        public static Msg.DraEventDrama ParseFrom(System.IO.Stream input)
        {
            Msg.DraEventDrama t = CreateInstance();
            t.MergeFrom(input);
            return t;
        }

        public static Msg.DraEventDrama ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            Msg.DraEventDrama t = CreateInstance();
            t.MergeFrom(input);
            return t;
        }


        /// <summary>
        /// Tags follow the rule tag = field number × 8 + wire type. Tags 8, 40, 48, 56, 64 and 88
        /// are varints for fields 1, 5, 6, 7, 8 and 11; tags 18, 26, 34, 74 and 82 are
        /// length-delimited fields 2, 3, 4, 9 and 10. A field arriving with any other wire type
        /// matches no case and is skipped.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    // Field number 0 is invalid, so this throws instead of skipping.
                    case 0:
                        {
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    // An end-group tag stops the read; other unknown tags are skipped so that
                    // extra fields do not break parsing.
                    default:
                        {
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }

                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            input.ReadEnum(ref this.Mode);
                            break;
                        }
                    // Recreates EventsData if it was set to null. The list is not cleared first,
                    // so pairs already in it stay when MergeFrom runs on a used instance.
                    case 18:
                        {
                            if (this.EventsData == null)
                            {
                                this.EventsData =
                                    new System.Collections.Generic.List<Types.
                                    EventPair>();
                            }
                            // Passes CreateInstance as the element factory, so each new element
                            // gets Finish just like a top-level parse.
                            input.ReadMessageArray<Types.EventPair>(tag,
                                this.EventsData, Types.EventPair.CreateInstance);
                            break;
                        }
                    case 26:
                        {
                            // Reads into the existing PlayedEventName object rather than assigning
                            // a new one.
                            input.ReadMessage(this.PlayedEventName);
                            break;
                        }
                    case 34:
                        {
                            // Reads into the existing EventChoice object in the same way.
                            input.ReadMessage(this.EventChoice);
                            break;
                        }
                    case 40:
                        {
                            input.ReadEnum(ref this.EventChoiceType);
                            break;
                        }
                    case 48:
                        {
                            input.ReadBool(ref this.IsIndividual);
                            break;
                        }
                    case 56:
                        {
                            input.ReadBool(ref this.StartBattle);
                            break;
                        }
                    case 64:
                        {
                            input.ReadEnum(ref this.EventResult);
                            break;
                        }
                    // Same null check and non-clearing behaviour as EventsData, for field 9.
                    case 74:
                        {
                            if (this.Parameters == null)
                            {
                                this.Parameters =
                                    new System.Collections.Generic.List<Types.
                                    ParamPair>();
                            }
                            input.ReadMessageArray<Types.ParamPair>(tag,
                                this.Parameters, Types.ParamPair.CreateInstance);
                            break;
                        }
                    // Same handling again, for field 10.
                    case 82:
                        {
                            if (this.Fragments == null)
                            {
                                this.Fragments =
                                    new System.Collections.Generic.List<Types.
                                    FragmentPair>();
                            }
                            input.ReadMessageArray<Types.FragmentPair>(tag,
                                this.Fragments, Types.FragmentPair.CreateInstance);
                            break;
                        }
                    case 88:
                        {
                            input.ReadEnum(ref this.Fade);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Emits fields 1 to 11 in order. Enums and bools are skipped at their zero value, while
        /// list and message fields are skipped only when null, so an empty PlayedEventName or
        /// EventChoice still goes out as a tag with length 0.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (Mode != Types.Mode.None)
            {
                output.WriteEnum(1, (int)Mode, Mode);
            }
            if (EventsData != null)
            {
                // CalcSerializedSize counts one tagged, length-prefixed entry per element, and the
                // total it reports has to agree with what WriteMessageArray produces here.
                output.WriteMessageArray(2, EventsData);
            }
            if (PlayedEventName != null)
            {
                output.WriteMessage(3, PlayedEventName);
            }
            if (EventChoice != null)
            {
                output.WriteMessage(4, EventChoice);
            }
            // AdvFull is left out, so a reader keeps its own value for field 5.
            if (EventChoiceType != Types.SuccessScriptChoiceTpye.AdvFull)
            {
                output.WriteEnum(5, (int)EventChoiceType, EventChoiceType);
            }
            if (IsIndividual != false)
            {
                output.WriteBool(6, IsIndividual);
            }
            if (StartBattle != false)
            {
                output.WriteBool(7, StartBattle);
            }
            // Success is left out, so the reader keeps its existing EventResult.
            if (EventResult != Types.Result.Success)
            {
                output.WriteEnum(8, (int)EventResult, EventResult);
            }
            if (Parameters != null)
            {
                output.WriteMessageArray(9, Parameters);
            }
            if (Fragments != null)
            {
                output.WriteMessageArray(10, Fragments);
            }
            if (Fade != Types.Fade.NoFade)
            {
                output.WriteEnum(11, (int)Fade, Fade);
            }
        }

        /// <summary>
        /// Worked example: Mode = Ready, two EventPairs of 3 bytes each, empty PlayedEventName and
        /// EventChoice, all else default. Field 1 costs 2, field 2 costs 2 × (1 + 1 + 3) = 10, and
        /// fields 3 and 4 cost 2 each, for 16 in total.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (Mode != Types.Mode.None)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize
                (1, (int)Mode);
            }
            // A null list adds nothing, matching the null check in WriteTo.
            if (EventsData != null) {
                foreach (Types.EventPair value in EventsData)
                {
                    size += Google.ProtocolBuffers.CodedOutputStream.
                    ComputeMessageSize(2, value);
                };
            }
            // Counted whenever non-null, even at length 0, since WriteTo writes it then too.
            if (PlayedEventName != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, PlayedEventName);
            }
            if (EventChoice != null)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, EventChoice);
            }
            if (EventChoiceType != Types.SuccessScriptChoiceTpye.AdvFull)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize
                (5, (int)EventChoiceType);
            }
            if (IsIndividual != false)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(6, IsIndividual);
            }
            if (StartBattle != false)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, StartBattle);
            }
            if (EventResult != Types.Result.Success)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(8, (int)EventResult);
            }
            if (Parameters != null) {
                foreach (Types.ParamPair value in Parameters)
                {
                    size += Google.ProtocolBuffers.CodedOutputStream.
                    ComputeMessageSize(9, value);
                };
            }
            if (Fragments != null) {
                foreach (Types.FragmentPair value in Fragments)
                {
                    size += Google.ProtocolBuffers.CodedOutputStream.
                    ComputeMessageSize(10, value);
                };
            }
            if (Fade != Types.Fade.NoFade)
            {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(11, (int)Fade);
            }
            return size;
        }

        /// <summary>
        /// Recomputed on every access. It walks every element of the three lists and both nested
        /// messages each time.
        /// </summary>
        public override int SerializedSize
        {
            get => this.CalcSerializedSize();
        }

        #endregion

    }
}
