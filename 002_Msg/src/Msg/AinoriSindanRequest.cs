/*
 * Holds one flag, IsTapped, and serializes it as protocol buffer field 1 with varint encoding.
 * ParseFrom starts from a fresh instance and merges the input; MergeFrom sets the flag from tag 8.
 * WriteTo and CalcSerializedSize only handle the field when it is true, so false is never written,
 * and both methods must keep that rule so the size stays correct.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class AinoriSindanRequest : Google.ProtocolBuffers.Message {

        public bool IsTapped;

        public AinoriSindanRequest() {
        }

        public static AinoriSindanRequest CreateInstance() {
            AinoriSindanRequest instance = new AinoriSindanRequest();
            // Finish has no body here, so the object matches CreateEmpty's.
            instance.Finish();
            return instance;
        }

        public static AinoriSindanRequest CreateEmpty() {
            return new AinoriSindanRequest();
        }

        /// <summary>
        /// A single instance shared by every caller; IsTapped is writable, so setting it affects
        /// all users of DefaultInstance.
        /// </summary>
        private static readonly AinoriSindanRequest defaultInstance = new AinoriSindanRequest();
        public static AinoriSindanRequest DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static AinoriSindanRequest ParseFrom(byte[] data) {
            AinoriSindanRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static AinoriSindanRequest ParseFrom(System.IO.Stream input) {
            AinoriSindanRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static AinoriSindanRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            AinoriSindanRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // ReadTag returns false at the end of input; tag 0 throws, since no field can have
            // number 0.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// An end-group tag ends parsing of this message; other unknown fields are
        				// skipped.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// Tag 8 is field 1 with varint wire type 0; if the field occurs more than
					// once, the last value wins.
					case 8: {
                        input.ReadBool(ref IsTapped);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // false is the default and is left out, so an absent field reads back as false.
            if (IsTapped != default(bool)) {
                output.WriteBool(1, IsTapped);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			if (IsTapped != default(bool)) {
                 // A true value costs two bytes: one for the tag and one for the varint 1.
                 size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsTapped);
            }
            return size;
        }
    }
    
}
