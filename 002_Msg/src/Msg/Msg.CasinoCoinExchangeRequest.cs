/*
 * Holds two integer selection results and reads and writes them as protocol buffer varint fields 1
 * and 2. ParseFrom creates an instance and MergeFrom fills it tag by tag. WriteTo and
 * CalcSerializedSize share the same rule of skipping zeros, so the reported size matches the
 * written bytes.
 */
namespace Msg {
  #region Messages
  public sealed class CasinoCoinExchangeRequest : Google.ProtocolBuffers.Message {
    public int SelectResetCoinResult = 0;
    public int SelectExchangeBtnResult = 0;
    public CasinoCoinExchangeRequest() {

    }

    /// <summary>
    /// Shared object built by the plain constructor; every caller of DefaultInstance gets this same
    /// instance.
    /// </summary>
    private static readonly CasinoCoinExchangeRequest defaultInstance = new CasinoCoinExchangeRequest();
    public static CasinoCoinExchangeRequest CreateInstance() {
      CasinoCoinExchangeRequest returnMessage = new CasinoCoinExchangeRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    /// <summary>
    /// Skips Finish, unlike CreateInstance; Finish has an empty body here, so both return
    /// equivalent objects.
    /// </summary>
    public static CasinoCoinExchangeRequest CreateEmpty() {
      return new CasinoCoinExchangeRequest();
    }

    public static CasinoCoinExchangeRequest DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static CasinoCoinExchangeRequest ParseFrom(byte[] data) {
      CasinoCoinExchangeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static CasinoCoinExchangeRequest ParseFrom(global::System.IO.Stream input) {
      CasinoCoinExchangeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static CasinoCoinExchangeRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      CasinoCoinExchangeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Tag 8 is field 1 and tag 16 is field 2, both varints. A zero tag throws, an end-group tag
    /// stops the read, and any other tag is skipped.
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
              input.ReadInt32(ref SelectResetCoinResult);
              break;
            }
            case 16: {
              input.ReadInt32(ref SelectExchangeBtnResult);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Zero values are left out, so a message with both results at 0 writes no bytes and parses
    /// back as zeros.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (SelectResetCoinResult != 0) {
        output.WriteInt32(1, SelectResetCoinResult);
      }
      if (SelectExchangeBtnResult != 0) {
        output.WriteInt32(2, SelectExchangeBtnResult);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// With SelectResetCoinResult = 3 and SelectExchangeBtnResult = 0, only field 1 counts: one tag
    /// byte plus one value byte gives 2, matching the 0x08 0x03 that WriteTo emits.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (SelectResetCoinResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectResetCoinResult);
      }
      if (SelectExchangeBtnResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectExchangeBtnResult);
      }
      return serialize_size;
    }
  }
  #endregion

}
