/*
 * Defines a protocol-buffer message with a single enum field, Mode, numbered 1. ParseFrom creates
 * an instance with CreateInstance and fills it via MergeFrom. WriteTo and CalcSerializedSize share
 * the rule that Mode None, the zero member, is left out, so the two stay in step.
 */
namespace Msg
{
    public sealed class SuccessInGameThrowDiceUi : Google.ProtocolBuffers.Message
    {
        public SuccessInGameThrowDiceUi()
        {
        }

        #region Singleton
        /// <summary>
        /// Calls the empty Finish before returning; every ParseFrom overload goes through here.
        /// </summary>
        public static Msg.SuccessInGameThrowDiceUi CreateInstance()
        {
            Msg.SuccessInGameThrowDiceUi b = new Msg.SuccessInGameThrowDiceUi();
            b.Finish();
            return b;
        }

        public static Msg.SuccessInGameThrowDiceUi CreateEmpty()
        {
            return new Msg.SuccessInGameThrowDiceUi();
        }

        public static Msg.SuccessInGameThrowDiceUi DefaultInstance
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
        /// One shared instance; changes to its public Mode are visible to all callers.
        /// </summary>
        private static readonly Msg.SuccessInGameThrowDiceUi defaultInstance =
                                                          new SuccessInGameThrowDiceUi();
        #endregion


        #region Fields
        /// <summary>
        /// Field 1, tag 8. Example: Mode = KakeraCancel (6) writes 1 tag byte + 1 varint byte = 2.
        /// </summary>
        public Types.Mode Mode;
        #endregion

        #region Message Types
        public static class Types
        {
            #region Enums
            /// <summary>
            /// Values travel as their numbers; None (0) is the default that is never written.
            /// </summary>
            public enum Mode
            {
                None = 0,
                Process = 1,
                Decided = 2,
                Cancel = 3,
                KakeraProcess = 4,
                KakeraDecided = 5,
                KakeraCancel = 6,
            }
            #endregion


        }
        #endregion
        

        #region Public Methods
        public static Msg.SuccessInGameThrowDiceUi ParseFrom(byte[] data)
        {
            Msg.SuccessInGameThrowDiceUi temp = CreateInstance();
            temp.MergeFrom(data);
            return temp;
        }

        public static Msg.SuccessInGameThrowDiceUi ParseFrom(System.IO.Stream input)
        {
            Msg.SuccessInGameThrowDiceUi temp = CreateInstance();
            temp.MergeFrom(input);
            return temp;
        }

        public static Msg.SuccessInGameThrowDiceUi ParseFrom(
                                    Google.ProtocolBuffers.CodedInputStream input)
        {
            Msg.SuccessInGameThrowDiceUi temp = CreateInstance();
            temp.MergeFrom(input);
            return temp;
        }


        /// <summary>
        /// Tag 8 fills Mode. Tag 0 throws, an end-group tag ends the read, and any other tag is
        /// skipped.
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
            // Skipping None means a message in that state is empty on the wire.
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
        /// Recomputed on each access; the result is 0 or 2.
        /// </summary>
        public override int SerializedSize {
            get => this.CalcSerializedSize();
        }
        #endregion

    }
}
