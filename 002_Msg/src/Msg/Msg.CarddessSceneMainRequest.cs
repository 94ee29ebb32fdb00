/*
 * Holds three integer selection results, one nested SuccessCharacterSelectUiRequest and eight
 * boolean flags, and converts them to and from the protocol buffer wire format. Reading goes
 * ParseFrom, then CreateInstance, then MergeFrom, which sorts incoming data by tag into the public
 * fields. Writing goes through WriteTo, and CalcSerializedSize repeats WriteTo's field conditions
 * so SerializedSize agrees with the bytes produced. Integers at 0 and flags at false are left off
 * the wire and read back as their initial values, so a sent 0 and an absent field cannot be told
 * apart.
 */
namespace Msg {
  #region Messages
  public sealed class CarddessSceneMainRequest : Google.ProtocolBuffers.Message {
    public int SelectMenuResult = 0;
    public int SelectDialogYnResult = 0;
    public int SelectDialogConfirmResult = 0;
    /// <summary>
    /// Starts as a fresh instance rather than null, so WriteTo and the size count include field 4
    /// even when nothing inside it was set; assigning null is the only way to leave it out.
    /// </summary>
    public SuccessCharacterSelectUiRequest SuccessCharacterSelectUiRequest = new SuccessCharacterSelectUiRequest();
    public bool DebugCoinMax = false;
    public bool DebugCoinZero = false;
    public bool DebugTicketSMax = false;
    public bool DebugTicketSZero = false;
    public bool DebugTicketUMax = false;
    public bool DebugTicketUZero = false;
    public bool DebugAllCardUnlock = false;
    public bool DebugAllCardInitiulize = false;
    public CarddessSceneMainRequest() {

    }

    /// <summary>
    /// One object built by the plain constructor, so Finish is not run on it; DefaultInstance hands
    /// this same object to every caller, and any change to its public fields is seen by all of
    /// them.
    /// </summary>
    private static readonly CarddessSceneMainRequest defaultInstance = new CarddessSceneMainRequest();
    /// <summary>
    /// Unlike CreateEmpty, this runs Finish on the new object, and every ParseFrom overload starts
    /// from here.
    /// </summary>
    public static CarddessSceneMainRequest CreateInstance() {
      CarddessSceneMainRequest returnMessage = new CarddessSceneMainRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static CarddessSceneMainRequest CreateEmpty() {
      return new CarddessSceneMainRequest();
    }

    public static CarddessSceneMainRequest DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// Each ParseFrom overload builds a new message with CreateInstance and merges its input into
    /// it; the overloads differ only in where the bytes come from.
    /// </summary>
    public static CarddessSceneMainRequest ParseFrom(byte[] data) {
      CarddessSceneMainRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static CarddessSceneMainRequest ParseFrom(global::System.IO.Stream input) {
      CarddessSceneMainRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static CarddessSceneMainRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      CarddessSceneMainRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Reads tags until the stream reports none left and stores each known field, so a field that
    /// appears twice keeps the last value read. Each tag is the field number shifted left three
    /// bits, with the wire type in the low three bits: 24 = (3 &lt;&lt; 3) | 0 is field 3 as a
    /// varint.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      unchecked {
        uint tag;
        while (input.ReadTag(out tag)) {
          switch(tag) {
            // No field number produces a zero tag, so a zero tag is treated as corrupt input and
            // parsing stops with an exception.
            case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            // An end-group tag ends reading for this message. Any other tag not listed, such as a
            // field number this class does not define, is skipped so the fields after it still
            // parse.
            default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadInt32(ref SelectMenuResult);
              break;
            }
            case 16: {
              input.ReadInt32(ref SelectDialogYnResult);
              break;
            }
            case 24: {
              input.ReadInt32(ref SelectDialogConfirmResult);
              break;
            }
            // 34 = (4 << 3) | 2, a length-delimited field. It is read into the existing nested
            // object rather than replacing it, so the data lands in the same instance.
            case 34: {
              input.ReadMessage(SuccessCharacterSelectUiRequest);
              break;
            }
            case 40: {
              input.ReadBool(ref DebugCoinMax);
              break;
            }
            case 48: {
              input.ReadBool(ref DebugCoinZero);
              break;
            }
            case 56: {
              input.ReadBool(ref DebugTicketSMax);
              break;
            }
            case 64: {
              input.ReadBool(ref DebugTicketSZero);
              break;
            }
            case 72: {
              input.ReadBool(ref DebugTicketUMax);
              break;
            }
            case 80: {
              input.ReadBool(ref DebugTicketUZero);
              break;
            }
            case 88: {
              input.ReadBool(ref DebugAllCardUnlock);
              break;
            }
            case 96: {
              input.ReadBool(ref DebugAllCardInitiulize);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Writes fields in ascending field-number order and skips every integer at 0 and every flag at
    /// false. For example, SelectMenuResult = 2 with all flags false gives the tag byte 0x08, then
    /// 0x02, then field 4 for the nested request.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (SelectMenuResult != 0) {
        output.WriteInt32(1, SelectMenuResult);
      }
      if (SelectDialogYnResult != 0) {
        output.WriteInt32(2, SelectDialogYnResult);
      }
      if (SelectDialogConfirmResult != 0) {
        output.WriteInt32(3, SelectDialogConfirmResult);
      }
      if (SuccessCharacterSelectUiRequest != null) {
        output.WriteMessage(4, SuccessCharacterSelectUiRequest);
      }
      if (DebugCoinMax != false) {
        output.WriteBool(5, DebugCoinMax);
      }
      if (DebugCoinZero != false) {
        output.WriteBool(6, DebugCoinZero);
      }
      if (DebugTicketSMax != false) {
        output.WriteBool(7, DebugTicketSMax);
      }
      if (DebugTicketSZero != false) {
        output.WriteBool(8, DebugTicketSZero);
      }
      if (DebugTicketUMax != false) {
        output.WriteBool(9, DebugTicketUMax);
      }
      if (DebugTicketUZero != false) {
        output.WriteBool(10, DebugTicketUZero);
      }
      if (DebugAllCardUnlock != false) {
        output.WriteBool(11, DebugAllCardUnlock);
      }
      if (DebugAllCardInitiulize != false) {
        output.WriteBool(12, DebugAllCardInitiulize);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// Recomputed on every SerializedSize read. Each condition here must match the one in WriteTo,
    /// or the total will not equal the bytes written. A set flag adds two bytes: one for the tag
    /// and one for the value.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (SelectMenuResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectMenuResult);
      }
      if (SelectDialogYnResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectDialogYnResult);
      }
      if (SelectDialogConfirmResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, SelectDialogConfirmResult);
      }
      if (SuccessCharacterSelectUiRequest != null) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, SuccessCharacterSelectUiRequest);
      }
      if (DebugCoinMax != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(5, DebugCoinMax);
      }
      if (DebugCoinZero != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(6, DebugCoinZero);
      }
      if (DebugTicketSMax != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, DebugTicketSMax);
      }
      if (DebugTicketSZero != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(8, DebugTicketSZero);
      }
      if (DebugTicketUMax != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(9, DebugTicketUMax);
      }
      if (DebugTicketUZero != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(10, DebugTicketUZero);
      }
      if (DebugAllCardUnlock != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(11, DebugAllCardUnlock);
      }
      if (DebugAllCardInitiulize != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(12, DebugAllCardInitiulize);
      }
      return serialize_size;
    }
  }
  #endregion

}
