/*
 * Carries a single integer selection result as protocol buffer varint field 1. MergeFrom fills it
 * from a CodedInputStream, and WriteTo and CalcSerializedSize apply the same non-zero test.
 */
namespace Msg {
  #region Messages
  public sealed class RpgMessageYnRequest : Google.ProtocolBuffers.Message {
    /// <summary>
    /// Starts at 0, which WriteTo leaves out, so a 0 result and a missing field look the same to a
    /// reader.
    /// </summary>
    public int SelectYnResult = 0;
    public RpgMessageYnRequest() {

    }

    /// <summary>
    /// Shared object from the plain constructor, returned by DefaultInstance to all callers.
    /// </summary>
    private static readonly RpgMessageYnRequest defaultInstance = new RpgMessageYnRequest();
    public static RpgMessageYnRequest CreateInstance() {
      RpgMessageYnRequest returnMessage = new RpgMessageYnRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static RpgMessageYnRequest CreateEmpty() {
      return new RpgMessageYnRequest();
    }

    public static RpgMessageYnRequest DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgMessageYnRequest ParseFrom(byte[] data) {
      RpgMessageYnRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static RpgMessageYnRequest ParseFrom(global::System.IO.Stream input) {
      RpgMessageYnRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static RpgMessageYnRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgMessageYnRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Only tag 8 is stored. A zero tag throws, an end-group tag returns early, and any other tag
    /// is skipped.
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
              input.ReadInt32(ref SelectYnResult);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// SelectYnResult = 1 writes the two bytes 0x08 0x01; 0 writes nothing.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (SelectYnResult != 0) {
        output.WriteInt32(1, SelectYnResult);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// Mirrors WriteTo's condition, so a value of 1 reports 2 bytes and 0 reports 0.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (SelectYnResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectYnResult);
      }
      return serialize_size;
    }
  }
  #endregion

}
