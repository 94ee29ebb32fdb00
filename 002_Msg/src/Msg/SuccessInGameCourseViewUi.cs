/*
 * Defines a protocol-buffer message holding a single enum, Mode, as field 1, with the same
 * ParseFrom, MergeFrom, WriteTo and size members as the other messages. Mode None is zero and is
 * never written, so an instance in that state serializes to zero bytes and SerializedSize returns
 * 0.
 */
namespace Msg
{
    public sealed class SuccessInGameCourseViewUi : Google.ProtocolBuffers.Message
    {
        public SuccessInGameCourseViewUi()
        {
        }

        #region Singleton
        /// <summary>
        /// Calls the empty Finish; ParseFrom builds through here.
        /// </summary>
        public static Msg.SuccessInGameCourseViewUi CreateInstance()
        {
            Msg.SuccessInGameCourseViewUi b = new Msg.SuccessInGameCourseViewUi();
            b.Finish();
            return b;
        }

        public static Msg.SuccessInGameCourseViewUi CreateEmpty()
        {
            return new Msg.SuccessInGameCourseViewUi();
        }

        public static Msg.SuccessInGameCourseViewUi DefaultInstance
        {
            get { return defaultInstance; }
        }

        public override void Init()
        {
        }
        #endregion


        public override void Finish()
        {
        }
        #region Constructors and default instance
        /// <summary>
        /// Shared single instance; a change to its public Mode is seen by every caller.
        /// </summary>
        private static readonly Msg.SuccessInGameCourseViewUi defaultInstance =
                                                    new SuccessInGameCourseViewUi();
        #endregion


        #region Fields
        /// <summary>
        /// Field 1, tag 8 (field 1, varint). Any nonzero Mode costs 2 bytes: 1 tag byte and 1
        /// varint byte, since every value fits below 128.
        /// </summary>
        public Types.Mode Mode;
        #endregion

        #region Message Types
        public static class Types
        {
            #region Enums
            /// <summary>
            /// Values travel as their numbers, so renumbering a member changes how sent messages
            /// are read.
            /// </summary>
            public enum Mode
            {
                None = 0,
                OutDefUI = 1,
                Process = 2,
                WaitFinish = 3,
                Finish = 4,
            }
            #endregion


        }
        #endregion
        

        #region Public Methods
        public static Msg.SuccessInGameCourseViewUi ParseFrom(byte[] data)
        {
            Msg.SuccessInGameCourseViewUi temp = CreateInstance();
            temp.MergeFrom(data);
            return temp;
        }

        public static Msg.SuccessInGameCourseViewUi ParseFrom(System.IO.Stream input)
        {
            Msg.SuccessInGameCourseViewUi temp = CreateInstance();
            temp.MergeFrom(input);
            return temp;
        }

        public static Msg.SuccessInGameCourseViewUi ParseFrom(
                                  Google.ProtocolBuffers.CodedInputStream input)
        {
            Msg.SuccessInGameCourseViewUi temp = CreateInstance();
            temp.MergeFrom(input);
            return temp;
        }


        /// <summary>
        /// Reads field 1 from tag 8. Tag 0 throws, an end-group tag ends the read, and other tags
        /// are skipped.
        /// </summary>
        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input)
        {
            uint tag = 0;
            while (input.ReadTag(ref tag)) {
                switch (tag) {
                    case 0: {
                        throw Google.ProtocolBuffers.InvalidProtocolBufferException.
                        InvalidTag();
                    }
                    default: {
                        if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                            return;
                        }

                        input.SkipField();
                        break;
                    }
                    case 8: {
                        input.ReadEnum(ref this.Mode);
                        break;
                    }
                }
            }
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output)
        {
            // None is left out, so merging such a message into an existing instance leaves its
            // Mode unchanged.
            if (Mode != Types.Mode.None) {
                output.WriteEnum(1, (int)Mode, Mode);
            }
        }

        private int CalcSerializedSize()
        {
            int size = 0;
            if (Mode != Types.Mode.None) {
                size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)Mode);
            }
            return size;
        }

        /// <summary>
        /// Always either 0 (Mode None) or 2.
        /// </summary>
        public override int SerializedSize {
            get => this.CalcSerializedSize();
        }
        #endregion

    }
}
