/*
 * Wraps a single integer index in a protocol buffer message. ParseFrom creates an instance and
 * MergeFrom assigns the field from tag 8; WriteTo emits it only when non-zero, and
 * CalcSerializedSize counts bytes under the same rule.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class ExtraCommonListRequest : Google.ProtocolBuffers.Message {
    /// <summary>
    /// Shared static instance returned to every caller of DefaultInstance.
    /// </summary>
    private static readonly ExtraCommonListRequest defaultInstance = new ExtraCommonListRequest();

    public int SelectScrollIndex;

    public ExtraCommonListRequest() {}

    public static ExtraCommonListRequest CreateInstance() {
      ExtraCommonListRequest res = new ExtraCommonListRequest();
      res.Finish();
      return res;
    }

    public static ExtraCommonListRequest CreateEmpty() {
      return new ExtraCommonListRequest();
    }

    public static ExtraCommonListRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// Each overload starts from a new instance, so fields never carry over between parses.
    /// </summary>
    public static ExtraCommonListRequest ParseFrom(byte[] data) {
    ExtraCommonListRequest res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static ExtraCommonListRequest ParseFrom(Stream input) {
    ExtraCommonListRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static ExtraCommonListRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    ExtraCommonListRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
        switch(tag) {
          // Tag 0 is never a valid key and raises InvalidProtocolBufferException.
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          // Unknown fields are skipped so extra fields in the input do not fail the parse; an
          // end-group tag ends reading of this body.
          default: {
            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return ;
            }
            input.SkipField();
            break;
          }
          // Field 1, varint wire type; a later duplicate overwrites this value.
          case 8:{
          input.ReadInt32(ref SelectScrollIndex);
            break;
          }
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is the default and is omitted from the output.
      if(SelectScrollIndex != 0) {
        output.WriteInt32(1, SelectScrollIndex);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if(SelectScrollIndex != 0) {
        // Tag byte plus varint: index 3 gives 2 bytes, 200 gives 3, and a negative index gives 11.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectScrollIndex);
      }
      return size;
    }

  }
}
