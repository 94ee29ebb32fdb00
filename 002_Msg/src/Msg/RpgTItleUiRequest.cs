/*
 * Carries two integers, SelectResult and SelectYnResult, as protocol buffer varint fields 1 and 2.
 * ParseFrom builds a new instance and merges the input; MergeFrom maps tag 8 to the first field
 * and 16 to the second, and skips anything else. WriteTo writes each field only when nonzero, in
 * field order, and CalcSerializedSize uses the same per-field tests, so the two must change
 * together.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class RpgTitleUiRequest : Google.ProtocolBuffers.Message {

        public int SelectResult;
        
        public int SelectYnResult;

        public RpgTitleUiRequest() {
        }

        public static RpgTitleUiRequest CreateInstance() {
            RpgTitleUiRequest instance = new RpgTitleUiRequest();
            // Finish is empty here, so the object equals CreateEmpty's.
            instance.Finish();
            return instance;
        }

        public static RpgTitleUiRequest CreateEmpty() {
            return new RpgTitleUiRequest();
        }

        /// <summary>
        /// One shared instance with public, writable fields; changes show up for every caller of
        /// DefaultInstance.
        /// </summary>
        private static readonly RpgTitleUiRequest defaultInstance = new RpgTitleUiRequest();
        public static RpgTitleUiRequest DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static RpgTitleUiRequest ParseFrom(byte[] data) {
            RpgTitleUiRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static RpgTitleUiRequest ParseFrom(System.IO.Stream input) {
            RpgTitleUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static RpgTitleUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            RpgTitleUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // Continues until ReadTag reports end of input; the tags may appear in either order.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// A group end tag returns at once; unknown fields are skipped rather than
        				// failing.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// 8 is field 1, varint type; 16 below is field 2, since (2 << 3) | 0 = 16.
					case 8: {
                        input.ReadInt32(ref SelectResult);
                        break;
                    }
                    case 16: {
                        input.ReadInt32(ref SelectYnResult);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // Zero fields are omitted, so each zero field reads back the same as an absent one.
            if (SelectResult != default(int)) {
                output.WriteInt32(1, SelectResult);
            }
            if (SelectYnResult != default(int)) {
                output.WriteInt32(2, SelectYnResult);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			// Each nonzero field costs a tag byte plus its varint: SelectResult 1 and
			// SelectYnResult 200 give 2 + 3 = 5 bytes.
			if (SelectResult != default(int)) {
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectResult);
            }
			if (SelectYnResult != default(int)) {
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectYnResult);
            }
            return size;
        }
    }
    
}
