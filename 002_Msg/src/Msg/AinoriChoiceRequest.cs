/*
 * Carries one integer, ChoiceSelect, and converts it to and from the protocol buffer wire format
 * as field 1. Every ParseFrom overload builds a fresh instance and then merges input into it, and
 * MergeFrom fills the field from tag 8. WriteTo and CalcSerializedSize emit the field only when it
 * is nonzero, so both must keep the same condition for SerializedSize to match the bytes written.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class AinoriChoiceRequest : Google.ProtocolBuffers.Message {

        public int ChoiceSelect;

        public AinoriChoiceRequest() {
        }

        public static AinoriChoiceRequest CreateInstance() {
            AinoriChoiceRequest instance = new AinoriChoiceRequest();
            // Finish is empty here, so this returns the same object CreateEmpty would.
            instance.Finish();
            return instance;
        }

        public static AinoriChoiceRequest CreateEmpty() {
            return new AinoriChoiceRequest();
        }

        /// <summary>
        /// One shared instance; its field is public and writable, so a change to it is seen by
        /// every caller of DefaultInstance.
        /// </summary>
        private static readonly AinoriChoiceRequest defaultInstance = new AinoriChoiceRequest();
        public static AinoriChoiceRequest DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static AinoriChoiceRequest ParseFrom(byte[] data) {
            AinoriChoiceRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static AinoriChoiceRequest ParseFrom(System.IO.Stream input) {
            AinoriChoiceRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static AinoriChoiceRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            AinoriChoiceRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // ReadTag returns false at the end of input, which ends the loop; if field 1 appears
            // twice, the last value wins.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// A group end tag (wire type 4) ends this message early; any other
        				// unmatched tag has its value skipped, so unknown fields do not stop
        				// parsing.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// Tag 8 is (field 1 << 3) | wire type 0, a varint.
					case 8: {
                        input.ReadInt32(ref ChoiceSelect);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // Zero is never written, so a reader cannot tell a zero from an absent field.
            if (ChoiceSelect != default(int)) {
                output.WriteInt32(1, ChoiceSelect);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			if (ChoiceSelect != default(int)) {
                 // The tag for field 1 takes one byte: 5 gives 1 + 1 = 2 bytes, 300 gives 1 + 2 =
                 // 3, and any negative value gives 1 + 10 = 11.
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ChoiceSelect);
            }
            return size;
        }
    }
    
}
