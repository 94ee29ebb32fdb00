/*
 * Wraps one nested AinoriTitle message as protocol buffer field 1, length-delimited with tag 10.
 * The Title object exists from construction, so MergeFrom reads incoming data into that instance
 * and WriteTo writes it unless Title has been set to null. CalcSerializedSize repeats that null
 * check, so SerializedSize matches what WriteTo writes.
 */
namespace Msg
{
    public sealed class AinoriUi : Google.ProtocolBuffers.Message
    {

        /// <summary>
        /// Starts non-null so ReadMessage has an object to fill and WriteTo includes the field by
        /// default.
        /// </summary>
        public AinoriTitle Title = new AinoriTitle();

        public AinoriUi()
        {
        }

        public static AinoriUi CreateInstance()
        {
            AinoriUi instance = new AinoriUi();
            // Finish is empty here, so this gives the same object as CreateEmpty.
            instance.Finish();
            return instance;
        }

        public static AinoriUi CreateEmpty()
        {
            return new AinoriUi();
        }

        /// <summary>
        /// One shared instance whose Title is mutable; changes to it reach every caller of
        /// DefaultInstance.
        /// </summary>
        private static readonly AinoriUi defaultInstance = new AinoriUi();
        public static AinoriUi DefaultInstance
        {
            get
            {
                return defaultInstance;
            }
        }

        public override void Init() { }
        public override void Finish() { }

        public static AinoriUi ParseFrom(byte[] data)
        {
            AinoriUi instance = CreateInstance();
            instance.MergeFrom(data);
            return instance;
        }

        public static AinoriUi ParseFrom(System.IO.Stream input)
        {
            AinoriUi instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public static AinoriUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            AinoriUi instance = CreateInstance();
            instance.MergeFrom(input);
            return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            // Loops until ReadTag returns false at end of input.
            while (input.ReadTag(ref tag))
            {
                switch (tag)
                {
                    case 0:
                        {
                            // Tag 0 is not a valid field key, so the input is rejected.
                            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                        }
                    default:
                        {
                            // A group end tag ends this message; any other unknown field is
                            // skipped over.
                            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag))
                            {
                                return;
                            }
                            input.SkipField();
                            break;
                        }
                    // 10 is (field 1 << 3) | wire type 2, length-delimited; the data is read into
                    // the existing Title.
                    case 10:
                        {
                            input.ReadMessage(Title);
                            break;
                        }
                }
            }
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            // Title starts non-null, so the field is written even when the title is empty, costing
            // two bytes: tag and zero length.
            if (Title != null)
            {
                output.WriteMessage(1, Title);
            }
        }

        public override int SerializedSize { get { return CalcSerializedSize(); } }

        private int CalcSerializedSize()
        {

            int size = 0;
            if (Title != null)
            {
                // ComputeMessageSize adds the tag, the length prefix and Title's own serialized
                // size.
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Title);
            }
            return size;
        }
    }

}
