/*
 * Holds a single Mode enum as field 1 of a protocol buffer message. ParseFrom creates an instance
 * and feeds the input to MergeFrom. WriteTo emits Mode unless it is the default, and
 * CalcSerializedSize counts exactly what WriteTo emits. IsActive derives a flag from Mode's
 * numeric value.
 */
using System.IO;
namespace Msg {
  public sealed class AdvMessage : global::Google.ProtocolBuffers.Message, IStateMachineProto {
    public AdvMessage() { }
    public static AdvMessage CreateInstance() {
      AdvMessage message = new AdvMessage();
      message.Finish();
      return message;
    }

    public static AdvMessage CreateEmpty() {
      return new AdvMessage();
    }

    private static readonly AdvMessage defaultInstance = new AdvMessage();
    public static AdvMessage DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static AdvMessage ParseFrom(byte[] data) {
      AdvMessage result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static AdvMessage ParseFrom(global::System.IO.Stream input) {
      AdvMessage result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static AdvMessage ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      AdvMessage result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Only tag 8 (field 1, varint) is read. Tag 0 throws, an end-group tag returns, and every
      // other field is skipped without error.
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
            input.ReadEnum<Types.Mode>(ref Mode);
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // EAmmReadyChk (0) is the default and is omitted, so an instance in that mode serializes to
      // zero bytes.
      if (Mode != global::Msg.AdvMessage.Types.Mode.EAmmReadyChk) {
        output.WriteEnum(1, (int)Mode, (object)Mode);
      }
    }
    private int CalcSerializedSize() {
      int size = 0;
      // For example, Mode = EAmmButtonWait (3) adds 2 bytes: one for tag 8 and one for the varint
      // 3.
      if (Mode != global::Msg.AdvMessage.Types.Mode.EAmmReadyChk) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    #endregion
    /// <summary>
    /// True for EAmmStart (2) through EAmmAnimend (5), while EAmmReadyChk and EAmmReady are
    /// inactive. The test depends on the enum numbers staying in this order.
    /// </summary>
    public bool IsActive { get { return Mode >= AdvMessage.Types.Mode.EAmmStart; } }
    #region Enums
    public static class Types {
      public enum Mode {
        EAmmReadyChk = 0,
        EAmmReady = 1,
        EAmmStart = 2,
        EAmmButtonWait = 3,
        EAmmAnimwaite = 4,
        EAmmAnimend = 5,
      }

    }
    #endregion
    
    public AdvMessage.Types.Mode Mode = global::Msg.AdvMessage.Types.Mode.EAmmReadyChk;
  }
}
