/*
 * Encodes and decodes a one-field protocol buffer message carrying an enum state Mode. ParseFrom
 * builds an instance with CreateInstance and hands the input to MergeFrom, which assigns Mode from
 * tag 8 and skips other fields. WriteTo and CalcSerializedSize both leave Mode out when it is
 * None, so the default message serializes to zero bytes.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class SuccessInGameCardDeleteMenuUi : pb::Message {
    public SuccessInGameCardDeleteMenuUi() {}

    public static class Types {
      /// <summary>
      /// Values are written as their integer; None (0) is the one value WriteTo leaves out.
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
    /// <summary>
    /// Unlike CreateEmpty, calls Finish, which has no body here, before returning.
    /// </summary>
    public static SuccessInGameCardDeleteMenuUi CreateInstance() {
        SuccessInGameCardDeleteMenuUi msg = new SuccessInGameCardDeleteMenuUi();
        msg.Finish();
        return msg;
    }
    public static SuccessInGameCardDeleteMenuUi CreateEmpty() {
      return new SuccessInGameCardDeleteMenuUi();
    }
    public static SuccessInGameCardDeleteMenuUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {}
    public override void Finish() {
    }

    private static readonly SuccessInGameCardDeleteMenuUi defaultInstance = new SuccessInGameCardDeleteMenuUi();

    public SuccessInGameCardDeleteMenuUi.Types.Mode Mode;

    public static SuccessInGameCardDeleteMenuUi ParseFrom(byte[] data) {
      SuccessInGameCardDeleteMenuUi msg = CreateInstance();
      msg.MergeFrom(data);
      return msg;
    }

    public static SuccessInGameCardDeleteMenuUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameCardDeleteMenuUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    public static SuccessInGameCardDeleteMenuUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameCardDeleteMenuUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    /// <summary>
    /// Loops until ReadTag returns false at end of input or an end-group tag closes an enclosing
    /// group. A zero tag throws InvalidTag, and a second tag 8 overwrites the first value.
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

    /// <summary>
    /// Mode In (2) becomes tag 8 then value 2, two bytes, which is what CalcSerializedSize also
    /// returns.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if(Mode != SuccessInGameCardDeleteMenuUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Must test the same condition as WriteTo, because a parent that embeds this message uses this
    /// count as the length prefix of its bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if(Mode != SuccessInGameCardDeleteMenuUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }

      return size;
    }
  }
}
