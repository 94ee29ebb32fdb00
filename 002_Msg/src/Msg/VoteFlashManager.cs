/*
 * Wraps two nested messages in protocol buffer form: VoteMain as field 1 and VoteResult as field
 * 2. Both start as new empty objects, so MergeFrom merges incoming data into them in place.
 * WriteTo writes field 1 and then field 2 whenever each reference is set. CalcSerializedSize adds
 * the same two parts, so SerializedSize matches what WriteTo writes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class VoteFlashManager : pb::Message {
    /// <summary>
    /// Neither field is cleared before a read, so parsing into an existing VoteFlashManager merges
    /// with whatever VoteMain and VoteResult already hold.
    /// </summary>
    public global::Msg.VoteMain VoteMain = new global::Msg.VoteMain();
    public global::Msg.VoteResult VoteResult = new global::Msg.VoteResult();

    public VoteFlashManager() { }
    private static readonly VoteFlashManager defaultInstance = new VoteFlashManager();
    
    public static VoteFlashManager DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static VoteFlashManager CreateInstance() {
      VoteFlashManager message = new VoteFlashManager();
      message.Finish();
      return message;
    }

    public static VoteFlashManager CreateEmpty() {
      return new VoteFlashManager();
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
          // Tags 10 and 18 are fields 1 and 2, both length-delimited. They may arrive in either
          // order, and each still reaches its own field.
          case 10:
            input.ReadMessage(VoteMain);
            break;
          case 18:
            input.ReadMessage(VoteResult);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (VoteMain != null) {
        output.WriteMessage(1, VoteMain);
      }
      if (VoteResult != null) {
        output.WriteMessage(2, VoteResult);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int soFar = 0;
      if (VoteMain != null) {
        soFar += pb::CodedOutputStream.ComputeMessageSize(1, VoteMain);
      }
      if (VoteResult != null) {
        // When both nested messages are empty, each part is a tag plus a zero length, 2 bytes, so
        // the whole message is 4.
        soFar += pb::CodedOutputStream.ComputeMessageSize(2, VoteResult);
      }
      return soFar;
    }

    public static VoteFlashManager ParseFrom(byte[] data) {
      VoteFlashManager message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static VoteFlashManager ParseFrom(global::System.IO.Stream input) {
      VoteFlashManager message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static VoteFlashManager ParseFrom(pb::CodedInputStream input) {
      VoteFlashManager message = CreateInstance();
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
