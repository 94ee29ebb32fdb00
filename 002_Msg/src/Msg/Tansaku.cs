/*
 * Carries an IsActive flag, a Mode and a SubMode as protocol buffer fields 1, 2 and 3. ParseFrom
 * builds an instance and hands the input to MergeFrom. WriteTo and CalcSerializedSize share one
 * default test per field, so false, MapParamPadTypeCamera and SubModeMoveStart are left off the
 * wire. A reader then keeps its own initial values for those fields.
 */
using System.IO;
namespace Msg {
  public sealed class Tansaku : global::Google.ProtocolBuffers.Message {
    public Tansaku() { }
    public static Tansaku CreateInstance() {
      Tansaku message = new Tansaku();
      message.Finish();
      return message;
    }

    public static Tansaku CreateEmpty() {
      return new Tansaku();
    }

    private static readonly Tansaku defaultInstance = new Tansaku();
    public static Tansaku DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static Tansaku ParseFrom(byte[] data) {
      Tansaku result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static Tansaku ParseFrom(global::System.IO.Stream input) {
      Tansaku result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static Tansaku ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      Tansaku result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tags 8, 16 and 24 are fields 1, 2 and 3 with varint wire type. Tag 0 throws, an end-group
      // tag returns and other tags are skipped. Fields missing from the input stay as they were.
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
          case 8: {
            input.ReadBool(ref IsActive);
            break;
          }
          case 16: {
            input.ReadEnum<Types.Mode>(ref Mode);
            break;
          }
          case 24: {
            input.ReadEnum<Types.SubMode>(ref SubMode);
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // Only true is written, as tag 8 and the byte 1; false produces nothing.
      if (IsActive) {
        output.WriteBool(1, IsActive);
      }
      if (Mode != global::Msg.Tansaku.Types.Mode.MapParamPadTypeCamera) {
        output.WriteEnum(2, (int)Mode, (object)Mode);
      }
      if (SubMode != global::Msg.Tansaku.Types.SubMode.SubModeMoveStart) {
        output.WriteEnum(3, (int)SubMode, (object)SubMode);
      }
    }
    /// <summary>
    /// Follows WriteTo's tests in the same order. With IsActive true, Mode = MapParamPadTypeWalk
    /// (1) and SubMode = SubModeMoveShoot (2), the size is 2 + 2 + 2 = 6 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (IsActive) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsActive);
      }
      if (Mode != global::Msg.Tansaku.Types.Mode.MapParamPadTypeCamera) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(2, (int) Mode);
      }
      if (SubMode != global::Msg.Tansaku.Types.SubMode.SubModeMoveStart) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(3, (int) SubMode);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    #endregion
    #region Enums
    public static class Types {
      public enum Mode {
        MapParamPadTypeCamera = 0,
        MapParamPadTypeWalk = 1,
      }

      /// <summary>
      /// Values 0 to 7 each fit in one varint byte, so any non-default SubMode adds exactly 2
      /// bytes.
      /// </summary>
      public enum SubMode {
        SubModeMoveStart = 0,
        SubModeMoveMain = 1,
        SubModeMoveShoot = 2,
        SubModeMoveGarekiShoot = 3,
        SubModeMoveExit = 4,
        SubModeMoveConcentration = 5,
        SubModeMoveConcentrationEnd = 6,
        SubModeMoveObjectReset = 7,
      }

    }
    #endregion
    
    /// <summary>
    /// A plain stored flag, read and written directly as field 1, not computed from Mode.
    /// </summary>
    public bool IsActive;
    public Tansaku.Types.Mode Mode = global::Msg.Tansaku.Types.Mode.MapParamPadTypeCamera;
    public Tansaku.Types.SubMode SubMode = global::Msg.Tansaku.Types.SubMode.SubModeMoveStart;
  }
}
