/*
 * Holds one integer, SelectResult, and converts it to and from protocol buffer field 1 with varint
 * encoding. Every ParseFrom overload makes a fresh instance and then merges input; MergeFrom
 * assigns the field from tag 8 and skips others. WriteTo and CalcSerializedSize both omit the
 * field when it is zero, and they must agree for SerializedSize to equal the written length.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class RpgBaseCampMenuUiRequest : Google.ProtocolBuffers.Message {

        public int SelectResult;

        public RpgBaseCampMenuUiRequest() {
        }

        public static RpgBaseCampMenuUiRequest CreateInstance() {
            RpgBaseCampMenuUiRequest instance = new RpgBaseCampMenuUiRequest();
            // Finish has no body, so this is equivalent to CreateEmpty.
            instance.Finish();
            return instance;
        }

        public static RpgBaseCampMenuUiRequest CreateEmpty() {
            return new RpgBaseCampMenuUiRequest();
        }

        /// <summary>
        /// Shared by all callers; SelectResult is writable, so any change is visible to every
        /// DefaultInstance user.
        /// </summary>
        private static readonly RpgBaseCampMenuUiRequest defaultInstance = new RpgBaseCampMenuUiRequest();
        public static RpgBaseCampMenuUiRequest DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static RpgBaseCampMenuUiRequest ParseFrom(byte[] data) {
            RpgBaseCampMenuUiRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static RpgBaseCampMenuUiRequest ParseFrom(System.IO.Stream input) {
            RpgBaseCampMenuUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static RpgBaseCampMenuUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            RpgBaseCampMenuUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // ReadTag returns false at end of input; input with no fields leaves SelectResult at
            // 0.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// End-group tags stop this message; other unknown tags are skipped so
        				// parsing continues.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// Tag 8 comes from field number 1 shifted by three bits, with varint type 0; a
					// repeated occurrence overwrites the earlier value.
					case 8: {
                        input.ReadInt32(ref SelectResult);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // Zero is the default and is not written, so an empty message serializes to zero
            // bytes.
            if (SelectResult != default(int)) {
                output.WriteInt32(1, SelectResult);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			if (SelectResult != default(int)) {
                 // One tag byte plus the varint: 2 gives 2 bytes, 1000 gives 3, and a negative
                 // value gives 11.
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectResult);
            }
            return size;
        }
    }
    
}
