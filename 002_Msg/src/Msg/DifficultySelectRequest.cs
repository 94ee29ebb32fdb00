/*
 * Carries two int32 difficulty selections and a PushStart flag as protobuf fields 1 to 3.
 * MergeFrom fills them from varint tags 8, 16 and 24. WriteTo and CalcSerializedSize emit and
 * measure only the fields that are non-zero or true. A zero selection or a false PushStart is
 * therefore absent on the wire and decodes back to its default.
 */
namespace Msg {
    public sealed class DifficultySelectRequest : Google.ProtocolBuffers.Message {
        public int SelectSuiriDifficult;
        public int SelectActionDifficult;

        public bool PushStart;

        public DifficultySelectRequest() {
        }

        /// <summary>
        /// Finish is empty, so CreateInstance and CreateEmpty yield the same default state.
        /// </summary>
        public static DifficultySelectRequest CreateInstance() {
            DifficultySelectRequest instance = new DifficultySelectRequest();
            instance.Finish();
            return instance;
        }

        public static DifficultySelectRequest CreateEmpty() {
            return new DifficultySelectRequest();
        }

        public static DifficultySelectRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static DifficultySelectRequest ParseFrom(byte[] data) {
            DifficultySelectRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static DifficultySelectRequest ParseFrom(global::System.IO.Stream input) {
            DifficultySelectRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static DifficultySelectRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            DifficultySelectRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// Merges into the current object: fields named in the data are overwritten and the rest
        /// are kept. Reusing one instance across parses can carry values over from an earlier
        /// message.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    // The default label comes before the numbered cases, but C# still matches the
                    // exact cases first, so placement has no effect.
                    default: {
                        if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                    
                    case 8: {
                        input.ReadInt32(ref SelectSuiriDifficult);
                        break;
                    }
                    case 16: {
                        input.ReadInt32(ref SelectActionDifficult);
                        break;
                    }
                    // ReadBool decodes a varint, and any non-zero value becomes true.
                    case 24: {
                        input.ReadBool(ref PushStart);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Output goes in field-number order 1, 2, 3, skipping defaults.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if ((SelectSuiriDifficult != 0)) {
                output.WriteInt32(1, SelectSuiriDifficult);
            }
            if ((SelectActionDifficult != 0)) {
                output.WriteInt32(2, SelectActionDifficult);
            }
            if ((PushStart != false)) {
                output.WriteBool(3, PushStart);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Example: SelectSuiriDifficult 2, SelectActionDifficult 0 and PushStart true give 2 + 0 +
        /// 2 = 4 bytes. A selection of -1 would alone cost 11.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if ((SelectSuiriDifficult != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectSuiriDifficult);
            }
            if ((SelectActionDifficult != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectActionDifficult);
            }
            if ((PushStart != false)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, PushStart);
            }
            return size;
        }

        /// <summary>
        /// Shared default with zero selections and PushStart false. Its public fields are writable,
        /// so changes reach every caller of DefaultInstance.
        /// </summary>
        private static readonly DifficultySelectRequest defaultInstance = new DifficultySelectRequest();
    }
}
