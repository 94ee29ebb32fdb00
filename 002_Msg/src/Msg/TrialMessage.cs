/*
 * Serializes one Mode value as protobuf field 1 and exposes IsActive, which treats every mode from
 * Start onward as active. WriteTo and CalcSerializedSize skip Mode when it is Ready, and MergeFrom
 * reads it from tag 8.
 */
using Google.ProtocolBuffers;
using pb = global::Google.ProtocolBuffers;
using System.IO;

namespace Msg {
  public sealed class TrialMessage : pb::Message , IStateMachineProto {
    public static class Types {
            /// <summary>
            /// IsActive compares these numerically, so any member numbered after Start counts as
            /// active, and renumbering changes both the wire value and that test.
            /// </summary>
            public enum Mode {
              Ready =0,
              Start =1,
              ButtonWait =2,
              Animwaite =3,
              Animend =4,
            }
          }

      public TrialMessage.Types.Mode Mode;
      /// <summary>
      /// Only Ready (0) is inactive; for example, ButtonWait (2) and Animend (4) both return true.
      /// </summary>
      public bool IsActive { get { return Mode >= Types.Mode.Start; }}
      #region Static Constructors
      /// <summary> Constructs a new TrialMessage instance, initialized with the default values </summary>
      public static TrialMessage CreateInstance()
      {
          // Finish is empty, so this returns the same object as CreateEmpty.
          TrialMessage message = new TrialMessage();
          message.Finish();
          return message;
      }
      public static TrialMessage CreateEmpty()
      {
          return new TrialMessage();
      }
      #endregion

      #region Static Fields
      /// <summary>
      /// One shared object; Mode is public, so changing it here changes it for every reader of
      /// DefaultInstance.
      /// </summary>
      private static readonly TrialMessage defaultInstance = new TrialMessage();
      /// <summary> The default instance of TrialMessage </summary>
      public static TrialMessage DefaultInstance
      {
          get { return defaultInstance; }
      }
    
    #endregion

    #region Initialising and Finishing
    public override void Init()
    {
    }

    public override void Finish()
    {
              
    }


    #endregion

    public static TrialMessage ParseFrom( byte[] data )
    {
        TrialMessage result = CreateInstance();
        result.MergeFrom(data);
        return result;
    }

    public static TrialMessage ParseFrom( System.IO.Stream input )
    {
        TrialMessage result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    public static TrialMessage ParseFrom( pb::CodedInputStream input )
    {
        TrialMessage result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    #region MergeFromCodedInputStream
    /// <summary>
    /// Tag 8 is field 1 as a varint. A zero tag throws, an end-group tag stops the merge, and other
    /// tags are skipped and lost.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
        uint tag;
        while (input.ReadTag(out tag)) {
            switch (tag) {
                case 0:
                    { 
                        throw pb::InvalidProtocolBufferException.InvalidTag();
                    }
                default:
                    {
                        if (pb::WireFormat.IsEndGroupTag(tag))
                        {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                case 8:
                    {
                        input.ReadEnum (ref Mode);
                        break;
                    }
            }
        }
    }
    #endregion
    #region WriteToCodedOutputStream
    public override void WriteTo(pb::CodedOutputStream output)
    {
      // Ready is the default and is omitted, so a Ready message writes zero bytes, and parsing
      // that into a new instance returns Ready.
      if (Mode != global::Msg.TrialMessage.Types.Mode.Ready) {
          output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    #endregion

    #region Size and hash
    public override int SerializedSize{
        get
        {
            return CalcSerializedSize();
        }
    }

    /// <summary>
    /// Must match the condition in WriteTo. Example: Animend (4) costs one tag byte plus one value
    /// byte, 2.
    /// </summary>
    private int CalcSerializedSize() {
        int size = 0;
            if (Mode != global::Msg.TrialMessage.Types.Mode.Ready) {
                size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
          return size;
      }
    #endregion
  }

}
