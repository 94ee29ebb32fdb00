/*
 * Wraps a single Mode enum and converts it to and from the protocol buffer wire format, where it
 * travels as field 1 (tag 8) and is left out entirely when it is EStatusNone. ParseFrom goes
 * through CreateInstance and MergeFrom, and IsRun reports whether Mode is exactly EStatusRun.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
namespace Msg {
  #region Messages
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "")]
  public sealed class TheoryArmingLq : pb::Message {
    public TheoryArmingLq.Types.Mode Mode;

    public TheoryArmingLq() {
    }

    public static TheoryArmingLq CreateInstance() {
      TheoryArmingLq result = new TheoryArmingLq();
      result.Finish();
      return result;
    }

    public static TheoryArmingLq CreateEmpty() {
      return new TheoryArmingLq();
    }

    public static TheoryArmingLq DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static TheoryArmingLq ParseFrom(byte[] data) {
      TheoryArmingLq result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TheoryArmingLq ParseFrom(global::System.IO.Stream input) {
      TheoryArmingLq result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TheoryArmingLq ParseFrom(pb::CodedInputStream input) {
      TheoryArmingLq result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Only tag 8 is recognised; a zero tag throws, an end-group tag returns, and anything else is
    /// skipped, so input without field 1 leaves the current Mode untouched.
    /// </summary>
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
          case 8:
            input.ReadEnum<TheoryArmingLq.Types.Mode>(ref Mode);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != TheoryArmingLq.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// EStatusNone yields 0 bytes; any other mode, for example EStatusRun (6), yields one tag byte
    /// plus one varint byte, 2 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != TheoryArmingLq.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }

    /// <summary>
    /// True only for EStatusRun itself; the later states 7 to 10 return false, as do the states
    /// before it.
    /// </summary>
    public bool IsRun => Mode == Types.Mode.EStatusRun;

    private static readonly TheoryArmingLq defaultInstance = new TheoryArmingLq();

    #region Nested types
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusWaitLoad = 1,
        EStatusOpenWait = 2,
        EStatusLqUiStart = 3,
        EStatusLqUiStartWait = 4,
        EStatusLqVoiceStart = 5,
        EStatusRun = 6,
        EStatusEndStart = 7,
        EStatusEndWait = 8,
        EStatusEnd = 9,
        EStatusMax = 10,
      }

    }
    #endregion
  }
  #endregion
  
}

#endregion Designer generated code
