/*
 * Carries the notice sent after a capture completes, as a protocol buffer message with a single
 * int32 field, CaptureType, under field number 1. ParseFrom builds an instance and MergeFrom fills
 * it. WriteTo and SerializedSize serialize it and leave the field out when it is zero. Unlike the
 * request type it has no Process method, so it is only built, written and read.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// Unity側でのキャプチャ完了後にプラグイン側に通知
    /// </summary>
    public sealed class ScreenCaptureResponse : global::Google.ProtocolBuffers.Message
    {
        /// <summary>
        /// Finish has an empty body, so CreateInstance and CreateEmpty currently give the same
        /// object, with CaptureType at zero.
        /// </summary>
        public static ScreenCaptureResponse CreateInstance() { var ret = new ScreenCaptureResponse(); ret.Finish(); return ret; }
        public static ScreenCaptureResponse CreateEmpty() { return new ScreenCaptureResponse(); }

        /// <summary>
        /// The same object is returned to every caller of DefaultInstance, so writing to its field
        /// affects all of them.
        /// </summary>
        private static readonly ScreenCaptureResponse defaultInstance = new ScreenCaptureResponse();

        public static ScreenCaptureResponse DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static ScreenCaptureResponse ParseFrom(byte[] data)
        {
            // A parse failure in MergeFrom propagates out of this call, and no instance is
            // returned.
            var ret = CreateInstance();
            ret.MergeFrom(data);
            return ret;
        }

        public static ScreenCaptureResponse ParseFrom(global::System.IO.Stream input) 
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public static ScreenCaptureResponse ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public override void MergeFrom(pb::CodedInputStream input) 
        {
            uint tag = 0;
            // The loop runs until ReadTag reports the end of input. Field 1 shares its number with
            // CaptureType in ScreenCaptureRequest, so request bytes parsed here keep CaptureType,
            // and CaptureMode's tag 16 falls to the default branch and is skipped.
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            // Field number 0 is invalid in the wire format, so tag 0 aborts the
                            // parse with an exception.
                            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            // An end-group tag stops reading and returns. Other unknown fields are
                            // skipped and are not kept for later writing.
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            // Tag 8 is field 1 as a varint; a later occurrence overwrites an
                            // earlier one.
                            input.ReadInt32(ref CaptureType);
                            break;
                        }
                }
            }
        }
        
        
        public int CaptureType ;
        public override void WriteTo(pb::CodedOutputStream output) 
        {
            // Zero is omitted, so a zero CaptureType produces an empty message.
            if (CaptureType != 0)
                output.WriteInt32(1, CaptureType);
         }
         
         public override int SerializedSize
         {
            get { return CalcSerializedSize(); }
         }

        /// <summary>
        /// Must mirror WriteTo's condition. Example: CaptureType 1 gives 1 tag byte plus 1 value
        /// byte, 2 bytes, and zero gives 0 bytes.
        /// </summary>
        int CalcSerializedSize() 
        {
            int size = 0;

            if (CaptureType != 0)
                size += pb::CodedOutputStream.ComputeInt32Size(1, CaptureType);

            return size;
         }
    }
}
