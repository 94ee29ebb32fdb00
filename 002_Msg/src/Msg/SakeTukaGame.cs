/*
 * Carries the state of a game sequence as a mode enum plus an embedded HelpManager message, with
 * wire-format parsing, writing and size calculation. MergeFrom reads field 1 into Mode and merges
 * field 2 into the HelpFlashManager object already present. WriteTo and CalcSerializedSize apply
 * the same omission rules. IsActive and IsMain classify Mode by numeric ranges, so both depend on
 * the declared order of the Mode values.
 */
namespace Msg {
    public sealed class SakeTukaGame : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
        public SakeTukaGame.Types.Mode Mode = default(SakeTukaGame.Types.Mode);
        /// <summary>
        /// This is created along with the message, so a new message always writes field 2, even
        /// when the helper is empty. Setting it to null is the only way to leave field 2 out.
        /// </summary>
        public HelpManager HelpFlashManager = new HelpManager();
        public SakeTukaGame() {}
        /// <summary>
        /// Shared by every caller of DefaultInstance. Its public fields are writable, so changes to
        /// it are seen by all of them.
        /// </summary>
        private static readonly SakeTukaGame defaultInstance = new SakeTukaGame();
        
        public static SakeTukaGame CreateInstance()
        {
            SakeTukaGame message = new SakeTukaGame();
            message.Finish();
            return message;
        }
        
        public static SakeTukaGame CreateEmpty()
        {
            return new SakeTukaGame();
        }
        
        public static SakeTukaGame DefaultInstance {
            get { return defaultInstance; }
        }
        
        public override void Init()
        {
        }
        
        public override void Finish()
        {
        }
        
        public static SakeTukaGame ParseFrom(byte[] data)
        {
            SakeTukaGame result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }
        
        public static SakeTukaGame ParseFrom(System.IO.Stream input)
        {
            SakeTukaGame result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public static SakeTukaGame ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            SakeTukaGame result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag;
            while (input.ReadTag(out tag)) {
                // Tag 8 is field 1 as a varint. Tag 18 is field 2 as a length-delimited
                // sub-message. A zero tag throws, an end-group tag stops reading, and anything
                // else is skipped.
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
                        if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                    case 8: {
                        input.ReadEnum(ref Mode);
                        break;
                    }
                    case 18: {
                        // Reads into the existing instance. A second field-2 record, or a second
                        // MergeFrom call, merges into what was parsed before instead of replacing
                        // it.
                        input.ReadMessage(HelpFlashManager);
                        break;
                    }
                }
            }
        }
        
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            // EStatusNon is the zero value. A message in that state writes no field 1, and a
            // reader gets it back as the default.
            if(Mode != SakeTukaGame.Types.Mode.EStatusNon) {
                output.WriteEnum(1, (int) Mode, Mode);
            }
            if (HelpFlashManager != null) {
                output.WriteMessage(2, HelpFlashManager);
            }
        }
        
        public override int SerializedSize {
            get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize()
        {
            int size = 0;
            if(Mode != SakeTukaGame.Types.Mode.EStatusNon) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
            if (HelpFlashManager != null) {
                // A non-null helper always adds at least its tag byte and length prefix, even when
                // its own content is empty.
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, HelpFlashManager);
            }
            return size;
        }
        
        public bool IsActive
        {
            // Every state from EStatusBoot upward counts as active, including EStatusFailed,
            // EStatusGameEnd and EStatusDestroy. Only EStatusNon is inactive.
            get { return Mode >= SakeTukaGame.Types.Mode.EStatusBoot; }
        }
        
        public bool IsMain
        {
            // Covers the four values 5 to 8: EStatusPlaying, EStatusSpot, EStatusCatch and
            // EStatusCatchWait. Inserting or renumbering Mode values moves this range.
            get { return (Mode >= SakeTukaGame.Types.Mode.EStatusPlaying && Mode <= SakeTukaGame.Types.Mode.EStatusCatchWait); }
        }
        #region Nested types
        
        public static class Types {
            
            public enum Mode {
                EStatusNon = 0,
                EStatusBoot = 1,
                EStatusLoading = 2,
                EStatusGameStart = 3,
                EStatusPlayStart = 4,
                EStatusPlaying = 5,
                EStatusSpot = 6,
                EStatusCatch = 7,
                EStatusCatchWait = 8,
                EStatusFailed = 9,
                EStatusTimeup = 10,
                EStatusHelp = 11,
                EStatusGameEnd = 12,
                EStatusDestroy = 13,
            }

        }
        #endregion
        
    }
    
}
