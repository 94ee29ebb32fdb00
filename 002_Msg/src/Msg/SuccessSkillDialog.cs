/*
 * Encodes a dialog description as a protocol-buffer message. It holds a Type enum (None, YesNo or
 * Ok) in field 1 and five nested UnicodeString texts in fields 2 to 6 for title, body and button
 * labels. ParseFrom creates an instance with CreateInstance and merges tags into it. WriteTo and
 * CalcSerializedSize check the same conditions in the same field order, so the size matches the
 * bytes written.
 */
using Google.ProtocolBuffers;

namespace Msg {
    /// <summary>
    /// The base type is spelled out in full; inside the class body the name Message refers to the
    /// string field declared below.
    /// </summary>
    public sealed class SuccessSkillDialog : Google.ProtocolBuffers.Message {
        public Types.Type Type;
        /// <summary>
        /// All five texts start as empty objects, so WriteTo emits fields 2 to 6 even when none was
        /// set, and parsing reads into these objects in place.
        /// </summary>
        public UnicodeString Title = new UnicodeString();
        public UnicodeString Message = new UnicodeString();
        public UnicodeString Yes = new UnicodeString();
        public UnicodeString No = new UnicodeString();
        public UnicodeString Ok = new UnicodeString();

        private static readonly SuccessSkillDialog defaultInstance = new SuccessSkillDialog();

        public SuccessSkillDialog() {
        }

        public static SuccessSkillDialog CreateInstance() {
            SuccessSkillDialog dialog = new SuccessSkillDialog();
            dialog.Finish();
            return dialog;
        }

        public static SuccessSkillDialog CreateEmpty() {
            return new SuccessSkillDialog();
        }

        public static SuccessSkillDialog DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static SuccessSkillDialog ParseFrom(byte[] data) {
            SuccessSkillDialog dialog = CreateInstance();
            dialog.MergeFrom(data);
            return dialog;
        }

        public static SuccessSkillDialog ParseFrom(System.IO.Stream input) {
            SuccessSkillDialog dialog = CreateInstance();
            dialog.MergeFrom(input);
            return dialog;
        }

        public static SuccessSkillDialog ParseFrom(CodedInputStream input) {
            SuccessSkillDialog dialog = CreateInstance();
            dialog.MergeFrom(input);
            return dialog;
        }

        public override void MergeFrom(CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                // Tags 18, 26, 34, 42 and 50 are fields 2 to 6 with the length-delimited wire type
                // (field × 8 + 2); tag 8 is field 1 as a varint.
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
                    input.ReadEnum<Types.Type>(ref Type);
                    break;
                case 18:
                    input.ReadMessage(Title);
                    break;
                case 26:
                    // Here Message is the field of this class, not the base type.
                    input.ReadMessage(Message);
                    break;
                case 34:
                    input.ReadMessage(Yes);
                    break;
                case 42:
                    input.ReadMessage(No);
                    break;
                case 50:
                    input.ReadMessage(Ok);
                    break;
                }
            }
        }

        public override void WriteTo(CodedOutputStream output) {
            // Type None (0) is omitted; YesNo writes tag 8 then 1, two bytes.
            if (Type != Types.Type.None) {
                output.WriteEnum(1, (int)Type, Type);
            }
            if (Title != null) {
                output.WriteMessage(2, Title);
            }
            // Only a null text is left out. Setting a field to null removes it from both the
            // output and the size sum.
            if (Message != null) {
                output.WriteMessage(3, Message);
            }
            if (Yes != null) {
                output.WriteMessage(4, Yes);
            }
            if (No != null) {
                output.WriteMessage(5, No);
            }
            if (Ok != null) {
                output.WriteMessage(6, Ok);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        private int CalcSerializedSize() {
            int size = 0;
            // Each text adds a tag byte, a length prefix and its body: a text whose body is 10
            // bytes adds 1 + 1 + 10 = 12.
            if (Type != Types.Type.None) {
                size += CodedOutputStream.ComputeEnumSize(1, (int)Type);
            }
            if (Title != null) {
                size += CodedOutputStream.ComputeMessageSize(2, Title);
            }
            if (Message != null) {
                size += CodedOutputStream.ComputeMessageSize(3, Message);
            }
            if (Yes != null) {
                size += CodedOutputStream.ComputeMessageSize(4, Yes);
            }
            if (No != null) {
                size += CodedOutputStream.ComputeMessageSize(5, No);
            }
            if (Ok != null) {
                size += CodedOutputStream.ComputeMessageSize(6, Ok);
            }
            return size;
        }

        public static class Types {
            /// <summary>
            /// Wire values of field 1; changing them changes how data already encoded is read.
            /// </summary>
            public enum Type {
                None = 0,
                YesNo = 1,
                Ok = 2,
            }
        }
    }
}
