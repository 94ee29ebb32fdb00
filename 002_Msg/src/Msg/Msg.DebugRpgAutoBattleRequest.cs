/*
 * Carries a single boolean flag as protocol buffer field 1 and converts it to and from the wire
 * format. ParseFrom creates an instance and MergeFrom fills it. WriteTo and CalcSerializedSize
 * share the same condition, so the size always matches the output.
 */
namespace Msg {
  #region Messages
  public sealed class DebugRpgAutoBattleRequest : Google.ProtocolBuffers.Message {
    /// <summary>
    /// false is the initial value and is never written, so a message with the flag off serialises
    /// to zero bytes and parses back as false.
    /// </summary>
    public bool AutoBattleEnable = false;
    public DebugRpgAutoBattleRequest() {

    }

    /// <summary>
    /// Shared object from the plain constructor, returned by DefaultInstance to every caller.
    /// </summary>
    private static readonly DebugRpgAutoBattleRequest defaultInstance = new DebugRpgAutoBattleRequest();
    public static DebugRpgAutoBattleRequest CreateInstance() {
      DebugRpgAutoBattleRequest returnMessage = new DebugRpgAutoBattleRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static DebugRpgAutoBattleRequest CreateEmpty() {
      return new DebugRpgAutoBattleRequest();
    }

    public static DebugRpgAutoBattleRequest DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static DebugRpgAutoBattleRequest ParseFrom(byte[] data) {
      DebugRpgAutoBattleRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static DebugRpgAutoBattleRequest ParseFrom(global::System.IO.Stream input) {
      DebugRpgAutoBattleRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static DebugRpgAutoBattleRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      DebugRpgAutoBattleRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Only tag 8, field 1 as a varint, is stored. A zero tag throws, an end-group tag ends the
    /// read, and every other tag is skipped.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      unchecked {
        uint tag;
        while (input.ReadTag(out tag)) {
          switch(tag) {
            case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadBool(ref AutoBattleEnable);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// With the flag set, the output is the two bytes 0x08 0x01.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (AutoBattleEnable != false) {
        output.WriteBool(1, AutoBattleEnable);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// Reports 2 when the flag is set and 0 when it is not, matching the bytes WriteTo produces.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (AutoBattleEnable != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, AutoBattleEnable);
      }
      return serialize_size;
    }
  }
  #endregion

}
