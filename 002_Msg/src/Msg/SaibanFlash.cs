/*
 * Encodes a boolean and a string as a protocol buffer message. ParseFrom builds an instance and
 * MergeFrom fills it by tag; WriteTo and CalcSerializedSize both leave out a false IsLoadEnd and
 * an empty Label, so their results match byte for byte.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class SaibanFlash : Google.ProtocolBuffers.Message {
    private static readonly SaibanFlash defaultInstance = new SaibanFlash();

    public bool IsLoadEnd;
    /// <summary>
    /// Starts empty, the same value that WriteTo and CalcSerializedSize treat as absent.
    /// </summary>
    public string Label = "";

    public SaibanFlash() {}

    public static SaibanFlash CreateInstance() {
      SaibanFlash res = new SaibanFlash();
      res.Finish();
      return res;
    }

    public static SaibanFlash CreateEmpty() {
      return new SaibanFlash();
    }

    public static SaibanFlash DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SaibanFlash ParseFrom(byte[] data) {
    SaibanFlash res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static SaibanFlash ParseFrom(Stream input) {
    SaibanFlash res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static SaibanFlash ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    SaibanFlash res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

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
          // Tag 8 is field 1 as a varint.
          case 8:{
          input.ReadBool(ref IsLoadEnd);
            break;
          }
          // Tag 18 is field 2 with wire type 2, the length-delimited form used for strings.
          case 18:{
          input.ReadString(ref Label);
            break;
          }
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if(IsLoadEnd != false) {
        output.WriteBool(1, IsLoadEnd);
      }
      // String != compares by value, so any empty label is skipped whichever instance holds it.
      if(Label != "") {
        output.WriteString(2, Label);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if(IsLoadEnd != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsLoadEnd);
      }
      if(Label != "") {
        // Tag byte, length varint, then the UTF-8 bytes: "ab" gives 1 + 1 + 2 = 4.
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Label);
      }
      return size;
    }

  }
}
