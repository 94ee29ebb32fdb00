/*
 * Carries a request, per its summary for the plugin side, to take a capture. It is a protocol
 * buffer message with the enums Kind and Timing as fields 1 and 2 and the int32 CamNo as field 3.
 * A ParseFrom overload builds an instance and MergeFrom fills it from tags 8, 16 and 24. WriteTo
 * and SerializedSize serialize it and leave out any field equal to zero. After parsing, Process
 * passes the object to the CameraTakeCaptureManager singleton through ResvMessage.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// プラグイン側でキャプチャする依頼
    /// </summary>
    public sealed class TakeScreenCaptureRequest : global::Google.ProtocolBuffers.Message, IMessageProcessor
    {
        /// <summary>
        /// Finish has no body here, so CreateInstance and CreateEmpty give the same state: both
        /// enums at their 0 value and CamNo at zero.
        /// </summary>
        public static TakeScreenCaptureRequest CreateInstance() { var ret = new TakeScreenCaptureRequest(); ret.Finish(); return ret; }
        public static TakeScreenCaptureRequest CreateEmpty() { return new TakeScreenCaptureRequest(); }

        /// <summary>
        /// Every caller of DefaultInstance gets this one object, so its public fields must not be
        /// changed by any single user.
        /// </summary>
        private static readonly TakeScreenCaptureRequest defaultInstance = new TakeScreenCaptureRequest();

        public static TakeScreenCaptureRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static TakeScreenCaptureRequest ParseFrom(byte[] data)
        {
            // If MergeFrom throws, no instance is returned.
            var ret = CreateInstance();
            ret.MergeFrom(data);
            return ret;
        }

        public static TakeScreenCaptureRequest ParseFrom(global::System.IO.Stream input) 
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public static TakeScreenCaptureRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public override void MergeFrom(pb::CodedInputStream input) 
        {
            uint tag = 0;
            // ReadTag returning false at the end of input ends the loop. Each tag packs the field
            // number times eight plus wire type 0, the varint type, for all three fields.
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            // Tag 0 carries the illegal field number 0 and ends the parse with an
                            // exception.
                            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            // An end-group tag returns at once. Other unknown tags are skipped and
                            // their values are discarded.
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            // Tag 8 is Kind and tag 16 is Timing; a repeated tag overwrites, so
                            // the last value read is kept.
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
                            // Tag 24 is field 3, CamNo, as a plain int32 varint.
                            input.ReadInt32(ref CamNo);
                            break;
                        }
                }
            }
        }
        
        
        /// <summary>
        /// Each of the three fields reads as 0 on a fresh instance when it is absent from the
        /// input.
        /// </summary>
        public global::Msg.TakeScreenCaptureKind Kind ;
        public global::Msg.TakeScreenCaptureTiming Timing ;
        public int CamNo ;

        public override void WriteTo(pb::CodedOutputStream output) 
        {
            // An enum whose numeric value is 0 is not written; a reader that starts from a fresh
            // instance gets the same value back anyway.
            if (Kind != 0)
                output.WriteEnum(1, (int) Kind, Kind);

            if (Timing != 0)
                output.WriteEnum(2, (int) Timing, Timing);

            // Camera number 0 is omitted; a negative CamNo is written as a ten-byte varint.
            if (CamNo != 0)
                output.WriteInt32(3, CamNo);
         }
         
         public override int SerializedSize
         {
            get { return CalcSerializedSize(); }
         }

        /// <summary>
        /// Mirrors WriteTo's conditions so the count matches its output. Example: Kind 1, Timing 2
        /// and CamNo 0 give 2 + 2 + 0 = 4 bytes, and a negative CamNo alone would cost 11.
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

        #region Implements Interface IMessageProcessor

        /// <summary>
        /// Resolves the CameraTakeCaptureManager singleton when called and hands it this message
        /// through ResvMessage, so the fields must already hold the parsed values.
        /// </summary>
        public void Process() {
            SerializedMonoSingleton<CameraTakeCaptureManager>.Instance.ResvMessage(this);
        }

        #endregion
    }
}
