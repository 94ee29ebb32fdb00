/*
 * Carries one integer, ChoiceSelectRes, encoded as protocol buffer varint field 1. ParseFrom
 * starts from a new instance and merges the input; MergeFrom assigns the field from tag 8 and
 * skips unrecognized tags. WriteTo and CalcSerializedSize share the rule of leaving out a zero
 * value, which keeps SerializedSize equal to the number of bytes WriteTo writes.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class SuccessScriptChoiceRequest : Google.ProtocolBuffers.Message {

        public int ChoiceSelectRes;

        public SuccessScriptChoiceRequest() {
        }

        public static SuccessScriptChoiceRequest CreateInstance() {
            SuccessScriptChoiceRequest instance = new SuccessScriptChoiceRequest();
            // Finish is empty, so the result is the same as CreateEmpty's.
            instance.Finish();
            return instance;
        }

        public static SuccessScriptChoiceRequest CreateEmpty() {
            return new SuccessScriptChoiceRequest();
        }

        /// <summary>
        /// One instance shared by every caller; ChoiceSelectRes is writable, so a change made
        /// through it is seen by all.
        /// </summary>
        private static readonly SuccessScriptChoiceRequest defaultInstance = new SuccessScriptChoiceRequest();
        public static SuccessScriptChoiceRequest DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static SuccessScriptChoiceRequest ParseFrom(byte[] data) {
            SuccessScriptChoiceRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static SuccessScriptChoiceRequest ParseFrom(System.IO.Stream input) {
            SuccessScriptChoiceRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static SuccessScriptChoiceRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            SuccessScriptChoiceRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // ReadTag returns false once input runs out; empty input leaves ChoiceSelectRes at 0.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// End-group tags end this message; other unknown fields are skipped over.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// 8 is field number 1 with varint wire type 0; a later occurrence replaces an
					// earlier one.
					case 8: {
                        input.ReadInt32(ref ChoiceSelectRes);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // The default zero is omitted, so an all-default message writes nothing.
            if (ChoiceSelectRes != default(int)) {
                output.WriteInt32(1, ChoiceSelectRes);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			if (ChoiceSelectRes != default(int)) {
                 // Costs one tag byte plus the varint: 4 gives 2 bytes, 500 gives 3, and a
                 // negative value gives 11.
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ChoiceSelectRes);
            }
            return size;
        }
    }
    
}
