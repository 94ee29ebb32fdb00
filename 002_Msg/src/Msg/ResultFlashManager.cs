/*
 * Wraps a single nested ResultMain message as protocol buffer field 1 (tag 10, length-delimited).
 * The field starts as a new ResultMain, so MergeFrom reads into that existing object. WriteTo and
 * CalcSerializedSize include it whenever the reference is set, so setting it to null is the only
 * way to leave field 1 out of the output.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class ResultFlashManager : pb::Message {
    public global::Msg.ResultMain ResultMain = new global::Msg.ResultMain();

    public ResultFlashManager() { }
    private static readonly ResultFlashManager defaultInstance = new ResultFlashManager();
    
    public static ResultFlashManager DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    /// <summary>
    /// CreateInstance and CreateEmpty both return a new object with an empty ResultMain. The Finish
    /// call here has no effect because Finish has an empty body.
    /// </summary>
    public static ResultFlashManager CreateInstance() {
      ResultFlashManager message = new ResultFlashManager();
      message.Finish();
      return message;
    }

    public static ResultFlashManager CreateEmpty() {
      return new ResultFlashManager();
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
            input.ReadMessage(ResultMain);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (ResultMain != null) {
        output.WriteMessage(1, ResultMain);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int soFar = 0;
      if (ResultMain != null) {
        // ComputeMessageSize counts the tag byte, the length varint and the nested size. A
        // ResultMain of 130 bytes takes 1 + 2 + 130 = 133, because 130 needs two varint bytes.
        soFar += pb::CodedOutputStream.ComputeMessageSize(1, ResultMain);
      }
      return soFar;
    }

    public static ResultFlashManager ParseFrom(byte[] data) {
      ResultFlashManager message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static ResultFlashManager ParseFrom(global::System.IO.Stream input) {
      ResultFlashManager message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static ResultFlashManager ParseFrom(pb::CodedInputStream input) {
      ResultFlashManager message = CreateInstance();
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
