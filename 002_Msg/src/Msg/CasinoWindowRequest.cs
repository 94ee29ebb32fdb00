/*
 * Carries one integer, SelectCursor, as protocol buffer field 1. CreateInstance and CreateEmpty
 * differ only in the call to Finish, whose body is empty here. ParseFrom fills a new instance
 * through MergeFrom, and WriteTo writes the field back out only when it is not zero.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class CasinoWindowRequest : pb::Message {
    public int SelectCursor;

    public CasinoWindowRequest() { }
    private static readonly CasinoWindowRequest defaultInstance = new CasinoWindowRequest();
    
    public static CasinoWindowRequest DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static CasinoWindowRequest CreateInstance() {
      CasinoWindowRequest message = new CasinoWindowRequest();
      message.Finish();
      return message;
    }

    public static CasinoWindowRequest CreateEmpty() {
      return new CasinoWindowRequest();
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // ReadTag returns each tag until the input ends. Tag 0 is rejected as invalid, and an
      // end-group tag stops this message's read. Any tag other than 8 is skipped, so its field is
      // dropped.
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
      // Example: SelectCursor = 5 gives one tag byte 0x08 plus one varint byte, so 2. At zero the
      // result is 0 and WriteTo writes nothing, so the two stay in step.
      if (SelectCursor != 0) {
        soFar += pb::CodedOutputStream.ComputeInt32Size(1, SelectCursor);
      }
      return soFar;
    }

    public static CasinoWindowRequest ParseFrom(byte[] data) {
      CasinoWindowRequest message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static CasinoWindowRequest ParseFrom(global::System.IO.Stream input) {
      CasinoWindowRequest message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static CasinoWindowRequest ParseFrom(pb::CodedInputStream input) {
      CasinoWindowRequest message = CreateInstance();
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
