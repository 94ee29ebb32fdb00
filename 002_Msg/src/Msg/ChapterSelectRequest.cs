/*
 * Carries two int32 cursors as protobuf fields 1 and 2. MergeFrom reads them from varint tags 8
 * and 16, and WriteTo with CalcSerializedSize emits and measures them. A zero cursor is left off
 * the wire and reads back as zero, so round trips keep the value.
 */
namespace Msg {
    public sealed class ChapterSelectRequest : Google.ProtocolBuffers.Message {
        public int ChapterCursor;
        public int SceneCursor;

        public ChapterSelectRequest() {
        }

        public static ChapterSelectRequest CreateInstance() {
            ChapterSelectRequest instance = new ChapterSelectRequest();
            instance.Finish();
            return instance;
        }

        public static ChapterSelectRequest CreateEmpty() {
            return new ChapterSelectRequest();
        }

        public static ChapterSelectRequest DefaultInstance {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static ChapterSelectRequest ParseFrom(byte[] data) {
            ChapterSelectRequest instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static ChapterSelectRequest ParseFrom(global::System.IO.Stream input) {
            ChapterSelectRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static ChapterSelectRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
            ChapterSelectRequest instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        /// <summary>
        /// Each recognised tag overwrites its field, so a later occurrence wins. Unknown tags are
        /// skipped, tag 0 throws, and an end-group tag returns early.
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
                        input.ReadInt32(ref ChapterCursor);
                        break;
                    }
                    case 16: {
                        input.ReadInt32(ref SceneCursor);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A negative cursor is still written, but a sign-extended int32 varint takes ten value
        /// bytes.
        /// </summary>
        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
            if ((ChapterCursor != 0)) {
                output.WriteInt32(1, ChapterCursor);
            }
            if ((SceneCursor != 0)) {
                output.WriteInt32(2, SceneCursor);
            }
        }

        public override int SerializedSize {
            get {
                return CalcSerializedSize();
            }
        }

        /// <summary>
        /// Matches WriteTo check by check. A cursor of 3 costs 2 bytes (tag 8 plus one value byte),
        /// 300 costs 3, and -1 costs 11. Both cursors at 3 give 4 bytes.
        /// </summary>
        private int CalcSerializedSize() {
            int size = 0;
            if ((ChapterCursor != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, ChapterCursor);
            }
            if ((SceneCursor != 0)) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SceneCursor);
            }
            return size;
        }

        /// <summary>
        /// Shared all-zero instance returned by DefaultInstance. Its fields are public, so writing
        /// to them affects every caller.
        /// </summary>
        private static readonly ChapterSelectRequest defaultInstance = new ChapterSelectRequest();
    }
}
