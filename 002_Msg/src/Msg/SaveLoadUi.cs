/*
 * Describes a save and load screen in protocol buffer wire format. It holds a state-machine mode,
 * a cursor position, an animation list, a list of save slots, a title text, a details panel, save
 * data and whether the screen saves or loads. Two nested messages, Details and SaveSlotInfo,
 * follow the same pattern: parse by tag, write only non-default or non-null fields, and compute a
 * size that matches. Parsing fills the existing object. Scalars are overwritten, sub-messages are
 * merged into the objects already present, and repeated fields get entries added to their lists.
 * The helper properties test Mode and Type by exact value or numeric range, which ties them to the
 * enum order.
 */
namespace Msg {
    public sealed class SaveLoadUi : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
        public SaveLoadUi.Types.Mode Mode = default(SaveLoadUi.Types.Mode);
        /// <summary>
        /// Written as field 4 only when non-zero. A value such as 3 costs two bytes. A negative
        /// value costs eleven: one tag byte plus a ten-byte sign-extended varint.
        /// </summary>
        public int SelectCursor = 0;
        /// <summary>
        /// Repeated field 2. Each element is its own tag-18 record on the wire.
        /// </summary>
        public System.Collections.Generic.List<FlashAnim> FlashAnim = new System.Collections.Generic.List<FlashAnim>();
        /// <summary>
        /// Repeated field 3. Each element is its own tag-26 record holding one SaveSlotInfo.
        /// </summary>
        public System.Collections.Generic.List<SaveLoadUi.Types.SaveSlotInfo> SaveSlotInfos = new System.Collections.Generic.List<SaveLoadUi.Types.SaveSlotInfo>();
        /// <summary>
        /// This and the next two sub-messages (fields 5, 6 and 7) start out non-null, so a new
        /// message writes all three even when they are empty. Assigning null drops a field from the
        /// output.
        /// </summary>
        public UnicodeString Title = new UnicodeString();
        public SaveLoadUi.Types.Details Details = new SaveLoadUi.Types.Details();
        public SaveDataSaveLoad SaveLoad = new SaveDataSaveLoad();
        /// <summary>
        /// The zero value is EModeSave. A save-mode screen therefore writes no field 8, and a
        /// parsed message without field 8 reads as save mode.
        /// </summary>
        public SaveLoadUi.Types.Type Type = default(SaveLoadUi.Types.Type);
        public SaveLoadUi() {}
        /// <summary>
        /// Shared by every caller of DefaultInstance. Its fields and lists are public and mutable,
        /// so changes made through it reach all of them.
        /// </summary>
        private static readonly SaveLoadUi defaultInstance = new SaveLoadUi();
        
        public static SaveLoadUi CreateInstance()
        {
            SaveLoadUi message = new SaveLoadUi();
            message.Finish();
            return message;
        }
        
        public static SaveLoadUi CreateEmpty()
        {
            return new SaveLoadUi();
        }
        
        public static SaveLoadUi DefaultInstance {
            get { return defaultInstance; }
        }
        
        public override void Init()
        {
        }
        
        public override void Finish()
        {
        }
        
        public static SaveLoadUi ParseFrom(byte[] data)
        {
            // Parsing starts from a new instance, so fields missing from the data keep their
            // constructor defaults: empty lists, empty texts, EStatusNone and EModeSave.
            SaveLoadUi result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }
        
