/*
 * Carries the notice sent when a plugin-side capture completes. It uses the same three fields,
 * tags and encoding as TakeScreenCaptureRequest, so bytes written by either type parse as the
 * other. Reading goes through ParseFrom into MergeFrom, writing goes through WriteTo, and
 * SerializedSize gives the byte count with zero-valued fields left out. There is no Process
 * method, so nothing is dispatched when this message is parsed.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// プラグイン側でキャプチャする完了後に通知
    /// </summary>
    public sealed class TakeScreenCaptureResponse : global::Google.ProtocolBuffers.Message
    {
        /// <summary>
        /// The Finish body is empty, so the two factories currently give identical zeroed objects.
        /// </summary>
        public static TakeScreenCaptureResponse CreateInstance() { var ret = new TakeScreenCaptureResponse(); ret.Finish(); return ret; }
        public static TakeScreenCaptureResponse CreateEmpty() { return new TakeScreenCaptureResponse(); }

        /// <summary>
        /// A single object returned by every call to DefaultInstance; changing its fields changes
        /// them for all callers.
        /// </summary>
        private static readonly TakeScreenCaptureResponse defaultInstance = new TakeScreenCaptureResponse();

        public static TakeScreenCaptureResponse DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static TakeScreenCaptureResponse ParseFrom(byte[] data)
        {
            // MergeFrom exceptions propagate, so a bad buffer produces no result.
            var ret = CreateInstance();
            ret.MergeFrom(data);
            return ret;
        }

        public static TakeScreenCaptureResponse ParseFrom(global::System.IO.Stream input) 
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public static TakeScreenCaptureResponse ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public override void MergeFrom(pb::CodedInputStream input) 
        {
            uint tag = 0;
            // Tags 8, 16 and 24 are fields 1, 2 and 3 with the varint wire type; the loop runs
            // until ReadTag finds no more input.
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            // A zero tag cannot name a field and is treated as corrupt input.
                            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            // An end-group tag ends this merge. Unknown tags are skipped and are
                            // not written back out later.
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            // A later occurrence of the same tag overwrites the earlier value.
                            input.ReadEnum(ref Kind);
                            break;
                        }
                    case 16:
                        {
                            input.ReadEnum(ref Timing);
                            break;
                        }
                    case 24:
                        {
                            // CamNo is read as int32; when the tag is absent the field keeps its
                            // current value.
                            input.ReadInt32(ref CamNo);
                            break;
                        }
                }
            }
        }
        
        
        /// <summary>
        /// Types and order match TakeScreenCaptureRequest, which keeps the two wire layouts
        /// identical.
        /// </summary>
        public global::Msg.TakeScreenCaptureKind Kind ;
        public global::Msg.TakeScreenCaptureTiming Timing ;
        public int CamNo ;

        public override void WriteTo(pb::CodedOutputStream output) 
        {
            // The enum member with value 0 produces no bytes.
            if (Kind != 0)
                output.WriteEnum(1, (int) Kind, Kind);

            if (Timing != 0)
                output.WriteEnum(2, (int) Timing, Timing);

            // CamNo 0 is never written, so the receiver cannot tell it from a missing field.
            if (CamNo != 0)
                output.WriteInt32(3, CamNo);
         }
         
         public override int SerializedSize
         {
            get { return CalcSerializedSize(); }
         }

        /// <summary>
        /// Each test matches one in WriteTo. Example: Kind 3, Timing 0 and CamNo 5 give 2 + 0 + 2 =
        /// 4 bytes, and an all-zero response gives 0.
        /// </summary>
        int CalcSerializedSize() 
        {
            int size = 0;

            if (Kind != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Kind);

            if (Timing != 0)
                size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Timing);

            if (CamNo != 0)
                size += pb::CodedOutputStream.ComputeInt32Size(3, CamNo);

            return size;
         }
    }
}
