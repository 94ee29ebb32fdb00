/*
 * Wraps a single nested ClimaxMain message as protocol buffer field 1. The field starts as a new,
 * empty ClimaxMain, so parsing merges into that object instead of replacing it. Writing and size
 * calculation both include the field whenever the reference is not null, even when the nested
 * message has no content. ParseFrom builds a new wrapper and passes the input to MergeFrom.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class ClimaxFlashManager : pb::Message {
    /// <summary>
    /// Created up front so that ReadMessage at tag 10 has an object to merge into. Several field-1
    /// entries in one input are all merged into this same object.
    /// </summary>
    public global::Msg.ClimaxMain ClimaxMain = new global::Msg.ClimaxMain();

    public ClimaxFlashManager() { }
    private static readonly ClimaxFlashManager defaultInstance = new ClimaxFlashManager();
    
    public static ClimaxFlashManager DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static ClimaxFlashManager CreateInstance() {
      ClimaxFlashManager message = new ClimaxFlashManager();
      message.Finish();
      return message;
    }

    public static ClimaxFlashManager CreateEmpty() {
      return new ClimaxFlashManager();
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
          case 10:
            input.ReadMessage(ClimaxMain);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (ClimaxMain != null) {
        output.WriteMessage(1, ClimaxMain);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int soFar = 0;
      if (ClimaxMain != null) {
        // An empty ClimaxMain costs one tag byte 0x0A plus a length byte of 0, so 2, which matches
        // what WriteTo writes.
        soFar += pb::CodedOutputStream.ComputeMessageSize(1, ClimaxMain);
      }
      return soFar;
    }

    public static ClimaxFlashManager ParseFrom(byte[] data) {
      ClimaxFlashManager message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static ClimaxFlashManager ParseFrom(global::System.IO.Stream input) {
      ClimaxFlashManager message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static ClimaxFlashManager ParseFrom(pb::CodedInputStream input) {
      ClimaxFlashManager message = CreateInstance();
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
