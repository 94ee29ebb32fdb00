/*
 * Holds two integer selection results and converts them to and from protocol buffer varint fields
 * 1 and 2. ParseFrom starts from CreateInstance and lets MergeFrom fill the fields by tag. WriteTo
 * writes the non-zero values, and CalcSerializedSize counts the same ones so SerializedSize
 * matches the output.
 */
namespace Msg {
  #region Messages
  public sealed class RpgDungeonInputCommandAndWalkStateRequest : Google.ProtocolBuffers.Message {
    public int Select_InputCommandStateResult = 0;
    public int Select_RunModeResult = 0;
    public RpgDungeonInputCommandAndWalkStateRequest() {

    }

    /// <summary>
    /// One shared object built by the plain constructor; DefaultInstance returns it to every
    /// caller.
    /// </summary>
    private static readonly RpgDungeonInputCommandAndWalkStateRequest defaultInstance = new RpgDungeonInputCommandAndWalkStateRequest();
    public static RpgDungeonInputCommandAndWalkStateRequest CreateInstance() {
      RpgDungeonInputCommandAndWalkStateRequest returnMessage = new RpgDungeonInputCommandAndWalkStateRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static RpgDungeonInputCommandAndWalkStateRequest CreateEmpty() {
      return new RpgDungeonInputCommandAndWalkStateRequest();
    }

    public static RpgDungeonInputCommandAndWalkStateRequest DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgDungeonInputCommandAndWalkStateRequest ParseFrom(byte[] data) {
      RpgDungeonInputCommandAndWalkStateRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static RpgDungeonInputCommandAndWalkStateRequest ParseFrom(global::System.IO.Stream input) {
      RpgDungeonInputCommandAndWalkStateRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static RpgDungeonInputCommandAndWalkStateRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgDungeonInputCommandAndWalkStateRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Tag 8 fills Select_InputCommandStateResult and tag 16 fills Select_RunModeResult. If a tag
    /// appears twice, the later value overwrites the earlier one.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      unchecked {
        uint tag;
        while (input.ReadTag(out tag)) {
          switch(tag) {
            // A zero tag cannot belong to any field, so reading aborts with an exception.
            case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            // An end-group tag ends this message; other unlisted tags are skipped so the rest can
            // still be read.
            default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadInt32(ref Select_InputCommandStateResult);
              break;
            }
            case 16: {
              input.ReadInt32(ref Select_RunModeResult);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Each field is written only when it is non-zero; a message with both fields at 0 serialises
    /// to nothing.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Select_InputCommandStateResult != 0) {
        output.WriteInt32(1, Select_InputCommandStateResult);
      }
      if (Select_RunModeResult != 0) {
        output.WriteInt32(2, Select_RunModeResult);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// With Select_InputCommandStateResult = 1 and Select_RunModeResult = 2, each field takes one
    /// tag byte and one value byte, for a total of 4.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (Select_InputCommandStateResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Select_InputCommandStateResult);
      }
      if (Select_RunModeResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Select_RunModeResult);
      }
      return serialize_size;
    }
  }
  #endregion

}
