/*
 * Defines a protocol-buffer message of fourteen numbered fields: mostly bools and ints, one nested
 * SuccessScriptChoiceRequest and one Lang enum. ParseFrom builds a fresh instance with
 * CreateInstance and fills it through MergeFrom. WriteTo emits fields 1 to 14 in order, skipping
 * false, zero and Lang.None. CalcSerializedSize mirrors those same checks to report the byte
 * count, so any field added to one must be added to the other.
 */
namespace Msg
{
    public sealed class DraEventDramaRequest : Google.ProtocolBuffers.Message
    {
        public DraEventDramaRequest()
        {
        }

        #region Singleton
        /// <summary>
        /// Runs the empty Finish before returning. ParseFrom always starts here, while CreateEmpty
        /// skips it.
        /// </summary>
        public static Msg.DraEventDramaRequest CreateInstance()
        {
            Msg.DraEventDramaRequest b = new Msg.DraEventDramaRequest();
            b.Finish();
            return b;
        }

        public static Msg.DraEventDramaRequest CreateEmpty()
        {
            return new Msg.DraEventDramaRequest();
        }

        /// <summary>
        /// One shared object from the static initializer; its public fields are mutable and shared
        /// by every caller.
        /// </summary>
        public static Msg.DraEventDramaRequest DefaultInstance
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
        private static readonly Msg.DraEventDramaRequest defaultInstance =
                                                         new DraEventDramaRequest();
        #endregion


        #region Fields
        /// <summary>
        /// Field 1, tag 8. Zero is omitted; a negative value costs a 10-byte varint plus 1 tag
        /// byte.
        /// </summary>
        public int EventMainCharacter;
        public bool EventsDataReq;
        /// <summary>
        /// Field 3, tag 24, an int; zero is not written.
        /// </summary>
        public int EventPlayReq;
        public bool EventSuccessCardFlag;
        public bool EventHopeCardFlag;
        public bool EventEndBattleReq;
        public bool GiveUpBattleFlag;
        /// <summary>
        /// Field 8, the only length-delimited field (tag 66 = 8 × 8 + 2). It is created up front
        /// and written whenever non-null, even when empty.
        /// </summary>
        public Msg.SuccessScriptChoiceRequest EventChoiceReq =
                                          new SuccessScriptChoiceRequest();
        public bool EventPauseBgm;
        public bool EventResumeBgm;
        public bool EventEndReq;
        /// <summary>
        /// Field 12. The explicit 0 is Lang.None, the value WriteTo leaves out.
        /// </summary>
        public Types.Lang EventDramaLangReq = 0;
        public bool EventDramaCloseReq;
        /// <summary>
        /// Field 14, tag 112; zero is not written.
        /// </summary>
        public int EventTextSpeed;
        #endregion

        #region Message Types
        public static class Types
        {
            #region Enums
            /// <summary>
            /// Sent as its number. None (0) is the omitted default, so a request set to None
            /// carries no field 12.
            /// </summary>
            public enum Lang
            {
                None = 0,
                JaJp = 1,
                EnUs = 2,
                ZhTw = 3,
            }
            #endregion


        }
        #endregion
        

        #region Public Methods
        /// <summary>
        /// Each overload starts from a new instance, so values from earlier parses never leak in.
        /// </summary>
        public static Msg.DraEventDramaRequest ParseFrom(byte[] data)
        {
            Msg.DraEventDramaRequest temp = CreateInstance();
            temp.MergeFrom(data);
            return temp;
        }

        public static Msg.DraEventDramaRequest ParseFrom(System.IO.Stream input)
        {
            Msg.DraEventDramaRequest temp = CreateInstance();
            temp.MergeFrom(input);
            return temp;
        }

        public static Msg.DraEventDramaRequest ParseFrom(
                                    Google.ProtocolBuffers.CodedInputStream input)
        {
            Msg.DraEventDramaRequest temp = CreateInstance();
            temp.MergeFrom(input);
            return temp;
        }


        /// <summary>
        /// Tags 8 through 112 in steps of 8 are varint fields 1 to 14, except 66, which is field 8
        /// with wire type 2. A field 8 sent as a varint (tag 64), or any unknown field, reaches the
        /// default case and is skipped.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    // Field number 0 is invalid, so parsing stops with an exception.
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.
                        InvalidTag();
                    }
                    // An end-group tag ends the read; anything else unrecognised is skipped.
                    default: {
                        if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }

