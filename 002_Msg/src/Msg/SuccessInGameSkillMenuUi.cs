/*
 * Encodes the state of a skill menu as a protocol-buffer message. It holds a Mode enum, three int
 * cursors, a repeated list of FlashAnim entries and several nested messages: strings, a skill
 * pack, a level selector, a dialog and a delete panel. MergeFrom reads fields 1 to 13 by tag,
 * WriteTo emits them in ascending field order, and CalcSerializedSize adds up the same fields
 * under the same conditions, so sizes used for length prefixes agree with what is written. Nested
 * fields start as empty objects and are read into in place during parsing, while zero cursors and
 * Mode.None are left out of the output.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;

namespace Msg {
    public sealed class SuccessInGameSkillMenuUi : Message {
        public Types.Mode Mode;
        public int SelectCursor;
        public int DeleteListSelectCursor;
        public int DeleteYnSelectCursor;
        /// <summary>
        /// Repeated field 2. Parsed entries are appended, so merging twice into one instance
        /// accumulates entries rather than replacing them.
        /// </summary>
        public List<FlashAnim> FlashAnim = new List<FlashAnim>();
        public UnicodeString KakeraString = new UnicodeString();
        public UnicodeString TitleName = new UnicodeString();
        public UnicodeString TitleLevel = new UnicodeString();
        public UnicodeString TitleMp = new UnicodeString();
        public SuccessSkillPack Pack = new SuccessSkillPack();
        public SuccessSkillSelectLevel SelectLevel = new SuccessSkillSelectLevel();
        public SuccessSkillDialog Dialog = new SuccessSkillDialog();
        public SuccessSkillDelete Delete = new SuccessSkillDelete();

        /// <summary>
        /// DefaultInstance returns this object on every call, so its mutable fields and list are
        /// common to all callers.
        /// </summary>
        private static readonly SuccessInGameSkillMenuUi defaultInstance = new SuccessInGameSkillMenuUi();

        public SuccessInGameSkillMenuUi() {
        }

        /// <summary>
        /// Calls Finish, which does nothing in this class, so the result equals CreateEmpty's.
        /// Every nested field already holds a fresh empty object from its initializer.
        /// </summary>
        public static SuccessInGameSkillMenuUi CreateInstance() {
            SuccessInGameSkillMenuUi message = new SuccessInGameSkillMenuUi();
            message.Finish();
            return message;
        }

        public static SuccessInGameSkillMenuUi CreateEmpty() {
            return new SuccessInGameSkillMenuUi();
        }

        public static SuccessInGameSkillMenuUi DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static SuccessInGameSkillMenuUi ParseFrom(byte[] data) {
            SuccessInGameSkillMenuUi message = CreateInstance();
            message.MergeFrom(data);
            return message;
        }

        public static SuccessInGameSkillMenuUi ParseFrom(System.IO.Stream input) {
            SuccessInGameSkillMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public static SuccessInGameSkillMenuUi ParseFrom(CodedInputStream input) {
            SuccessInGameSkillMenuUi message = CreateInstance();
            message.MergeFrom(input);
            return message;
        }

        public override void MergeFrom(CodedInputStream input) {
            uint tag = 0;
            // Tag = field number × 8 + wire type. Wire type 0 (varint) serves Mode (8) and the
            // cursors (72, 96, 104). Wire type 2 (length-delimited) serves the nested messages,
            // e.g. 58 = 7 × 8 + 2 for Pack.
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
                case 18:
                    // The public list can be set to null from outside; it is recreated here so the
                    // append below has a target.
                    if (FlashAnim == null) {
                        FlashAnim = new List<FlashAnim>();
                    }
                    // Written as Msg.FlashAnim because inside this class the bare name FlashAnim
                    // in an expression refers to the list field. CreateInstance is passed as the
                    // factory for each new element.
                    input.ReadMessageArray<FlashAnim>(tag, FlashAnim, Msg.FlashAnim.CreateInstance);
                    break;
                case 26:
                    // Reads into the existing KakeraString object rather than assigning a new one,
                    // so this field must not be null when parsing reaches tag 26.
                    input.ReadMessage(KakeraString);
                    break;
                case 34:
                    input.ReadMessage(TitleName);
                    break;
                case 42:
                    input.ReadMessage(TitleLevel);
                    break;
                case 50:
                    input.ReadMessage(TitleMp);
                    break;
                case 58:
                    input.ReadMessage(Pack);
                    break;
                case 66:
                    input.ReadMessage(SelectLevel);
                    break;
                case 72:
                    // Field 9 as a varint; a later occurrence overwrites an earlier one.
                    input.ReadInt32(ref SelectCursor);
                    break;
                case 82:
                    input.ReadMessage(Dialog);
                    break;
                case 90:
                    input.ReadMessage(Delete);
                    break;
                case 96:
                    input.ReadInt32(ref DeleteListSelectCursor);
                    break;
                case 104:
                    input.ReadInt32(ref DeleteYnSelectCursor);
                    break;
                }
            }
        }

        public override void WriteTo(CodedOutputStream output) {
            // Fields are written in field-number order 1 to 13. A null reference field or a zero
            // cursor is left out, while an empty but non-null nested object is still written.
            if (Mode != Types.Mode.None) {
                output.WriteEnum(1, (int)Mode, Mode);
            }
            // An empty list writes no entries; each element becomes its own field-2 record.
            if (FlashAnim != null) {
                output.WriteMessageArray<FlashAnim>(2, FlashAnim);
            }
            if (KakeraString != null) {
                output.WriteMessage(3, KakeraString);
            }
            if (TitleName != null) {
                output.WriteMessage(4, TitleName);
            }
            if (TitleLevel != null) {
                output.WriteMessage(5, TitleLevel);
            }
            if (TitleMp != null) {
                output.WriteMessage(6, TitleMp);
            }
            if (Pack != null) {
                output.WriteMessage(7, Pack);
            }
            if (SelectLevel != null) {
                output.WriteMessage(8, SelectLevel);
            }
            // Zero is the default and is not sent. A reader that sees no field 9 keeps its own
            // SelectCursor, which is 0 on a fresh instance.
            if (SelectCursor != 0) {
                output.WriteInt32(9, SelectCursor);
            }
            if (Dialog != null) {
                output.WriteMessage(10, Dialog);
            }
            if (Delete != null) {
                output.WriteMessage(11, Delete);
            }
            if (DeleteListSelectCursor != 0) {
                output.WriteInt32(12, DeleteListSelectCursor);
            }
            if (DeleteYnSelectCursor != 0) {
                output.WriteInt32(13, DeleteYnSelectCursor);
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
            if (FlashAnim != null) {
                // Each element is sized with its own tag and length prefix. With three elements
                // whose bodies are 4 bytes each, this adds 3 × (1 + 1 + 4) = 18.
                foreach (FlashAnim flashAnim in FlashAnim) {
                    size += CodedOutputStream.ComputeMessageSize(2, flashAnim);
                }
            }
            if (KakeraString != null) {
                size += CodedOutputStream.ComputeMessageSize(3, KakeraString);
            }
            if (TitleName != null) {
                size += CodedOutputStream.ComputeMessageSize(4, TitleName);
            }
            if (TitleLevel != null) {
                size += CodedOutputStream.ComputeMessageSize(5, TitleLevel);
            }
            if (TitleMp != null) {
                size += CodedOutputStream.ComputeMessageSize(6, TitleMp);
            }
            if (Pack != null) {
                size += CodedOutputStream.ComputeMessageSize(7, Pack);
            }
            if (SelectLevel != null) {
                size += CodedOutputStream.ComputeMessageSize(8, SelectLevel);
            }
            // For SelectCursor = 300, tag 72 takes 1 byte and 300 takes a 2-byte varint, 3 bytes
            // in all. Under standard int32 encoding a negative value takes 10 value bytes.
            if (SelectCursor != 0) {
                size += CodedOutputStream.ComputeInt32Size(9, SelectCursor);
            }
            if (Dialog != null) {
                size += CodedOutputStream.ComputeMessageSize(10, Dialog);
            }
            if (Delete != null) {
                size += CodedOutputStream.ComputeMessageSize(11, Delete);
            }
            if (DeleteListSelectCursor != 0) {
                size += CodedOutputStream.ComputeInt32Size(12, DeleteListSelectCursor);
            }
            if (DeleteYnSelectCursor != 0) {
                size += CodedOutputStream.ComputeInt32Size(13, DeleteYnSelectCursor);
            }
            return size;
        }

        public static class Types {
            /// <summary>
            /// The numbers are wire values wherever this enum is encoded; EnumNone is the zero
            /// default.
            /// </summary>
            public enum Flash {
                EnumNone = 0,
                List = 1,
                Parts = 2,
                Tab = 3,
                Wind = 4,
                Arrow = 5,
                DialogYesNo = 6,
                DialogOk = 7,
                DeleteList = 8,
                DeleteListItem = 9,
                DeleteYesNo = 10,
                DeleteYesNoItem = 11,
            }

            /// <summary>
            /// Wire values of field 1. Renumbering an entry changes how already stored or sent data
            /// is read, and None (0) is never written.
            /// </summary>
            public enum Mode {
                None = 0,
                Load = 1,
                In = 2,
                Wait = 3,
                Out = 4,
                Finish = 5,
                SelectLevel = 6,
                SelectLevelBack = 7,
                SelectLevelDecide = 8,
                Learn_In = 9,
                Learn_Wait = 10,
                Learn_Select = 11,
                Learn_Out = 12,
                LearnFinish_In = 13,
                LearnFinish_Wait = 14,
                LearnFinish_Select = 15,
                LearnFinish_Out = 16,
                LearnNone_In = 17,
                LearnNone_Wait = 18,
                LearnNone_Select = 19,
                LearnNone_Out = 20,
                DeleteCheck_In = 21,
                DeleteCheck_Wait = 22,
                DeleteCheck_Select = 23,
                DeleteCheck_Out = 24,
                DeleteSelect_In = 25,
                DeleteSelect_Wait = 26,
                DeleteSelect_Select = 27,
                DeleteSelect_Out = 28,
                DeleteYnIn = 29,
                DeleteYnWait = 30,
                DeleteYnSelect = 31,
                DeleteYnOut = 32,
                End = 33,
            }
        }
    }
}
