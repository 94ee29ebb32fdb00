/*
 * Holds three boolean flags as a protocol buffer message and converts them to and from the wire
 * format. Each ParseFrom overload makes a new instance and fills it through MergeFrom, which reads
 * tags until the input ends. WriteTo and CalcSerializedSize walk the same fields in the same order
 * and both skip any flag that is false, so the size reported always matches what WriteTo emits.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class DebugSaveDataRequest : Google.ProtocolBuffers.Message {
    /// <summary>
    /// A single instance created once for the type and handed to every caller of DefaultInstance.
    /// </summary>
    private static readonly DebugSaveDataRequest defaultInstance = new DebugSaveDataRequest();

    public bool AllOpen;
    public bool SupplyMax;
    public bool SupplyZero;

    public DebugSaveDataRequest() {}

    public static DebugSaveDataRequest CreateInstance() {
      DebugSaveDataRequest res = new DebugSaveDataRequest();
      // Finish is empty in this class, so CreateInstance and CreateEmpty produce the same
      // all-default object.
      res.Finish();
      return res;
    }

    public static DebugSaveDataRequest CreateEmpty() {
      return new DebugSaveDataRequest();
    }

    public static DebugSaveDataRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static DebugSaveDataRequest ParseFrom(byte[] data) {
    DebugSaveDataRequest res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static DebugSaveDataRequest ParseFrom(Stream input) {
    DebugSaveDataRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static DebugSaveDataRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    DebugSaveDataRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
        switch(tag) {
          // Tag 0 can never encode a field key, so it is rejected instead of skipped.
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag means this body was read as a group, so reading stops there; any
            // other unknown tag is skipped so unrecognised fields do not fail the parse.
            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return ;
            }
            input.SkipField();
            break;
          }
          // A tag is the field number shifted left three bits plus the wire type: 8, 16 and 24 are
          // fields 1, 2 and 3 as varints. A repeated field overwrites the earlier value.
          case 8:{
          input.ReadBool(ref AllOpen);
            break;
          }
          case 16:{
          input.ReadBool(ref SupplyMax);
            break;
          }
          case 24:{
          input.ReadBool(ref SupplyZero);
            break;
          }
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // False is the default and is left out; a reader that sees no field 1 keeps false, so the
      // value still round-trips.
      if(AllOpen != false) {
        output.WriteBool(1, AllOpen);
      }
      if(SupplyMax != false) {
        output.WriteBool(2, SupplyMax);
      }
      if(SupplyZero != false) {
        output.WriteBool(3, SupplyZero);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      // Each true flag costs 2 bytes, one tag byte and one value byte; with all three set the
      // total is 6.
      if(AllOpen != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, AllOpen);
      }
      if(SupplyMax != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, SupplyMax);
      }
      if(SupplyZero != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, SupplyZero);
      }
      return size;
    }

  }
}
