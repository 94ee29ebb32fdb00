/*
 * Tracks the state of a message display as a single mode enum, with wire-format parsing, writing
 * and size calculation. MergeFrom overwrites Mode whenever field 1 arrives and skips unknown
 * fields. WriteTo and CalcSerializedSize omit the field at the zero state. IsActive uses a numeric
 * threshold and IsMain an exact value, so both depend on the declared enum order.
 */
namespace Msg {
    public sealed class VrMessage : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
        /// <summary>
        /// Starts at EAmmReadyChk, value 0, the one state that is never serialized.
        /// </summary>
        public VrMessage.Types.Mode Mode = default(VrMessage.Types.Mode);
        public VrMessage() {}
        /// <summary>
        /// Shared by every caller of DefaultInstance. Its Mode is public and writable.
        /// </summary>
        private static readonly VrMessage defaultInstance = new VrMessage();
        
        public static VrMessage CreateInstance()
        {
            VrMessage message = new VrMessage();
            message.Finish();
            return message;
        }
        
        public static VrMessage CreateEmpty()
        {
            return new VrMessage();
        }
        
        public static VrMessage DefaultInstance {
            get { return defaultInstance; }
        }
        
        public override void Init()
        {
        }
        
        public override void Finish()
        {
        }
        
        public static VrMessage ParseFrom(byte[] data)
        {
            // A new instance stays at EAmmReadyChk unless field 1 is present.
            VrMessage result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }
        
        public static VrMessage ParseFrom(System.IO.Stream input)
        {
            VrMessage result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public static VrMessage ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            VrMessage result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag;
            while (input.ReadTag(out tag)) {
                // Tag 8 is field 1 as a varint. A zero tag throws, an end-group tag stops reading,
                // and all other tags are skipped.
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
                }
            }
        }
        
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            // EAmmButtonWait, value 3, encodes as the two bytes 08 03. EAmmReadyChk writes nothing
            // and reads back as the default.
            if(Mode != VrMessage.Types.Mode.EAmmReadyChk) {
                output.WriteEnum(1, (int) Mode, Mode);
            }
        }
        
        public override int SerializedSize {
            get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize()
        {
            int size = 0;
            // Uses the same test as WriteTo, so the size is 0 for EAmmReadyChk and 2 for every
            // other declared value.
            if(Mode != VrMessage.Types.Mode.EAmmReadyChk) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
            return size;
        }
        
        public bool IsActive
        {
            // Active from EAmmStart (2) upward: EAmmStart, EAmmButtonWait, EAmmAnimwait and
            // EAmmAnimend. EAmmReadyChk and EAmmReady are inactive.
            get { return Mode >= VrMessage.Types.Mode.EAmmStart; }
        }
        
        public bool IsMain
        {
            // Only the button-wait state counts as main. The animation states are active but not
            // main.
            get { return (Mode == VrMessage.Types.Mode.EAmmButtonWait); }
        }
        #region Nested types
        
        public static class Types {
            
            public enum Mode {
                EAmmReadyChk = 0,
                EAmmReady = 1,
                EAmmStart = 2,
                EAmmButtonWait = 3,
                EAmmAnimwait = 4,
                EAmmAnimend = 5,
            }

        }
        #endregion
        
    }
    
}
