/*
 * Carries two int32 values, SelectTitleKeyWait and SelectMainMenuKeyWait, as protobuf fields 1 and
 * 2 read from varint tags 8 and 16. WriteTo and CalcSerializedSize include a value only when it is
 * non-zero. A zero wait is therefore absent on the wire and decodes back as zero.
 */
namespace Msg {
    public sealed class TitleSequenceUiRequest : Google.ProtocolBuffers.Message {
        public int SelectTitleKeyWait;
        public int SelectMainMenuKeyWait;

        public TitleSequenceUiRequest() {
        }

        /// <summary>
        /// Finish is empty, so CreateInstance and CreateEmpty give the same zeroed object.
        /// </summary>
        public static TitleSequenceUiRequest CreateInstance() {
            TitleSequenceUiRequest instance = new TitleSequenceUiRequest();
            instance.Finish();
            return instance;
        }

        public static TitleSequenceUiRequest CreateEmpty() {
            return new TitleSequenceUiRequest();
        }

        public static TitleSequenceUiRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static TitleSequenceUiRequest ParseFrom(byte[] data) {
            TitleSequenceUiRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static TitleSequenceUiRequest ParseFrom(global::System.IO.Stream input) {
            TitleSequenceUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static TitleSequenceUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            TitleSequenceUiRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// Each recognised tag overwrites its field, and a later duplicate wins. Unknown tags are
        /// skipped, tag 0 throws, and an end-group tag ends the read.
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
                    
                    case 8: {
                        input.ReadInt32(ref SelectTitleKeyWait);
                        break;
                    }
                    case 16: {
                        input.ReadInt32(ref SelectMainMenuKeyWait);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Field 1 is written before field 2, and zero values are omitted.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if ((SelectTitleKeyWait != 0)) {
                output.WriteInt32(1, SelectTitleKeyWait);
            }
            if ((SelectMainMenuKeyWait != 0)) {
                output.WriteInt32(2, SelectMainMenuKeyWait);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Example: SelectTitleKeyWait 30 and SelectMainMenuKeyWait 200 give 2 + 3 = 5 bytes, since
        /// 200 needs two varint bytes. A negative wait costs 11.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if ((SelectTitleKeyWait != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectTitleKeyWait);
            }
            if ((SelectMainMenuKeyWait != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectMainMenuKeyWait);
            }
            return size;
        }

        /// <summary>
        /// Shared zeroed default. Writing to its public fields changes what every caller of
        /// DefaultInstance sees.
        /// </summary>
        private static readonly TitleSequenceUiRequest defaultInstance = new TitleSequenceUiRequest();
    }
}
