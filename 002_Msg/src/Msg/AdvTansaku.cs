/*
 * Stores one enum, TansakuMapMode, as field 4 of a protocol buffer message and converts it to and
 * from the wire format. ParseFrom builds an instance and passes the input to MergeFrom. WriteTo
 * and CalcSerializedSize both skip the field at its AtmMapMini default.
 */
using System.IO;
namespace Msg {
  public sealed class AdvTansaku : global::Google.ProtocolBuffers.Message {
    public AdvTansaku() { }
    public static AdvTansaku CreateInstance() {
      AdvTansaku message = new AdvTansaku();
      message.Finish();
      return message;
    }

    public static AdvTansaku CreateEmpty() {
      return new AdvTansaku();
    }

    private static readonly AdvTansaku defaultInstance = new AdvTansaku();
    public static AdvTansaku DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static AdvTansaku ParseFrom(byte[] data) {
      AdvTansaku result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static AdvTansaku ParseFrom(global::System.IO.Stream input) {
      AdvTansaku result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static AdvTansaku ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      AdvTansaku result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Field 4 with varint wire type gives tag (4 << 3) | 0 = 32, the only tag read. Fields 1 to
      // 3 and any others are skipped, tag 0 throws, and an end-group tag returns.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 32: {
            input.ReadEnum<Types.AdvTansakuMap>(ref TansakuMapMode);
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // AtmMapMini (0) is the default, so only AtmMapBig produces output: tag 32 followed by the
      // varint 1.
      if (TansakuMapMode != global::Msg.AdvTansaku.Types.AdvTansakuMap.AtmMapMini) {
        output.WriteEnum(4, (int)TansakuMapMode, (object)TansakuMapMode);
      }
    }
    private int CalcSerializedSize() {
      int size = 0;
      // Matches WriteTo: 0 bytes for AtmMapMini and 2 bytes for AtmMapBig (one for tag 32, one for
      // the value 1).
      if (TansakuMapMode != global::Msg.AdvTansaku.Types.AdvTansakuMap.AtmMapMini) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(4, (int) TansakuMapMode);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    #endregion
    #region Enums
    public static class Types {
      public enum AdvTansakuMap {
        AtmMapMini = 0,
        AtmMapBig = 1,
      }

    }
    #endregion
    
    /// <summary>
    /// Readers start from this value and writers omit AtmMapMini, so the two must agree. With a
    /// different initial value, a sent AtmMapMini would never reach the reader.
    /// </summary>
    public AdvTansaku.Types.AdvTansakuMap TansakuMapMode = global::Msg.AdvTansaku.Types.AdvTansakuMap.AtmMapMini;
  }
}
