/*
 * Holds a two-field protocol buffer message, an enum state Mode and a flag IsA3Enable, and
 * converts it to and from the wire format. Each ParseFrom overload starts from CreateInstance and
 * fills the fields through MergeFrom, which dispatches on each tag. WriteTo emits only fields that
 * differ from their defaults. CalcSerializedSize counts exactly the same fields, so the size a
 * parent writes as a length prefix matches the bytes written.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class SuccessCourseSelectUi : pb::Message {
    public SuccessCourseSelectUi() {}

    public static class Types {
      /// <summary>
      /// Numbers are the values sent on the wire, so renumbering changes what stored data decodes
      /// to. None is 0, the value WriteTo treats as unset and omits.
      /// </summary>
      public enum Mode {
          None = 0,
          Load = 1,
          FadeIn = 2,
          Open = 3,
          Change = 4,
          SelectInit = 5,
          Select = 6,
          SelectClose = 7,
          DecideYninit = 8,
          DecideYN = 9,
          DecideYnselect = 10,
          DecideYnclose = 11,
          SelectDeb = 12,
          Back = 13,
          Decide = 14,
          FadeOut = 15,
          Exit = 16,
          GoZetsubou = 17,
          RunScript = 18,
          WaitScript = 19,
      }
    }
    public static SuccessCourseSelectUi CreateInstance() {
        SuccessCourseSelectUi msg = new SuccessCourseSelectUi();
        msg.Finish();
        return msg;
    }
    public static SuccessCourseSelectUi CreateEmpty() {
      return new SuccessCourseSelectUi();
    }
    public static SuccessCourseSelectUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {}
    public override void Finish() {
    }

    /// <summary>
    /// One shared object returned by DefaultInstance, so changes to its public fields are seen by
    /// every caller.
    /// </summary>
    private static readonly SuccessCourseSelectUi defaultInstance = new SuccessCourseSelectUi();

    public SuccessCourseSelectUi.Types.Mode Mode;

    public bool IsA3Enable;

    public static SuccessCourseSelectUi ParseFrom(byte[] data) {
      SuccessCourseSelectUi msg = CreateInstance();
      msg.MergeFrom(data);
      return msg;
    }

    public static SuccessCourseSelectUi ParseFrom(global::System.IO.Stream input) {
      SuccessCourseSelectUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    public static SuccessCourseSelectUi ParseFrom(pb::CodedInputStream input) {
      SuccessCourseSelectUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    /// <summary>
    /// Reads tags until ReadTag reports end of input or an end-group tag appears. Tag 0 is
    /// rejected, unknown tags are skipped, and a field seen twice keeps its last value.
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
            // Tag 8 is field 1 with varint wire type (1 << 3 | 0); tag 16 below is field 2 (2 << 3
            // | 0).
            case 8: {
              input.ReadEnum(ref Mode);
              break;
            }

            case 16: {
              input.ReadBool(ref IsA3Enable);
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
      // Worked case: Mode Select (6) and IsA3Enable true give tag 8, value 6, tag 16, value 1,
      // four bytes in all, which CalcSerializedSize also returns. An all-default message writes
      // nothing.
      if(Mode != SuccessCourseSelectUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }

      if(IsA3Enable != false) {
        output.WriteBool(2, IsA3Enable);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if(Mode != SuccessCourseSelectUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }

      if(IsA3Enable != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, IsA3Enable);
      }

      return size;
    }
  }
}
