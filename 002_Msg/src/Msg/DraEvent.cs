/*
 * Holds one protocol-buffer message with an enum Kind (field 1) and a nested UnicodeString Name
 * (field 2), and converts it to and from the wire format. The static ParseFrom methods build an
 * instance through CreateInstance and then fill it with MergeFrom. WriteTo and CalcSerializedSize
 * walk the same fields under the same conditions, so the computed size matches the bytes written.
 * Kind is left out of the output when it equals DraIndividual, the zero value.
 */
using Google.ProtocolBuffers;

namespace Msg {
    public sealed class DraEvent : Message {
        public Types.Kind Kind;
        /// <summary>
        /// Starts non-null, so WriteTo emits field 2 even when nothing was assigned. Field 2 data
        /// read by MergeFrom goes into this existing object in place rather than replacing it.
        /// </summary>
        public UnicodeString Name = new UnicodeString();

        private static readonly DraEvent defaultInstance = new DraEvent();

        public DraEvent() {
        }

        public static DraEvent CreateInstance() {
            DraEvent message = new DraEvent();
            message.Finish();
            return message;
        }

        public static DraEvent CreateEmpty() {
            return new DraEvent();
        }

        public static DraEvent DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static DraEvent ParseFrom(byte[] data) {
            DraEvent message = CreateInstance();
            message.MergeFrom(data);
            return message;
        }

        public static DraEvent ParseFrom(System.IO.Stream input) {
            DraEvent message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public static DraEvent ParseFrom(CodedInputStream input) {
            DraEvent message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public override void MergeFrom(CodedInputStream input) {
            uint tag = 0;
            // Each tag is the field number shifted left three bits plus the wire type: 8 is field
            // 1 as a varint, and 18 is field 2 as a length-delimited message. A field not matched
            // here is skipped and lost, and when field 1 appears more than once only the last
            // value is kept.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                case 0:
                    throw InvalidProtocolBufferException.InvalidTag();
                default:
                    if (WireFormat.IsEndGroupTag(tag)) {
                        return;
                    }
                    input.SkipField();
                    break;
                case 8:
                    input.ReadEnum<Types.Kind>(ref Kind);
                    break;
                case 18:
                    input.ReadMessage(Name);
                    break;
                }
            }
        }

        public override void WriteTo(CodedOutputStream output) {
            // Example: Kind = DraStory (1) writes tag byte 8 then value 1, two bytes in all;
            // DraIndividual writes nothing.
            if (Kind != Types.Kind.DraIndividual) {
                output.WriteEnum(1, (int)Kind, Kind);
            }
            if (Name != null) {
                output.WriteMessage(2, Name);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        private int CalcSerializedSize() {
            int size = 0;
            if (Kind != Types.Kind.DraIndividual) {
                size += CodedOutputStream.ComputeEnumSize(1, (int)Kind);
            }
            if (Name != null) {
                size += CodedOutputStream.ComputeMessageSize(2, Name);
            }
            return size;
        }

        public static class Types {
            public enum Kind {
                DraIndividual = 0,
                DraStory = 1,
                DraFriend = 2,
                DraDanran = 3,
                DraSr = 4,
                DraUr = 5,
                DraSeason = 6,
                DraHappen = 7,
                DraTutorial = 8,
                Test = 9,
                Individual = 10,
                IndividualA3 = 11,
                Season = 12,
                Happen = 13,
                Friend = 14,
                Story = 15,
                Rpg = 16,
                Max = 17,
            }
        }
    }
}
