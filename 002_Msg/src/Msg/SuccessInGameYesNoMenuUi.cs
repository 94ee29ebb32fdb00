/*
 * Encodes and decodes a single Mode enum as field 1 of a protocol-buffer message. Instances for
 * parsing come from CreateInstance, and MergeFrom fills Mode from tag 8 and skips every other
 * field. WriteTo writes Mode only when it differs from None, matching CalcSerializedSize.
 */
using Google.ProtocolBuffers;

namespace Msg {
    public sealed class SuccessInGameYesNoMenuUi : Message {
        public Types.Mode Mode;

        private static readonly SuccessInGameYesNoMenuUi defaultInstance = new SuccessInGameYesNoMenuUi();

        public SuccessInGameYesNoMenuUi() {
        }

        public static SuccessInGameYesNoMenuUi CreateInstance() {
            SuccessInGameYesNoMenuUi message = new SuccessInGameYesNoMenuUi();
            message.Finish();
            return message;
        }

        /// <summary>
        /// Skips Finish, which has no body here, so the result equals CreateInstance's.
        /// </summary>
        public static SuccessInGameYesNoMenuUi CreateEmpty() {
            return new SuccessInGameYesNoMenuUi();
        }

        public static SuccessInGameYesNoMenuUi DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        /// <summary>
        /// Starts from a fresh instance each time, so the result holds only what the bytes contain.
        /// </summary>
        public static SuccessInGameYesNoMenuUi ParseFrom(byte[] data) {
            SuccessInGameYesNoMenuUi message = CreateInstance();
            message.MergeFrom(data);
            return message;
        }

        public static SuccessInGameYesNoMenuUi ParseFrom(System.IO.Stream input) {
            SuccessInGameYesNoMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public static SuccessInGameYesNoMenuUi ParseFrom(CodedInputStream input) {
            SuccessInGameYesNoMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public override void MergeFrom(CodedInputStream input) {
            uint tag = 0;
            // Unknown tags are skipped rather than stored, so re-encoding a parsed message drops
            // them; tag 0 is rejected with an exception.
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
            // None (0) is the default and is not written. Any other value takes tag byte 8 and a
            // one-byte varint, since every defined mode is below 128.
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
            /// Wire values of Mode; renumbering changes the meaning of data already encoded.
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
