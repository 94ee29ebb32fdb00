/*
 * Serializes a single Mode enum as field 1 of a protocol-buffer message. Parsing starts from
 * CreateInstance and merges tags into the field. Writing and sizing both omit Mode when it is
 * None, so the two agree on the byte count.
 */
using Google.ProtocolBuffers;

namespace Msg {
    public sealed class SuccessInGameStatusUpMenuUi : Message {
        public Types.Mode Mode;

        /// <summary>
        /// DefaultInstance returns this same object every time, so assigning its Mode affects every
        /// caller that reads it.
        /// </summary>
        private static readonly SuccessInGameStatusUpMenuUi defaultInstance = new SuccessInGameStatusUpMenuUi();

        public SuccessInGameStatusUpMenuUi() {
        }

        public static SuccessInGameStatusUpMenuUi CreateInstance() {
            SuccessInGameStatusUpMenuUi message = new SuccessInGameStatusUpMenuUi();
            message.Finish();
            return message;
        }

        public static SuccessInGameStatusUpMenuUi CreateEmpty() {
            return new SuccessInGameStatusUpMenuUi();
        }

        public static SuccessInGameStatusUpMenuUi DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static SuccessInGameStatusUpMenuUi ParseFrom(byte[] data) {
            SuccessInGameStatusUpMenuUi message = CreateInstance();
            message.MergeFrom(data);
            return message;
        }

        public static SuccessInGameStatusUpMenuUi ParseFrom(System.IO.Stream input) {
            SuccessInGameStatusUpMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public static SuccessInGameStatusUpMenuUi ParseFrom(CodedInputStream input) {
            SuccessInGameStatusUpMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public override void MergeFrom(CodedInputStream input) {
            uint tag = 0;
            // Tag 8 is field 1 as a varint, and a second field 1 in the input overwrites the
            // first. Tag 0 throws an invalid-tag error, and an end-group tag returns without
            // reading further.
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
            // Example: Mode = Out (5) gives one tag byte plus one varint byte, 2; Mode = None
            // gives 0.
            if (Mode != Types.Mode.None) {
                size += CodedOutputStream.ComputeEnumSize(1, (int)Mode);
            }
            return size;
        }

        public static class Types {
            /// <summary>
            /// These numbers are the encoded values, so existing entries must keep their numbers
            /// for stored or sent data to stay readable.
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
