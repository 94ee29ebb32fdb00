/*
 * Holds a single enum field, Mode, as a protocol buffer message and moves it to and from the wire
 * format. Parsing goes from ParseFrom through CreateInstance to MergeFrom, which reads field 1 and
 * skips anything else. Writing and sizing both drop Mode when it is None. SuccessInGameUi embeds
 * this message as its field 2.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class SuccessInGameCardMenuUi : pb::Message {
    public SuccessInGameCardMenuUi() {}

    public static class Types {
      /// <summary>
      /// The integer values are what travel on the wire, so they must stay stable; only None (0) is
      /// left out when writing.
      /// </summary>
      public enum Mode {
          None = 0,
          Load = 1,
          In = 2,
          WaitDecide = 3,
          Wait = 4,
          Out = 5,
          Finish = 6,
      }
    }
    public static SuccessInGameCardMenuUi CreateInstance() {
        SuccessInGameCardMenuUi msg = new SuccessInGameCardMenuUi();
        msg.Finish();
        return msg;
    }
    public static SuccessInGameCardMenuUi CreateEmpty() {
      return new SuccessInGameCardMenuUi();
    }
    public static SuccessInGameCardMenuUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {}
    public override void Finish() {
    }

    /// <summary>
    /// Shared single instance behind DefaultInstance; its public Mode field can be changed by any
    /// holder.
    /// </summary>
    private static readonly SuccessInGameCardMenuUi defaultInstance = new SuccessInGameCardMenuUi();

    public SuccessInGameCardMenuUi.Types.Mode Mode;

    public static SuccessInGameCardMenuUi ParseFrom(byte[] data) {
      SuccessInGameCardMenuUi msg = CreateInstance();
      msg.MergeFrom(data);
      return msg;
    }

    public static SuccessInGameCardMenuUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameCardMenuUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    public static SuccessInGameCardMenuUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameCardMenuUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    /// <summary>
    /// Returns when input is exhausted or an end-group tag is read. Tag 0 throws, and unrecognised
    /// tags are passed to SkipField.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      while (true) {
        uint tag;
        if (input.ReadTag(out tag)) {
          if(tag == 0) {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          } else if (pb::WireFormat.IsEndGroupTag(tag)) {
            break;
          }

          switch (tag)
          {
            // 8 is field 1 (8 >> 3) with wire type 0 (8 & 7), a varint.
            case 8: {
              input.ReadEnum(ref Mode);
              break;
            }

            default: {
              input.SkipField();
              break;
            }
          }
          continue;
        }
        break;
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if(Mode != SuccessInGameCardMenuUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Worked case: Wait (4) gives ComputeEnumSize(1, 4) = 2, one tag byte and one value byte. None
    /// gives 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if(Mode != SuccessInGameCardMenuUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }

      return size;
    }
  }
}
