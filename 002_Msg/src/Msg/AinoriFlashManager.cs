/*
 * Groups seven nested messages, four Ainori types and three Adv types, as length-delimited
 * protocol buffer fields 1 to 7. Each field starts as a new empty object, so MergeFrom reads
 * incoming submessages into the existing objects and WriteTo writes every field that is still
 * non-null. CalcSerializedSize repeats WriteTo's null checks field by field; adding, removing or
 * renumbering a field means changing MergeFrom, WriteTo and CalcSerializedSize together, or
 * SerializedSize will disagree with the bytes written.
 */
#pragma warning disable 1591, 0612

namespace Msg {
    public sealed class AinoriFlashManager : Google.ProtocolBuffers.Message {

        /// <summary>
        /// Created at construction so ReadMessage always has an object to read into, and so WriteTo
        /// writes this field unless it is later set to null.
        /// </summary>
        public AinoriMessage AinoriMessage = new AinoriMessage();
        
        public AinoriChoice AinoriChoice = new AinoriChoice();
        
        public AinoriDate AinoriDate = new AinoriDate();
        
        public AinoriSindan AinoriSindan = new AinoriSindan();
        
        /// <summary>
        /// The three Adv fields take field numbers 5 to 7, and their member names differ from their
        /// type names.
        /// </summary>
        public AdvChoice AinoriAdvChoice = new AdvChoice();
        
        public AdvKinemax AinoriAdvKinemax = new AdvKinemax();
        
        public AdvTansaku AinoriAdvTansaku = new AdvTansaku();
        
        public AinoriFlashManager() {
        }

        public static AinoriFlashManager CreateInstance() {
            AinoriFlashManager instance = new AinoriFlashManager();
            // Finish is empty here, so this builds the same object as CreateEmpty.
            instance.Finish();
            return instance;
        }

        public static AinoriFlashManager CreateEmpty() {
            return new AinoriFlashManager();
        }

        /// <summary>
        /// Shared by all callers; its nested objects are public and mutable, so changing them
        /// changes DefaultInstance everywhere.
        /// </summary>
        private static readonly AinoriFlashManager defaultInstance = new AinoriFlashManager();
        public static AinoriFlashManager DefaultInstance {
            get {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static AinoriFlashManager ParseFrom(byte[] data) {
            AinoriFlashManager instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static AinoriFlashManager ParseFrom(System.IO.Stream input) {
            AinoriFlashManager instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static AinoriFlashManager ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            AinoriFlashManager instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
            uint tag = 0;
            // Runs until ReadTag returns false at end of input; tag 0 is never a valid key and
            // throws.
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                    }
                    default: {
        				// A group end tag stops this message; any other unmatched tag has its
        				// value skipped.
        				if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
					// Length-delimited tags are (field << 3) | 2: 10 for field 1, 18 for 2, 26 for
					// 3, and so on up to 58 for field 7.
					case 10: {
                        // The existing object is passed in, so a repeated occurrence of field 1
                        // reads into the same AinoriMessage instead of a new one.
                        input.ReadMessage(this.AinoriMessage);
                        break;
                    }
                    case 18: {
                        input.ReadMessage(this.AinoriChoice);
                        break;
                    }
                    case 26: {
                        input.ReadMessage(this.AinoriDate);
                        break;
                    }
                    case 34: {
                        input.ReadMessage(this.AinoriSindan);
                        break;
                    }
                    case 42: {
                        input.ReadMessage(AinoriAdvChoice);
                        break;
                    }
                    case 50: {
                        input.ReadMessage(AinoriAdvKinemax);
                        break;
                    }
                    case 58: {
                        input.ReadMessage(AinoriAdvTansaku);
                        break;
                    }
                }
			}
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            // Because every field starts non-null, all seven are written even when empty; an empty
            // submessage still costs two bytes, one for the tag and one for a zero length.
            if (this.AinoriMessage != null) {
                output.WriteMessage(1, this.AinoriMessage);
            }
            if (this.AinoriChoice != null) {
                output.WriteMessage(2, this.AinoriChoice);
            }
            if (this.AinoriDate != null) {
                output.WriteMessage(3, this.AinoriDate);
            }
            if (this.AinoriSindan != null) {
                output.WriteMessage(4, this.AinoriSindan);
            }
            if (AinoriAdvChoice != null) {
                output.WriteMessage(5, AinoriAdvChoice);
            }
            if (AinoriAdvKinemax != null) {
                output.WriteMessage(6, AinoriAdvKinemax);
            }
            if (AinoriAdvTansaku != null) {
                output.WriteMessage(7, AinoriAdvTansaku);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize() {
            
            int size = 0;
			// Must use the same checks as WriteTo; ComputeMessageSize counts the tag, the length
			// prefix and the nested message's own size.
			if (this.AinoriMessage != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, this.AinoriMessage);
            }
			if (this.AinoriChoice != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, this.AinoriChoice);
            }
			if (this.AinoriDate != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, this.AinoriDate);
            }
			if (this.AinoriSindan != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, this.AinoriSindan);
            }
			if (AinoriAdvChoice != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, AinoriAdvChoice);
            }
			if (AinoriAdvKinemax != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, AinoriAdvKinemax);
            }
			if (AinoriAdvTansaku != null) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, AinoriAdvTansaku);
            }
            return size;
        }
    }
    
}
