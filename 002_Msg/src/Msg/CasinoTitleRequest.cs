/*
 * Holds one integer, SelectMenu, and converts it to and from the protocol buffer wire format as
 * field 1. ParseFrom creates a new instance and passes the input to MergeFrom, which loops over
 * tags. WriteTo and CalcSerializedSize both leave the field out when it is zero, so a zero value
 * and a missing field decode the same way. Unknown fields are skipped on read and are not kept.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
#region Messages
namespace Msg {
  
  public sealed class CasinoTitleRequest : pb::Message {
    public int SelectMenu;

    public CasinoTitleRequest() { }
    /// <summary>
    /// The one shared object behind DefaultInstance. SelectMenu is a public writable field, so a
    /// change made through this object is seen by every caller of DefaultInstance.
    /// </summary>
    private static readonly CasinoTitleRequest defaultInstance = new CasinoTitleRequest();
    
    public static CasinoTitleRequest DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static CasinoTitleRequest CreateInstance() {
      CasinoTitleRequest message = new CasinoTitleRequest();
      message.Finish();
      return message;
    }

    public static CasinoTitleRequest CreateEmpty() {
      return new CasinoTitleRequest();
    }
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 with varint wire type (1 << 3 | 0). The default branch comes before case
      // 8 in the switch, but C# matches cases by value, so field 1 still reaches its own case.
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
            input.ReadInt32(ref SelectMenu);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (SelectMenu != 0) {
        output.WriteInt32(1, SelectMenu);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int soFar = 0;
      if (SelectMenu != 0) {
        soFar += pb::CodedOutputStream.ComputeInt32Size(1, SelectMenu);
      }
      return soFar;
    }

    public static CasinoTitleRequest ParseFrom(byte[] data) {
      CasinoTitleRequest message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static CasinoTitleRequest ParseFrom(global::System.IO.Stream input) {
      CasinoTitleRequest message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static CasinoTitleRequest ParseFrom(pb::CodedInputStream input) {
      CasinoTitleRequest message = CreateInstance();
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
