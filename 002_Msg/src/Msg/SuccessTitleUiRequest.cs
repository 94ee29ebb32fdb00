/*
 * Holds two integer selection results as a protocol buffer message. ParseFrom creates an instance
 * and MergeFrom assigns each field from its tag; WriteTo and CalcSerializedSize both skip a field
 * that is zero, so the reported size always matches the bytes written.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class SuccessTitleUiRequest : Google.ProtocolBuffers.Message {
    private static readonly SuccessTitleUiRequest defaultInstance = new SuccessTitleUiRequest();

    /// <summary>
    /// Both are int32 varints; zero is never written, so an absent field and zero read back the
    /// same.
    /// </summary>
    public int SelectResult;
    public int SelectYnResult;

    public SuccessTitleUiRequest() {}

    public static SuccessTitleUiRequest CreateInstance() {
      SuccessTitleUiRequest res = new SuccessTitleUiRequest();
      res.Finish();
      return res;
    }

    public static SuccessTitleUiRequest CreateEmpty() {
      return new SuccessTitleUiRequest();
    }

    public static SuccessTitleUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessTitleUiRequest ParseFrom(byte[] data) {
    SuccessTitleUiRequest res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static SuccessTitleUiRequest ParseFrom(Stream input) {
    SuccessTitleUiRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static SuccessTitleUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    SuccessTitleUiRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

    /// <summary>
    /// Reads tags until the input ends; tag 0 throws, an end-group tag returns, unknown tags are
    /// skipped.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
        switch(tag) {
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return ;
            }
            input.SkipField();
            break;
          }
          // 8 and 16 are fields 1 and 2 as varints; a repeated field overwrites the earlier value.
          case 8:{
          input.ReadInt32(ref SelectResult);
            break;
          }
          case 16:{
          input.ReadInt32(ref SelectYnResult);
            break;
          }
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Ascending field order, matching CalcSerializedSize.
      if(SelectResult != 0) {
        output.WriteInt32(1, SelectResult);
      }
      if(SelectYnResult != 0) {
        output.WriteInt32(2, SelectYnResult);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Recomputed on every SerializedSize read. With SelectResult = 1 and SelectYnResult = 0 the
    /// size is 2: one tag byte and one value byte, the zero field adding nothing.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if(SelectResult != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectResult);
      }
      if(SelectYnResult != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectYnResult);
      }
      return size;
    }

  }
}