                        input.SkipField();
                        break;
                    }
                    case 8: {
                        input.ReadInt32(ref this.EventMainCharacter);
                        break;
                    }
                    case 16: {
                        input.ReadBool(ref this.EventsDataReq);
                        break;
                    }
                    case 24: {
                        input.ReadInt32(ref this.EventPlayReq);
                        break;
                    }
                    case 32: {
                        input.ReadBool(ref this.EventSuccessCardFlag);
                        break;
                    }
                    case 40: {
                        input.ReadBool(ref this.EventHopeCardFlag);
                        break;
                    }
                    case 48: {
                        input.ReadBool(ref this.EventEndBattleReq);
                        break;
                    }
                    case 56: {
                        input.ReadBool(ref this.GiveUpBattleFlag);
                        break;
                    }
                    case 66: {
                        // Reads into the existing EventChoiceReq object instead of replacing it.
                        input.ReadMessage(this.EventChoiceReq);
                        break;
                    }
                    case 72: {
                        input.ReadBool(ref this.EventPauseBgm);
                        break;
                    }
                    case 80: {
                        input.ReadBool(ref this.EventResumeBgm);
                        break;
                    }
                    case 88: {
                        input.ReadBool(ref this.EventEndReq);
                        break;
                    }
                    case 96: {
                        input.ReadEnum(ref this.EventDramaLangReq);
                        break;
                    }
                    case 104: {
                        input.ReadBool(ref this.EventDramaCloseReq);
                        break;
                    }
                    case 112: {
                        input.ReadInt32(ref this.EventTextSpeed);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each bool is written only when true, so a false flag and an absent flag are identical on
        /// the wire. MergeFrom on an instance whose flag is already true therefore cannot turn that
        /// flag back to false.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            if (EventMainCharacter != 0) {
                output.WriteInt32(1, EventMainCharacter);
            }
            if (EventsDataReq != false) {
                output.WriteBool(2, EventsDataReq);
            }
            if (EventPlayReq != 0) {
                output.WriteInt32(3, EventPlayReq);
            }
            if (EventSuccessCardFlag != false) {
                output.WriteBool(4, EventSuccessCardFlag);
            }
            if (EventHopeCardFlag != false) {
                output.WriteBool(5, EventHopeCardFlag);
            }
            if (EventEndBattleReq != false) {
                output.WriteBool(6, EventEndBattleReq);
            }
            if (GiveUpBattleFlag != false) {
                output.WriteBool(7, GiveUpBattleFlag);
            }
            if (EventChoiceReq != null) {
                output.WriteMessage(8, EventChoiceReq);
            }
            if (EventPauseBgm != false) {
                output.WriteBool(9, EventPauseBgm);
            }
            if (EventResumeBgm != false) {
                output.WriteBool(10, EventResumeBgm);
            }
            if (EventEndReq != false) {
                output.WriteBool(11, EventEndReq);
            }
            if (EventDramaLangReq != Types.Lang.None) {
                output.WriteEnum(12, (int)EventDramaLangReq, EventDramaLangReq);
            }
            if (EventDramaCloseReq != false) {
                output.WriteBool(13, EventDramaCloseReq);
            }
            if (EventTextSpeed != 0) {
                output.WriteInt32(14, EventTextSpeed);
            }
        }

        /// <summary>
        /// Example: EventMainCharacter = 5, EventsDataReq = true, an empty EventChoiceReq and
        /// EventDramaLangReq = EnUs give 2 + 2 + 2 + 2 = 8 bytes. Field numbers up to 15 fit their
        /// tag in one byte, so every tag here costs 1.
        /// </summary>
        private int CalcSerializedSize()
        {
            int size = 0;
            if (EventMainCharacter != 0) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, EventMainCharacter);
            }
            if (EventsDataReq != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, EventsDataReq);
            }
            if (EventPlayReq != 0) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, EventPlayReq);
            }
            if (EventSuccessCardFlag != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(4, EventSuccessCardFlag);
            }
            if (EventHopeCardFlag != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(5, EventHopeCardFlag);
            }
            if (EventEndBattleReq != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(6, EventEndBattleReq);
            }
            if (GiveUpBattleFlag != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, GiveUpBattleFlag);
            }
            if (EventChoiceReq != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(8, EventChoiceReq);
            }
            if (EventPauseBgm != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(9, EventPauseBgm);
            }
            if (EventResumeBgm != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(10, EventResumeBgm);
            }
            if (EventEndReq != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(11, EventEndReq);
            }
            if (EventDramaLangReq != Types.Lang.None) {
                size += Google.ProtocolBuffers.CodedOutputStream.
                ComputeEnumSize(12, (int)EventDramaLangReq);
            }
            if (EventDramaCloseReq != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(13, EventDramaCloseReq);
            }
            if (EventTextSpeed != 0) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(14, EventTextSpeed);
            }
            return size;
        }

        /// <summary>
        /// Recomputed on every access, with no caching.
        /// </summary>
        public override int SerializedSize {
            get => this.CalcSerializedSize();
        }
        #endregion

    }
}
