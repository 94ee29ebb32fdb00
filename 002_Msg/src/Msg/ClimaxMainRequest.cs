/*
 * Carries one bool, CorrectAnswerAnything, as protocol buffer field 1 with varint wire type. False
 * is the default: WriteTo and CalcSerializedSize skip it, so only true reaches the wire. A message
 * parsed from input without field 1 leaves it false. ParseFrom pairs CreateInstance with
 * MergeFrom, and unknown fields are skipped and not kept.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class ClimaxMainRequest : pb::Message {
    public bool CorrectAnswerAnything;

    public ClimaxMainRequest() { }
    private static readonly ClimaxMainRequest defaultInstance = new ClimaxMainRequest();
    
    public static ClimaxMainRequest DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static ClimaxMainRequest CreateInstance() {
      ClimaxMainRequest message = new ClimaxMainRequest();
      message.Finish();
      return message;
    }

    public static ClimaxMainRequest CreateEmpty() {
      return new ClimaxMainRequest();
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // The loop runs until ReadTag finds no further tag. An end-group tag returns early, so when
      // this message is read as an embedded group it stops at its own end marker.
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
            input.ReadBool(ref CorrectAnswerAnything);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (CorrectAnswerAnything != false) {
        output.WriteBool(1, CorrectAnswerAnything);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int soFar = 0;
      if (CorrectAnswerAnything != false) {
        // True is written as tag byte 0x08 and value byte 0x01, so this adds 2, and a message
        // holding true is 2 bytes long.
        soFar += pb::CodedOutputStream.ComputeBoolSize(1, CorrectAnswerAnything);
      }
      return soFar;
    }

    public static ClimaxMainRequest ParseFrom(byte[] data) {
      ClimaxMainRequest message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static ClimaxMainRequest ParseFrom(global::System.IO.Stream input) {
      ClimaxMainRequest message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static ClimaxMainRequest ParseFrom(pb::CodedInputStream input) {
      ClimaxMainRequest message = CreateInstance();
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
