/*
 * Holds a single integer, SelectRes, and reads or writes it as protocol buffer field 1. ParseFrom
 * creates a new instance and merges the input into it; MergeFrom assigns the field from tag 8 and
 * skips anything else. WriteTo and CalcSerializedSize leave the field out when it is zero, and the
 * two conditions must stay identical so the computed size matches the output.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class AinoriDateRequest : Google.ProtocolBuffers.Message {

        public int SelectRes;

        public AinoriDateRequest() {
        }

        public static AinoriDateRequest CreateInstance() {
            AinoriDateRequest instance = new AinoriDateRequest();
            // Finish does nothing in this class, so the result equals CreateEmpty's.
            instance.Finish();
            return instance;
        }

        public static AinoriDateRequest CreateEmpty() {
            return new AinoriDateRequest();
        }

        /// <summary>
        /// Shared across all callers, and SelectRes is writable, so changing it alters what every
        /// DefaultInstance user sees.
        /// </summary>
        private static readonly AinoriDateRequest defaultInstance = new AinoriDateRequest();
        public static AinoriDateRequest DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static AinoriDateRequest ParseFrom(byte[] data) {
            AinoriDateRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static AinoriDateRequest ParseFrom(System.IO.Stream input) {
            AinoriDateRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static AinoriDateRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            AinoriDateRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // Loops until ReadTag reports end of input; tag 0 is never a valid key and throws.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// An end-group tag returns without reading further; other unknown tags are
        				// skipped rather than rejected.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// 8 is field number 1 shifted left three bits with varint wire type 0.
					case 8: {
                        input.ReadInt32(ref SelectRes);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // Skipping zero means a parsed zero and a missing field give the same result.
            if (SelectRes != default(int)) {
                output.WriteInt32(1, SelectRes);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			if (SelectRes != default(int)) {
                 // One tag byte plus the varint: SelectRes 1 costs 2 bytes, 200 costs 3, and a
                 // negative value 11, since negative int32 values are encoded as ten-byte varints.
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectRes);
            }
            return size;
        }
    }
    
}
