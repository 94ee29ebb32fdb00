/*
 * Carries a single enum, Mode, as field 1 of a protocol-buffer message and converts it to and from
 * wire bytes. ParseFrom creates an instance with CreateInstance and fills it through MergeFrom.
 * WriteTo and CalcSerializedSize both skip Mode when it is None, so a message in that state
 * encodes to zero bytes.
 */
using Google.ProtocolBuffers;

namespace Msg {
    public sealed class SuccessInGameInputCommandUi : Message {
        public Types.Mode Mode;

        /// <summary>
        /// DefaultInstance returns this same object on every call, so a change to its Mode is seen
        /// by every other caller.
        /// </summary>
        private static readonly SuccessInGameInputCommandUi defaultInstance = new SuccessInGameInputCommandUi();

        public SuccessInGameInputCommandUi() {
        }

        public static SuccessInGameInputCommandUi CreateInstance() {
            SuccessInGameInputCommandUi message = new SuccessInGameInputCommandUi();
            message.Finish();
            return message;
        }

        public static SuccessInGameInputCommandUi CreateEmpty() {
            return new SuccessInGameInputCommandUi();
        }

        public static SuccessInGameInputCommandUi DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static SuccessInGameInputCommandUi ParseFrom(byte[] data) {
            SuccessInGameInputCommandUi message = CreateInstance();
            message.MergeFrom(data);
            return message;
        }

        public static SuccessInGameInputCommandUi ParseFrom(System.IO.Stream input) {
            SuccessInGameInputCommandUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public static SuccessInGameInputCommandUi ParseFrom(CodedInputStream input) {
            SuccessInGameInputCommandUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public override void MergeFrom(CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                // Tag 8 is field 1 with the varint wire type. Tag 0 is never valid and throws, and
                // an end-group tag stops reading so an enclosing group can resume. Any other tag
                // is skipped.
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
            // Tests the same condition as WriteTo. For Mode = Finish (14) the size is one tag byte
            // plus one value byte, 2.
            if (Mode != Types.Mode.None) {
                size += CodedOutputStream.ComputeEnumSize(1, (int)Mode);
            }
            return size;
        }

        public static class Types {
            /// <summary>
            /// These numbers are what is stored on the wire, so changing one changes how already
            /// encoded data is read; None is the zero default.
            /// </summary>
            public enum Mode {
                None = 0,
                Load = 1,
                In = 2,
                WaitDecide = 3,
                Wait = 4,
                WaitDeb = 5,
                WaitYnexit = 6,
                Wait_Info = 7,
                Out = 8,
                ExitFade = 9,
                StartSave = 10,
                WaitSave = 11,
                RetrySave = 12,
                FinishSave = 13,
                Finish = 14,
            }
        }
    }
}
