/*
 * Holds a world character's state: a mode enum and a running flag, read from and written to the
 * protocol buffer wire format. MergeFrom fills fields as their tags arrive. WriteTo and
 * CalcSerializedSize both skip any field that still holds its zero value. The two must test the
 * same conditions, or a buffer sized from SerializedSize would not match the bytes WriteTo emits.
 */
namespace Msg {
    public sealed class ProgWorldChara : Google.ProtocolBuffers.Message, IStateMachineProto {
        public ProgWorldChara.Types.Mode Mode = default(ProgWorldChara.Types.Mode);
        public bool IsRunning = false;
        public ProgWorldChara() {}
        /// <summary>
        /// Every caller of DefaultInstance gets this same object. Its fields are public and
        /// writable, so changing them changes the value every other caller sees.
        /// </summary>
        private static readonly ProgWorldChara defaultInstance = new ProgWorldChara();
        
        public static ProgWorldChara CreateInstance()
        {
            ProgWorldChara message = new ProgWorldChara();
            // Finish is empty here, so this differs from CreateEmpty only in making the call.
            message.Finish();
            return message;
        }
        
        public static ProgWorldChara CreateEmpty()
        {
            return new ProgWorldChara();
        }
        
        public static ProgWorldChara DefaultInstance {
            get { return defaultInstance; }
        }
        
        public override void Init()
        {
        }
        
        public override void Finish()
        {
        }
        
        public static ProgWorldChara ParseFrom(byte[] data)
        {
            // Parsing starts from a new instance, so any field absent from the input keeps its
            // default: ModeNon and false.
            ProgWorldChara result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }
        
        public static ProgWorldChara ParseFrom(System.IO.Stream input)
        {
            ProgWorldChara result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public static ProgWorldChara ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            ProgWorldChara result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag;
            // A tag is the field number shifted left three bits plus the wire type. So 8 is field
            // 1 as a varint and 16 is field 2 as a varint. A zero tag is rejected as invalid. An
            // end-group tag ends reading quietly. Any other unknown field is skipped rather than
            // treated as an error.
            while (input.ReadTag(out tag)) {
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
                    case 16: {
                        input.ReadBool(ref IsRunning);
                        break;
                    }
                }
            }
        }
        
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            // ModeMove with IsRunning true encodes as the four bytes 08 03 10 01. With both at
            // their defaults nothing at all is written, and SerializedSize is 0.
            if(Mode != ProgWorldChara.Types.Mode.ModeNon) {
                output.WriteEnum(1, (int) Mode, Mode);
            }
            if(IsRunning != false) {
                output.WriteBool(2, IsRunning);
            }
        }
        
        public override int SerializedSize {
            get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize()
        {
            int size = 0;
            if(Mode != ProgWorldChara.Types.Mode.ModeNon) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
            if(IsRunning != false) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, IsRunning);
            }
            return size;
        }
        
        public bool IsActive
        {
            // Only ModePlayer counts as active. ModePlayerMapChange and the movement and animation
            // modes do not, even though their values are higher.
            get { return (Mode == ProgWorldChara.Types.Mode.ModePlayer); }
        }
        #region Nested types
        
        public static class Types {
            
            public enum Mode {
                ModeNon = 0,
                ModePlayer = 1,
                ModePlayerMapChange = 2,
                ModeMove = 3,
                ModeMoveLine = 4,
                ModeAnime = 5,
            }

        }
        #endregion
        
    }
    
}