        public static SaveLoadUi ParseFrom(System.IO.Stream input)
        {
            SaveLoadUi result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public static SaveLoadUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            SaveLoadUi result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag;
            while (input.ReadTag(out tag)) {
                // Tags are field number times 8 plus wire type. 8, 32 and 64 are varints for
                // fields 1, 4 and 8. 18, 26, 42, 50 and 58 are length-delimited fields 2, 3, 5, 6
                // and 7. The order of the case labels does not matter to a C# switch.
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
                        input.ReadEnum(ref Mode);
                        break;
                    }
                    case 18: {
                        // The list is recreated if a caller set it to null, because
                        // ReadMessageArray is handed a list to fill.
                        if (this.FlashAnim == null) {
                            this.FlashAnim = new System.Collections.Generic.List<FlashAnim>();
                        }
                        // CreateInstance is passed in to build each element. The type is written
                        // as Msg.FlashAnim because, inside this class, a bare FlashAnim in an
                        // expression names the list field, not the type.
                        input.ReadMessageArray<FlashAnim>(tag, this.FlashAnim, Msg.FlashAnim.CreateInstance);
                        break;
                    }
                    case 26: {
                        // Same null guard as for FlashAnim. Parsed slots go into this list, so
                        // merging twice leaves the earlier slots in place ahead of the new ones.
                        if (SaveSlotInfos == null) {
                            SaveSlotInfos = new System.Collections.Generic.List<SaveLoadUi.Types.SaveSlotInfo>();
                        }
                        input.ReadMessageArray<SaveLoadUi.Types.SaveSlotInfo>(tag, SaveSlotInfos, SaveLoadUi.Types.SaveSlotInfo.CreateInstance);
                        break;
                    }
                    case 32: {
                        // A plain int32 varint. A negative cursor round-trips, but it uses the
                        // ten-byte encoding described on SelectCursor.
                        input.ReadInt32(ref SelectCursor);
                        break;
                    }
                    case 42: {
                        // Merges into the existing Title. Two field-5 records combine rather than
                        // the second one replacing the first.
                        input.ReadMessage(Title);
                        break;
                    }
                    case 50: {
                        input.ReadMessage(Details);
                        break;
                    }
                    case 58: {
                        input.ReadMessage(SaveLoad);
                        break;
                    }
                    case 64: {
                        // Values are read as numbers. A value outside the declared Type members
                        // can still land here, and then both IsLoad and IsSave return false.
                        input.ReadEnum(ref Type);
                        break;
                    }
                }
            }
        }
        
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            // Fields are written in ascending number order, 1 to 8. Each guard here must match the
            // one in CalcSerializedSize.
            if(Mode != SaveLoadUi.Types.Mode.EStatusNone) {
                output.WriteEnum(1, (int) Mode, Mode);
            }
            if (FlashAnim != null) {
                // Writes every element under field number 2.
                output.WriteMessageArray(2, this.FlashAnim);
            }
            if (SaveSlotInfos != null) {
                output.WriteMessageArray(3, SaveSlotInfos);
            }
            if(SelectCursor != 0) {
                output.WriteInt32(4, SelectCursor);
            }
            if (Title != null) {
                output.WriteMessage(5, Title);
            }
            if (Details != null) {
                output.WriteMessage(6, Details);
            }
            if (SaveLoad != null) {
                output.WriteMessage(7, SaveLoad);
            }
            // Compared against default, which is EModeSave. Only load mode, or EModeMax, produces
            // field 8.
            if(Type != default(SaveLoadUi.Types.Type)) {
                output.WriteEnum(8, (int) Type, Type);
            }
        }
        
        public override int SerializedSize {
            get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize()
        {
            // Nothing is cached. Every read of SerializedSize walks both lists and all
            // sub-messages again, so the cost grows with the number of slots and animations.
            int size = 0;
            if(Mode != SaveLoadUi.Types.Mode.EStatusNone) {
                // EStatusListMain, value 8, costs two bytes: tag 08 and varint 08. EStatusNone
                // costs nothing.
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
            if (FlashAnim != null) {
                // Each element is sized on its own with its own tag and length prefix. An empty
                // list adds nothing.
                foreach(FlashAnim i in FlashAnim) {
                    size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, i);
                }
            }
            if (SaveSlotInfos != null) {
                foreach(SaveLoadUi.Types.SaveSlotInfo i in SaveSlotInfos) {
                    size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, i);
                }
            }
            if(SelectCursor != 0) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, SelectCursor);
            }
            if (Title != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, Title);
            }
            if (Details != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, Details);
            }
            if (SaveLoad != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, SaveLoad);
            }
            if(Type != default(SaveLoadUi.Types.Type)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(8, (int) Type);
            }
            return size;
        }
        
        public bool IsActive
        {
            // Active from EStatusSaveDataCheckStart (4) upward, including EStatusEnd and
            // EStatusMax. EStatusNone, EStatusInitialize, EStatusLoadWait and EStatusOpenWait are
            // inactive.
            get { return Mode >= SaveLoadUi.Types.Mode.EStatusSaveDataCheckStart; }
        }
        
        public bool IsMain
        {
            // True only in the list state. The details state is reported by IsDialogMain instead,
            // so the two are never true together.
            get { return (Mode == SaveLoadUi.Types.Mode.EStatusListMain); }
        }
        
        public bool IsDialogMain
        {
            get { return (Mode == SaveLoadUi.Types.Mode.EStatusListDetails); }
        }
        
        public bool IsLoad
        {
            // EModeMax makes both IsLoad and IsSave false. A message that carries no field 8
            // reports IsSave.
            get { return (Type == SaveLoadUi.Types.Type.EModeLoad); }
        }
        
        public bool IsSave
        {
            get { return (Type == SaveLoadUi.Types.Type.EModeSave); }
        }
        
        #region Nested types
        
        public static class Types {
            
            public enum Mode {
                EStatusNone = 0,
                EStatusInitialize = 1,
                EStatusLoadWait = 2,
                EStatusOpenWait = 3,
                EStatusSaveDataCheckStart = 4,
                EStatusSaveDataCheckWait = 5,
                EStatusStart = 6,
                EStatusStartWait = 7,
                EStatusListMain = 8,
                EStatusDetailsStart = 9,
                EStatusDetailsStartWait = 10,
                EStatusListDetails = 11,
                EStatusSaveExecStart = 12,
                EStatusSaveExecWait = 13,
                EStatusLoadExecStart = 14,
                EStatusLoadExecWait = 15,
                EStatusAutoSaveExecStart = 16,
                EStatusAutoSaveExecWait = 17,
                EStatusTrialSaveDataCheckStart = 18,
                EStatusTrialSaveDataCheckWait = 19,
                EStatusTrialSaveExecStart = 20,
                EStatusTrialSaveExecWait = 21,
                EStatusTrialLoadExecStart = 22,
                EStatusTrialLoadExecWait = 23,
                EStatusErrorStart = 24,
                EStatusErrorWait = 25,
                EStatusEndStart = 26,
                EStatusEndWait = 27,
                EStatusEnd = 28,
                EStatusMax = 29,
            }
            
            public enum Flash {
                EFlashList = 0,
                EFlashListScroll = 1,
                EFlashDetails = 2,
                EFlashMax = 3,
            }
            
            public enum Type {
                EModeSave = 0,
                EModeLoad = 1,
                EModeMax = 2,
            }
            
            /// <summary>
            /// A panel of eight text sub-messages carried as fields 1 to 8 of their own message,
            /// and as field 6 of SaveLoadUi. All eight start out non-null and are each written
            /// whenever they are non-null.
            /// </summary>
            public sealed class Details : Google.ProtocolBuffers.Message {
                public UnicodeString Select1 = new UnicodeString();
                public UnicodeString Select2 = new UnicodeString();
                public UnicodeString Title = new UnicodeString();
                public UnicodeString DateTitle = new UnicodeString();
                public UnicodeString Date = new UnicodeString();
                public UnicodeString InfoTitle = new UnicodeString();
                public UnicodeString Info = new UnicodeString();
                public UnicodeString Text = new UnicodeString();
                public Details() {}
                
                /// <summary>
                /// Shared through DefaultInstance. Its text fields are public, so editing them
                /// affects every user of that instance.
                /// </summary>
                private static readonly SaveLoadUi.Types.Details defaultInstance = new SaveLoadUi.Types.Details();
                
                public static SaveLoadUi.Types.Details CreateInstance()
                {
                    SaveLoadUi.Types.Details message = new SaveLoadUi.Types.Details();
                    message.Finish();
                    return message;
                }
                
                public static SaveLoadUi.Types.Details CreateEmpty()
                {
                    return new SaveLoadUi.Types.Details();
                }
                
                public static SaveLoadUi.Types.Details DefaultInstance {
                    get { return defaultInstance; }
                }
                
                public override void Init()
                {
                }
                
                public override void Finish()
                {
                }
                
                public static SaveLoadUi.Types.Details ParseFrom(byte[] data)
                {
                    SaveLoadUi.Types.Details result = CreateInstance();
                    result.MergeFrom(data);
                    return result;
                }
                
                public static SaveLoadUi.Types.Details ParseFrom(System.IO.Stream input)
                {
                    SaveLoadUi.Types.Details result = CreateInstance();
                    result.MergeFrom(input);
                    return result;
                }
                
                public static SaveLoadUi.Types.Details ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    // Starts from a new instance, so texts that are absent stay as the empty
                    // objects made by the field initializers.
                    SaveLoadUi.Types.Details result = CreateInstance();
                    result.MergeFrom(input);
                    return result;
                }
                
                public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    uint tag;
                    while (input.ReadTag(out tag)) {
                        // Each tag is field number times 8 plus 2, the length-delimited wire type.
                        // So 10 is field 1 and 66 is field 8. Every known field is read into the
                        // existing text object, merging rather than replacing.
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
                            case 10: {
                                input.ReadMessage(Select1);
                                break;
                            }
                            case 18: {
                                input.ReadMessage(Select2);
                                break;
                            }
                            case 26: {
                                input.ReadMessage(Title);
                                break;
                            }
                            case 34: {
                                input.ReadMessage(DateTitle);
                                break;
                            }
                            case 42: {
                                input.ReadMessage(Date);
                                break;
                            }
                            case 50: {
                                input.ReadMessage(InfoTitle);
                                break;
                            }
                            case 58: {
                                input.ReadMessage(Info);
                                break;
                            }
                            case 66: {
                                input.ReadMessage(Text);
                                break;
                            }
                        }
                    }
                }
                
                public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
                {
                    // Written in field order 1 to 8. A null text is left out entirely, and a
                    // non-null one is written even when empty.
                    if (Select1 != null) {
                        output.WriteMessage(1, Select1);
                    }
                    if (Select2 != null) {
                        output.WriteMessage(2, Select2);
                    }
                    if (Title != null) {
                        output.WriteMessage(3, Title);
                    }
                    if (DateTitle != null) {
                        output.WriteMessage(4, DateTitle);
                    }
                    if (Date != null) {
                        output.WriteMessage(5, Date);
                    }
                    if (InfoTitle != null) {
                        output.WriteMessage(6, InfoTitle);
                    }
                    if (Info != null) {
                        output.WriteMessage(7, Info);
                    }
                    if (Text != null) {
                        output.WriteMessage(8, Text);
                    }
                }
                
                public override int SerializedSize {
                    get { return CalcSerializedSize(); }
                }
                
                private int CalcSerializedSize()
                {
                    // Each non-null text adds its own size plus a one-byte tag and a length
                    // prefix. The null checks mirror WriteTo one for one.
                    int size = 0;
                    if (Select1 != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Select1);
                    }
                    if (Select2 != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, Select2);
                    }
                    if (Title != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, Title);
                    }
                    if (DateTitle != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, DateTitle);
                    }
                    if (Date != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, Date);
                    }
                    if (InfoTitle != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, InfoTitle);
                    }
                    if (Info != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, Info);
                    }
                    if (Text != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(8, Text);
                    }
                    return size;
                }
                
            }

            /// <summary>
            /// One save slot's entry, a title text and a date text, in fields 1 and 2. SaveLoadUi
            /// holds these in SaveSlotInfos as repeated field 3.
            /// </summary>
            public sealed class SaveSlotInfo : Google.ProtocolBuffers.Message {
                public UnicodeString ContinueTitleText = new UnicodeString();
                public UnicodeString DateText = new UnicodeString();
                public SaveSlotInfo() {}
                
                /// <summary>
                /// Shared through DefaultInstance, with publicly writable text fields.
                /// </summary>
                private static readonly SaveLoadUi.Types.SaveSlotInfo defaultInstance = new SaveLoadUi.Types.SaveSlotInfo();
                
                public static SaveLoadUi.Types.SaveSlotInfo CreateInstance()
                {
                    SaveLoadUi.Types.SaveSlotInfo message = new SaveLoadUi.Types.SaveSlotInfo();
                    message.Finish();
                    return message;
                }
                
                public static SaveLoadUi.Types.SaveSlotInfo CreateEmpty()
                {
                    return new SaveLoadUi.Types.SaveSlotInfo();
                }
                
                public static SaveLoadUi.Types.SaveSlotInfo DefaultInstance {
                    get { return defaultInstance; }
                }
                
                public override void Init()
                {
                }
                
                public override void Finish()
                {
                }
                
                public static SaveLoadUi.Types.SaveSlotInfo ParseFrom(byte[] data)
                {
                    SaveLoadUi.Types.SaveSlotInfo result = CreateInstance();
                    result.MergeFrom(data);
                    return result;
                }
                
                public static SaveLoadUi.Types.SaveSlotInfo ParseFrom(System.IO.Stream input)
                {
                    SaveLoadUi.Types.SaveSlotInfo result = CreateInstance();
                    result.MergeFrom(input);
                    return result;
                }
                
                public static SaveLoadUi.Types.SaveSlotInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    // Fields missing from the input stay as the empty texts created at
                    // construction.
                    SaveLoadUi.Types.SaveSlotInfo result = CreateInstance();
                    result.MergeFrom(input);
                    return result;
                }
                
                public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
                {
                    uint tag;
                    while (input.ReadTag(out tag)) {
                        // Tag 10 is field 1 and tag 18 is field 2, both length-delimited. They
                        // merge into the existing texts. Other tags are skipped, except zero,
                        // which throws.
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
                            case 10: {
                                input.ReadMessage(ContinueTitleText);
                                break;
                            }
                            case 18: {
                                input.ReadMessage(DateText);
                                break;
                            }
                        }
                    }
                }
                
                public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
                {
                    // A null text is omitted. Both start out non-null, so a fresh slot writes both
                    // fields.
                    if (ContinueTitleText != null) {
                        output.WriteMessage(1, ContinueTitleText);
                    }
                    if (DateText != null) {
                        output.WriteMessage(2, DateText);
                    }
                }
                
                public override int SerializedSize {
                    get { return CalcSerializedSize(); }
                }
                
                private int CalcSerializedSize()
                {
                    // Same null checks as WriteTo, so the computed size matches the bytes written.
                    int size = 0;
                    if (ContinueTitleText != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, ContinueTitleText);
                    }
                    if (DateText != null) {
                        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, DateText);
                    }
                    return size;
                }
                
            }

        }
        #endregion
        
    }
    
}
