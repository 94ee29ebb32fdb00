/*
 * Holds one mode value and converts it to and from the protocol buffer wire format. The static
 * factories build an instance, and ParseFrom fills a fresh one through MergeFrom. WriteTo and
 * CalcSerializedSize emit and measure the same single field under the same rule, so the mode is
 * left off the wire whenever it equals StateNone.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class RpgBaseCampMenuUi : pb::Message {
    private static readonly RpgBaseCampMenuUi defaultInstance = new RpgBaseCampMenuUi();

    public RpgBaseCampMenuUi() {
    }

    /// <summary>
    /// Runs Finish on the new object before returning it, which CreateEmpty does not do; Finish is
    /// empty here, so the two results are currently the same.
    /// </summary>
    public static RpgBaseCampMenuUi CreateInstance() {
      RpgBaseCampMenuUi obj = new RpgBaseCampMenuUi();
      obj.Finish();
      return obj;
    }

    public static RpgBaseCampMenuUi CreateEmpty() {
      return new RpgBaseCampMenuUi();
    }

    public static RpgBaseCampMenuUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// The byte-array and stream MergeFrom overloads come from the pb::Message base. Each ParseFrom
    /// variant starts from CreateInstance, so a parsed object begins with Mode at StateNone.
    /// </summary>
    public static RpgBaseCampMenuUi ParseFrom(byte[] data) {
      RpgBaseCampMenuUi obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static RpgBaseCampMenuUi ParseFrom(global::System.IO.Stream input) {
      RpgBaseCampMenuUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static RpgBaseCampMenuUi ParseFrom(pb::CodedInputStream input) {
      RpgBaseCampMenuUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    #region Nested types

    public static class Types {
      public enum Mode {
        StateNone = 0,
        StateStartWait = 1,
        StateMenuWait = 2,
        StateFadeInWait = 3,
        StateUiWait = 4,
        StateMain = 5,
        StateFadeOutWait = 6,
        StateExit = 7,
        StateEmd = 8,
      }
    }

    #endregion

    #region Properties

    public RpgBaseCampMenuUi.Types.Mode Mode;

    #endregion

    #region Message Members

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 with varint wire type (1 << 3 | 0). Tag 0 is rejected, an end-group tag
      // stops reading, and any other tag is skipped, so extra fields in the input are dropped
      // instead of failing the parse.
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }
        switch (tag) {
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          default: {
            input.SkipField();
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // Leaving StateNone out means a default object serializes to zero bytes, and parsing zero
      // bytes gives StateNone back.
      if (Mode != global::Msg.RpgBaseCampMenuUi.Types.Mode.StateNone) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    private int CalcSerializedSize() {
      int size = 0;
      // Must use the same condition and field number as WriteTo. For example, Mode = StateMain (5)
      // costs one tag byte plus one varint byte, which is 2.
      if (Mode != global::Msg.RpgBaseCampMenuUi.Types.Mode.StateNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      return size;
    }

    #endregion
  }

}
