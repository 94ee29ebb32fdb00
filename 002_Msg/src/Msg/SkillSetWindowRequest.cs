/*
 * Carries SetCursor and the IsSkillJump and PlaySe flags as protobuf fields 1 to 3. MergeFrom
 * reads them from tags 8, 16 and 24, and WriteTo emits them only when non-zero or true. The names
 * overlap SkillSetUiRequest, but the numbering differs (IsSkillJump is field 2 here and field 3
 * there), so the two messages' bytes cannot be read as each other.
 */
namespace Msg {
    public sealed class SkillSetWindowRequest : Google.ProtocolBuffers.Message {
        public int SetCursor;
        public bool IsSkillJump;
        public bool PlaySe;

        public SkillSetWindowRequest() {
        }

        /// <summary>
        /// Finish is empty, so this returns the same default state as CreateEmpty.
        /// </summary>
        public static SkillSetWindowRequest CreateInstance() {
            SkillSetWindowRequest instance = new SkillSetWindowRequest();
            instance.Finish();
            return instance;
        }

        public static SkillSetWindowRequest CreateEmpty() {
            return new SkillSetWindowRequest();
        }

        public static SkillSetWindowRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static SkillSetWindowRequest ParseFrom(byte[] data) {
            SkillSetWindowRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static SkillSetWindowRequest ParseFrom(global::System.IO.Stream input) {
            SkillSetWindowRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static SkillSetWindowRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            SkillSetWindowRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// A recognised tag overwrites its field; missing fields keep their current values. Tag 0
        /// throws and an end-group tag stops the read.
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
                        input.ReadInt32(ref SetCursor);
                        break;
                    }
                    case 16: {
                        input.ReadBool(ref IsSkillJump);
                        break;
                    }
                    case 24: {
                        input.ReadBool(ref PlaySe);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes in field order and skips defaults, so a cursor of 0 with both flags false writes
        /// nothing.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if ((SetCursor != 0)) {
                output.WriteInt32(1, SetCursor);
            }
            if ((IsSkillJump != false)) {
                output.WriteBool(2, IsSkillJump);
            }
            if ((PlaySe != false)) {
                output.WriteBool(3, PlaySe);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Follows WriteTo check by check. SetCursor 10 with IsSkillJump true gives 2 + 2 = 4
        /// bytes, and a negative cursor costs 11 on its own.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if ((SetCursor != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SetCursor);
            }
            if ((IsSkillJump != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, IsSkillJump);
            }
            if ((PlaySe != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, PlaySe);
            }
            return size;
        }

        /// <summary>
        /// Shared default with a zero cursor and false flags. Writing to its public fields affects
        /// every caller of DefaultInstance.
        /// </summary>
        private static readonly SkillSetWindowRequest defaultInstance = new SkillSetWindowRequest();
    }
}
