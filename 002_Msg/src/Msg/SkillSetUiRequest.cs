/*
 * Carries a cursor index and three flags (SetNewFlag, IsSkillJump, PlaySe) as protobuf fields 1 to
 * 4. MergeFrom fills them from varint tags 8, 16, 24 and 32. WriteTo and CalcSerializedSize emit
 * and measure only a non-zero cursor and true flags, using identical checks, so the measured size
 * matches the written bytes for unchanged fields.
 */
namespace Msg {
    public sealed class SkillSetUiRequest : Google.ProtocolBuffers.Message {
        public int SelectCursor;
        public bool SetNewFlag;
        public bool IsSkillJump;
        public bool PlaySe;

        public SkillSetUiRequest() {
        }

        /// <summary>
        /// Returns a new default object. Finish does nothing here, so the result matches
        /// CreateEmpty.
        /// </summary>
        public static SkillSetUiRequest CreateInstance() {
            SkillSetUiRequest instance = new SkillSetUiRequest();
            instance.Finish();
            return instance;
        }

        public static SkillSetUiRequest CreateEmpty() {
            return new SkillSetUiRequest();
        }

        public static SkillSetUiRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static SkillSetUiRequest ParseFrom(byte[] data) {
            SkillSetUiRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static SkillSetUiRequest ParseFrom(global::System.IO.Stream input) {
            SkillSetUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static SkillSetUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            SkillSetUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// Overwrites a field each time its tag arrives and keeps fields the input lacks. Tag 0
        /// throws, an end-group tag returns, and other tags are skipped.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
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
                        input.ReadInt32(ref SelectCursor);
                        break;
                    }
                    case 16: {
                        input.ReadBool(ref SetNewFlag);
                        break;
                    }
                    case 24: {
                        input.ReadBool(ref IsSkillJump);
                        break;
                    }
                    // Tag 32 is field 4 with wire type 0. PlaySe sent with any other wire type
                    // falls to the default branch and is skipped.
                    case 32: {
                        input.ReadBool(ref PlaySe);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// False flags and a zero cursor produce no bytes, so a message with every field at its
        /// default serialises to zero bytes.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if ((SelectCursor != 0)) {
                output.WriteInt32(1, SelectCursor);
            }
            if ((SetNewFlag != false)) {
                output.WriteBool(2, SetNewFlag);
            }
            if ((IsSkillJump != false)) {
                output.WriteBool(3, IsSkillJump);
            }
            if ((PlaySe != false)) {
                output.WriteBool(4, PlaySe);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Example: SelectCursor 5 and PlaySe true cost 2 + 2 = 4 bytes. A cursor of 128 needs two
        /// value bytes, so that field alone costs 3.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if ((SelectCursor != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectCursor);
            }
            if ((SetNewFlag != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, SetNewFlag);
            }
            if ((IsSkillJump != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, IsSkillJump);
            }
            if ((PlaySe != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(4, PlaySe);
            }
            return size;
        }

        /// <summary>
        /// Shared default with a zero cursor and false flags. Its public fields are writable, so
        /// changes reach every caller.
        /// </summary>
        private static readonly SkillSetUiRequest defaultInstance = new SkillSetUiRequest();
    }
}
