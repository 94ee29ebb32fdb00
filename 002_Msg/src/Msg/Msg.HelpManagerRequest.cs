/*
 * Carries a single integer selection result as protocol buffer varint field 1. Reading goes
 * through CreateInstance and MergeFrom, and writing through WriteTo, with CalcSerializedSize
 * giving the matching size.
 */
namespace Msg {
  #region Messages
  public sealed class HelpManagerRequest : Google.ProtocolBuffers.Message {
    /// <summary>
    /// 0 is both the initial value and the value left off the wire, so a sent 0 and a missing field
    /// read back the same.
    /// </summary>
    public int SelectResult = 0;
    public HelpManagerRequest() {

    }

    /// <summary>
    /// Shared object built by the plain constructor and returned by DefaultInstance to every
    /// caller.
    /// </summary>
    private static readonly HelpManagerRequest defaultInstance = new HelpManagerRequest();
    public static HelpManagerRequest CreateInstance() {
      HelpManagerRequest returnMessage = new HelpManagerRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static HelpManagerRequest CreateEmpty() {
      return new HelpManagerRequest();
    }

    public static HelpManagerRequest DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static HelpManagerRequest ParseFrom(byte[] data) {
      HelpManagerRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static HelpManagerRequest ParseFrom(global::System.IO.Stream input) {
      HelpManagerRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static HelpManagerRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      HelpManagerRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Stores tag 8 as SelectResult. A zero tag throws, an end-group tag returns, and other tags
    /// are skipped.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      unchecked {
        uint tag;
        while (input.ReadTag(out tag)) {
          switch(tag) {
            case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadInt32(ref SelectResult);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// SelectResult = 7 writes 0x08 0x07; a value of 0 writes nothing.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (SelectResult != 0) {
        output.WriteInt32(1, SelectResult);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// Counts field 1 under the same non-zero test as WriteTo, so 7 gives 2 bytes and 0 gives 0.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (SelectResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectResult);
      }
      return serialize_size;
    }
  }
  #endregion

}
