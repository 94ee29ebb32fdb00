/*
 * Holds a single integer, RetrySaveRes, serialized as protocol buffer field 1 with varint
 * encoding. The ParseFrom overloads create a fresh instance and merge input into it; MergeFrom
 * reads the field from tag 8 and skips other fields. WriteTo and CalcSerializedSize both skip the
 * field when it is zero, and must keep that shared test so SerializedSize matches the bytes
 * produced.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class SuccessResultEventUiRequest : Google.ProtocolBuffers.Message {

        public int RetrySaveRes;

        public SuccessResultEventUiRequest() {
        }

        public static SuccessResultEventUiRequest CreateInstance() {
            SuccessResultEventUiRequest instance = new SuccessResultEventUiRequest();
            // Finish has no body here, so this returns what CreateEmpty would.
            instance.Finish();
            return instance;
        }

        public static SuccessResultEventUiRequest CreateEmpty() {
            return new SuccessResultEventUiRequest();
        }

        /// <summary>
        /// Shared across callers; since RetrySaveRes is a public field, writing it changes
        /// DefaultInstance for everyone.
        /// </summary>
        private static readonly SuccessResultEventUiRequest defaultInstance = new SuccessResultEventUiRequest();
        public static SuccessResultEventUiRequest DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static SuccessResultEventUiRequest ParseFrom(byte[] data) {
            SuccessResultEventUiRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static SuccessResultEventUiRequest ParseFrom(System.IO.Stream input) {
            SuccessResultEventUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static SuccessResultEventUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            SuccessResultEventUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // Stops when ReadTag returns false at end of input; if the field appears twice, the
            // last value is kept.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        // No field may use number 0, so tag 0 means corrupt input.
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// An end-group tag finishes this message; other unmatched tags are
        				// skipped.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// Tag 8 is (1 << 3) | 0: field 1 as a varint.
					case 8: {
                        input.ReadInt32(ref RetrySaveRes);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // A zero value is never written, so an absent field and a zero look the same to a
            // reader.
            if (RetrySaveRes != default(int)) {
                output.WriteInt32(1, RetrySaveRes);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			if (RetrySaveRes != default(int)) {
                 // A tag byte plus the varint: RetrySaveRes 1 gives 2 bytes, 128 gives 3, and
                 // negative values give 11.
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, RetrySaveRes);
            }
            return size;
        }
    }
    
}
