/*
 * Tracks the state of a choice prompt as a single mode enum, with wire-format parsing, writing and
 * size calculation. MergeFrom overwrites Mode whenever field 1 arrives and skips unknown fields.
 * WriteTo and CalcSerializedSize leave the field out at the zero state. IsActive and IsMain read
 * Mode by numeric threshold and by exact value, so they depend on the enum's declared order.
 */
namespace Msg {
    public sealed class VrChoice : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
        /// <summary>
        /// Starts at AcsLoadStart, value 0, which is also the state that is never written to the
        /// wire.
        /// </summary>
        public VrChoice.Types.Mode Mode = default(VrChoice.Types.Mode);
        public VrChoice() {}
        /// <summary>
        /// Shared by every caller of DefaultInstance. Its Mode is public and writable.
        /// </summary>
        private static readonly VrChoice defaultInstance = new VrChoice();
        
        public static VrChoice CreateInstance()
        {
            VrChoice message = new VrChoice();
            message.Finish();
            return message;
        }
        
        public static VrChoice CreateEmpty()
        {
            return new VrChoice();
        }
        
        public static VrChoice DefaultInstance {
            get { return defaultInstance; }
        }
        
        public override void Init()
        {
        }
        
        public override void Finish()
        {
        }
        
        public static VrChoice ParseFrom(byte[] data)
        {
            // A new instance stays at AcsLoadStart unless field 1 is present.
            VrChoice result = CreateInstance();
            result.MergeFrom(data);
            return result;
        }
        
        public static VrChoice ParseFrom(System.IO.Stream input)
        {
            VrChoice result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public static VrChoice ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            VrChoice result = CreateInstance();
            result.MergeFrom(input);
            return result;
        }
        
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag;
            while (input.ReadTag(out tag)) {
                // Tag 8 is field 1 as a varint. A zero tag throws, an end-group tag stops reading,
                // and any other tag is skipped.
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
            // AcsKeyWait, value 4, encodes as the two bytes 08 04. AcsLoadStart encodes as
            // nothing, and a reader recovers it as the default.
            if(Mode != VrChoice.Types.Mode.AcsLoadStart) {
                output.WriteEnum(1, (int) Mode, Mode);
            }
        }
        
        public override int SerializedSize {
            get { return CalcSerializedSize(); }
        }
        
        private int CalcSerializedSize()
        {
            int size = 0;
            // Uses the same test as WriteTo, so SerializedSize is 0 for AcsLoadStart and 2 for
            // every other declared value.
            if(Mode != VrChoice.Types.Mode.AcsLoadStart) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
            return size;
        }
        
        public bool IsActive
        {
            // Active from AcsChoiceStart (3) upward: AcsChoiceStart, AcsKeyWait and AcsChoiceEnd.
            // The loading and ready states are not active.
            get { return Mode >= VrChoice.Types.Mode.AcsChoiceStart; }
        }
        
        public bool IsMain
        {
            // Only the key-wait state counts as main. AcsChoiceStart and AcsChoiceEnd are active
            // but not main.
            get { return (Mode == VrChoice.Types.Mode.AcsKeyWait); }
        }
        #region Nested types
        
        public static class Types {
            
            public enum Mode {
                AcsLoadStart = 0,
                AcsLoadChk = 1,
                AcsReady = 2,
                AcsChoiceStart = 3,
                AcsKeyWait = 4,
                AcsChoiceEnd = 5,
            }

        }
        #endregion
        
    }
    
}
