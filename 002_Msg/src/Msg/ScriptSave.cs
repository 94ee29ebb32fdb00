/*
 * Serializes a single Mode value as protobuf field 1. WriteTo and CalcSerializedSize skip it when
 * it is EStatusNone, and MergeFrom reads it back from tag 8. ParseFrom merges into a new instance,
 * so input without the field leaves Mode at EStatusNone.
 */
using Google.ProtocolBuffers;
using pb = global::Google.ProtocolBuffers;
using System.IO;

namespace Msg {
  public sealed class ScriptSave : pb::Message {
    public static class Types {
            /// <summary>
            /// Members are written as their int values, so their numbers must stay fixed for stored
            /// data to read back as the same state.
            /// </summary>
            public enum Mode {
              EStatusNone =0,
              EStatusWaitFlashLoad =1,
              EStatusSelect =2,
              EStatusSavedataSaveStart =3,
              EStatusSavedataSaveWait =4,
              EStatusNoSave =5,
              EStatusEndStart =6,
              EStatusEnd =7,
            }
          }

      public ScriptSave.Types.Mode Mode;
      #region Static Constructors
      /// <summary> Constructs a new ScriptSave instance, initialized with the default values </summary>
      public static ScriptSave CreateInstance()
      {
          // Finish is empty, so this returns the same object as CreateEmpty.
          ScriptSave message = new ScriptSave();
          message.Finish();
          return message;
      }
      public static ScriptSave CreateEmpty()
      {
          return new ScriptSave();
      }
      #endregion

      #region Static Fields
      /// <summary>
      /// One object shared by every caller; Mode is a public field, so changing it here changes it
      /// for every reader of DefaultInstance.
      /// </summary>
      private static readonly ScriptSave defaultInstance = new ScriptSave();
      /// <summary> The default instance of ScriptSave </summary>
      public static ScriptSave DefaultInstance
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

    public static ScriptSave ParseFrom( byte[] data )
    {
        ScriptSave result = CreateInstance();
        result.MergeFrom(data);
        return result;
    }

    public static ScriptSave ParseFrom( System.IO.Stream input )
    {
        ScriptSave result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    public static ScriptSave ParseFrom( pb::CodedInputStream input )
    {
        ScriptSave result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    #region MergeFromCodedInputStream
    /// <summary>
    /// Tag 8 is 1 &lt;&lt; 3 | 0, field 1 as a varint. A zero tag is invalid protobuf and throws,
    /// an end-group tag stops the merge, and any other tag is skipped without being kept.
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
      // EStatusNone is the default and is omitted, so a message in that state serializes to zero
      // bytes.
      if (Mode != global::Msg.ScriptSave.Types.Mode.EStatusNone) {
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
    /// Uses the same condition as WriteTo. Example: EStatusEnd (7) costs one tag byte plus one
    /// value byte, 2.
    /// </summary>
    private int CalcSerializedSize() {
        int size = 0;
            if (Mode != global::Msg.ScriptSave.Types.Mode.EStatusNone) {
                size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
          return size;
      }
    #endregion
  }

}
