/*
 * Carries one integer, SelectCursor, as protocol buffer field 1. MergeFrom reads tags until the
 * input runs out, putting tag 8 into SelectCursor and skipping everything else. WriteTo and
 * CalcSerializedSize both leave out a zero value, so a message with all defaults serializes to
 * zero bytes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class VoteMainRequest : pb::Message {
    public int SelectCursor;

    public VoteMainRequest() { }
    /// <summary>
    /// DefaultInstance returns this same object on every call, not a copy; CreateInstance and
    /// CreateEmpty each return a new object instead.
    /// </summary>
    private static readonly VoteMainRequest defaultInstance = new VoteMainRequest();
    
    public static VoteMainRequest DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static VoteMainRequest CreateInstance() {
      VoteMainRequest message = new VoteMainRequest();
      message.Finish();
      return message;
    }

    public static VoteMainRequest CreateEmpty() {
      return new VoteMainRequest();
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            // Tag 0 never names a real field because field numbers start at 1, so it is treated as
            // corrupt input and the read throws.
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            input.ReadInt32(ref SelectCursor);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (SelectCursor != 0) {
        // Written as tag byte 0x08 followed by the varint, so a value of 2 becomes 0x08 0x02.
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
        soFar += pb::CodedOutputStream.ComputeInt32Size(1, SelectCursor);
      }
      return soFar;
    }

    public static VoteMainRequest ParseFrom(byte[] data) {
      VoteMainRequest message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static VoteMainRequest ParseFrom(global::System.IO.Stream input) {
      VoteMainRequest message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static VoteMainRequest ParseFrom(pb::CodedInputStream input) {
      VoteMainRequest message = CreateInstance();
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
