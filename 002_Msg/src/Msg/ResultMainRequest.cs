/*
 * Carries one integer, SelectCursor, as protocol buffer field 1. ParseFrom starts from
 * CreateInstance and runs MergeFrom, and the output leaves the field out when it is zero. Unknown
 * tags are skipped, so input with extra fields still parses, but those fields are lost when the
 * message is encoded again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class ResultMainRequest : pb::Message {
    public int SelectCursor;

    public ResultMainRequest() { }
    private static readonly ResultMainRequest defaultInstance = new ResultMainRequest();
    
    public static ResultMainRequest DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static ResultMainRequest CreateInstance() {
      ResultMainRequest message = new ResultMainRequest();
      message.Finish();
      return message;
    }

    public static ResultMainRequest CreateEmpty() {
      return new ResultMainRequest();
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            // If field 1 appears more than once in the input, each read overwrites the value
            // before it, so the last one wins.
            input.ReadInt32(ref SelectCursor);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (SelectCursor != 0) {
        output.WriteInt32(1, SelectCursor);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int soFar = 0;
      if (SelectCursor != 0) {
        // Negative values sign-extend to a ten-byte varint, so SelectCursor = -1 adds 1 + 10 = 11
        // bytes. By contrast, 127 adds 2 and 128 adds 3.
        soFar += pb::CodedOutputStream.ComputeInt32Size(1, SelectCursor);
      }
      return soFar;
    }

    public static ResultMainRequest ParseFrom(byte[] data) {
      ResultMainRequest message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static ResultMainRequest ParseFrom(global::System.IO.Stream input) {
      ResultMainRequest message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static ResultMainRequest ParseFrom(pb::CodedInputStream input) {
      ResultMainRequest message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public override void Init() {
    }

    public override void Finish() {
    }
  }
  #endregion
  
}

#endregion Designer generated code
