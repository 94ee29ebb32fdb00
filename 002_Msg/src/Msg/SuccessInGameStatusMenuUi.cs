/*
 * Wraps one enum field, Mode, as field 1 of a protocol-buffer message. ParseFrom builds an
 * instance with CreateInstance and merges input into it through MergeFrom. WriteTo and
 * CalcSerializedSize apply the same None check, so None encodes as an empty message and any other
 * mode as two bytes.
 */
using Google.ProtocolBuffers;

namespace Msg {
    public sealed class SuccessInGameStatusMenuUi : Message {
        public Types.Mode Mode;

        private static readonly SuccessInGameStatusMenuUi defaultInstance = new SuccessInGameStatusMenuUi();

        public SuccessInGameStatusMenuUi() {
        }

        /// <summary>
        /// Finish is empty here, so this and CreateEmpty produce equivalent objects; ParseFrom goes
        /// through this one.
        /// </summary>
        public static SuccessInGameStatusMenuUi CreateInstance() {
            SuccessInGameStatusMenuUi message = new SuccessInGameStatusMenuUi();
            message.Finish();
            return message;
        }

        public static SuccessInGameStatusMenuUi CreateEmpty() {
            return new SuccessInGameStatusMenuUi();
        }

        public static SuccessInGameStatusMenuUi DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        /// <summary>
        /// The byte-array and stream overloads use the inherited MergeFrom for that input type; the
        /// CodedInputStream overload calls the override below directly.
        /// </summary>
        public static SuccessInGameStatusMenuUi ParseFrom(byte[] data) {
            SuccessInGameStatusMenuUi message = CreateInstance();
            message.MergeFrom(data);
            return message;
        }

        public static SuccessInGameStatusMenuUi ParseFrom(System.IO.Stream input) {
            SuccessInGameStatusMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public static SuccessInGameStatusMenuUi ParseFrom(CodedInputStream input) {
            SuccessInGameStatusMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public override void MergeFrom(CodedInputStream input) {
            uint tag = 0;
            // Reads until the input ends or an end-group tag appears. Tag 0 throws, tag 8 sets
            // Mode, and other fields are skipped and not kept.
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
                    input.ReadEnum<Types.Mode>(ref Mode);
                    break;
                }
            }
        }

        public override void WriteTo(CodedOutputStream output) {
            if (Mode != Types.Mode.None) {
                output.WriteEnum(1, (int)Mode, Mode);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        private int CalcSerializedSize() {
            int size = 0;
            if (Mode != Types.Mode.None) {
                size += CodedOutputStream.ComputeEnumSize(1, (int)Mode);
            }
            return size;
        }

        public static class Types {
            /// <summary>
            /// Wire values. None is the zero default that WriteTo omits, so a reader that sees no
            /// field 1 keeps whatever Mode it already had.
            /// </summary>
            public enum Mode {
                None = 0,
                Load = 1,
                In = 2,
                WaitDecide = 3,
                Wait = 4,
                Out = 5,
                Finish = 6,
            }
        }
    }
}
