/*
 * Holds the opening event screen's mode, None or WaitScript, and encodes it as the single varint
 * field 1 of a protocol buffer message. It also implements IStateMachineProto, whose IsActive is
 * derived from the mode rather than stored. ParseFrom builds an instance and merges bytes in.
 * WriteTo and CalcSerializedSize both skip None, so a None instance serializes to zero bytes.
 */
using pb = global::Google.ProtocolBuffers;
#pragma warning disable 1591, 0612, 3021
namespace Msg {

    #region Messages

    public sealed class SuccessOpeningEventUi : pb::Message, IStateMachineProto {
    /// <summary>
    /// Shared static default; its Mode is public and writable.
    /// </summary>
    private static readonly SuccessOpeningEventUi defaultInstance = new SuccessOpeningEventUi();

    public static SuccessOpeningEventUi DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// モード
    /// </summary>
    public global::Msg.SuccessOpeningEventUi.Types.Mode Mode;

    public SuccessOpeningEventUi() { }

    #region Nested types
    public static class Types {
      public enum Mode {
        None = 0,
        WaitScript = 1,
      }

    }
    #endregion

    /// <summary>
    /// アクティブ
    /// </summary>
    public bool IsActive
    {
        // Compares numerically, so None (0) is the only inactive declared mode; this value is not
        // serialized.
        get { return this.Mode >= SuccessOpeningEventUi.Types.Mode.WaitScript; }
    }

    public static SuccessOpeningEventUi CreateInstance() {
      SuccessOpeningEventUi obj = new SuccessOpeningEventUi();
      obj.Finish();
      return obj;
    }

    public static SuccessOpeningEventUi CreateEmpty() {
      return new SuccessOpeningEventUi();
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    public static SuccessOpeningEventUi ParseFrom(byte[] data) {
      SuccessOpeningEventUi obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static SuccessOpeningEventUi ParseFrom(global::System.IO.Stream input) {
      SuccessOpeningEventUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static SuccessOpeningEventUi ParseFrom(pb::CodedInputStream input) {
      SuccessOpeningEventUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint; other nonzero tags are skipped or end a group.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum<global::Msg.SuccessOpeningEventUi.Types.Mode>(ref Mode);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      // WaitScript costs 2 bytes: one tag byte and one value byte.
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      return size;
    }

    }

    #endregion
}
