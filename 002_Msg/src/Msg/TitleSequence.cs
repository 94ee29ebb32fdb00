/*
 * Wraps a single TitleSequenceUi as nested protobuf field 1. MergeFrom reads a tag-10 record
 * (field 1, length-delimited) into the object already held in TitleSequenceUi. WriteTo and
 * CalcSerializedSize emit and measure it whenever that reference is non-null.
 */
namespace Msg {
    public sealed class TitleSequence : Google.ProtocolBuffers.Message {
        /// <summary>
        /// Starts non-null, so even a freshly created message writes field 1.
        /// </summary>
        public TitleSequenceUi TitleSequenceUi = new TitleSequenceUi();

        public TitleSequence() {
        }

        public static TitleSequence CreateInstance() {
            TitleSequence instance = new TitleSequence();
            instance.Finish();
            return instance;
        }

        public static TitleSequence CreateEmpty() {
            return new TitleSequence();
        }

        public static TitleSequence DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static TitleSequence ParseFrom(byte[] data) {
            TitleSequence instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static TitleSequence ParseFrom(global::System.IO.Stream input) {
            TitleSequence instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static TitleSequence ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            TitleSequence instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// ReadMessage fills the existing TitleSequenceUi in place. Repeated tag-10 records merge
        /// into that one object rather than replacing it.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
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
                    
                    case 10: {
                        input.ReadMessage(TitleSequenceUi);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The nested message is written whenever the reference is set, even if its own fields are
        /// all default. It is skipped only when null.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if (ReferenceEquals(TitleSequenceUi, null)) {
                
            } else {
                output.WriteMessage(1, TitleSequenceUi);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// The size is one tag byte, a length varint and the nested size. If the nested message
        /// measures 0 bytes, the total is 2.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if (ReferenceEquals(TitleSequenceUi, null)) {
                
            } else {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, TitleSequenceUi);
            }
            return size;
        }

        /// <summary>
        /// The shared default also owns a TitleSequenceUi object, which can be changed through the
        /// public field.
        /// </summary>
        private static readonly TitleSequence defaultInstance = new TitleSequence();
    }
}
