/*
 * Carries a camera capture request as a protocol buffer message with two int32 fields, CaptureType
 * under field number 1 and CaptureMode under field number 2. Incoming bytes go through a ParseFrom
 * overload into MergeFrom, which fills the public fields, and WriteTo and SerializedSize turn
 * those fields back into bytes. On both sides a field that holds zero is left out. Once parsed,
 * Process hands the object to the CameraCaptureManager singleton through ResvMessage.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg
{
    /// <summary>
    /// Unity側にカメラキャプチャを依頼する
    /// </summary>
    public sealed class ScreenCaptureRequest : global::Google.ProtocolBuffers.Message, IMessageProcessor
    {
        /// <summary>
        /// CreateInstance differs from CreateEmpty only by the Finish call, whose body is empty
        /// here, so both currently give an object with both fields at zero.
        /// </summary>
        public static ScreenCaptureRequest CreateInstance() { var ret = new ScreenCaptureRequest(); ret.Finish(); return ret; }
        public static ScreenCaptureRequest CreateEmpty() { return new ScreenCaptureRequest(); }

        /// <summary>
        /// One shared instance made when the type is first used; every caller gets the same object,
        /// so a change to its public fields is seen by all of them.
        /// </summary>
        private static readonly ScreenCaptureRequest defaultInstance = new ScreenCaptureRequest();

        public static ScreenCaptureRequest DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static ScreenCaptureRequest ParseFrom(byte[] data)
        {
            var ret = CreateInstance();
            // If MergeFrom throws on malformed input, the exception leaves this method and no
            // half-filled instance is returned.
            ret.MergeFrom(data);
            return ret;
        }

        public static ScreenCaptureRequest ParseFrom(global::System.IO.Stream input) 
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public static ScreenCaptureRequest ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input)
        {
            var ret = CreateInstance();
            ret.MergeFrom(input);
            return ret;
        }

        public override void MergeFrom(pb::CodedInputStream input) 
        {
            uint tag = 0;
            // ReadTag returns false at the end of input, which ends the loop. A tag is the field
            // number times eight plus the wire type, so 8 is field 1 as a varint and 16 is field 2
            // as a varint.
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    // Tag 0 would mean field number 0, which the format never uses, so it is
                    // rejected.
                    case 0:
                        {
                            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            // An end-group tag ends reading and returns to the caller. Any other
                            // unknown tag, for example 24 for a field 3, is skipped and its value
                            // dropped, so it will not appear when the message is written again.
                            if (pb::WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    case 8:
                        {
                            // A repeated field 1 overwrites the earlier value, so the last one in
                            // the input wins.
                            input.ReadInt32(ref CaptureType);
                            break;
                        }
                    case 16:
                        {
                            input.ReadInt32(ref CaptureMode);
                            break;
                        }
                }
            }
        }
        
        
        public int CaptureType ;
        public int CaptureMode ;

        public override void WriteTo(pb::CodedOutputStream output) 
        {
            // Zero writes nothing. A reader then keeps whatever the field already held, which is
            // zero on an instance from ParseFrom.
            if (CaptureType != 0)
                output.WriteInt32(1, CaptureType);

            if (CaptureMode != 0)
                output.WriteInt32(2, CaptureMode);
         }
         
         public override int SerializedSize
         {
            get { return CalcSerializedSize(); }
         }

        /// <summary>
        /// Tests the same conditions as WriteTo so the total matches the bytes written, and it is
        /// recalculated on every read of SerializedSize. Example: with CaptureType 3 and
        /// CaptureMode 0 it counts a one-byte tag plus a one-byte varint, 2 bytes in all. A
        /// negative int32 takes ten varint bytes, 11 with its tag.
        /// </summary>
        int CalcSerializedSize() 
        {
            int size = 0;

            if (CaptureType != 0)
                size += pb::CodedOutputStream.ComputeInt32Size(1, CaptureType);

            if (CaptureMode != 0)
                size += pb::CodedOutputStream.ComputeInt32Size(2, CaptureMode);

            return size;
         }

        #region Implements Interface IMessageProcessor

        /// <summary>
        /// Fetches the CameraCaptureManager singleton at call time and passes this message to
        /// ResvMessage with its fields as they stand, so parsing has to come first.
        /// </summary>
        public void Process() {
            SerializedMonoSingleton<CameraCaptureManager>.Instance.ResvMessage(this);
        }

        #endregion

    }
}
