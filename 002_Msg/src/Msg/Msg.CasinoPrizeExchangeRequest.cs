/*
 * Holds three integer selection results and maps them to protocol buffer fields 1, 2 and 4; this
 * class defines no field 3. Reading goes through CreateInstance and MergeFrom, and writing through
 * WriteTo. CalcSerializedSize mirrors WriteTo's conditions so SerializedSize matches its output.
 */
namespace Msg {
  #region Messages
  public sealed class CasinoPrizeExchangeRequest : Google.ProtocolBuffers.Message {
    public int SelectChangeTabResult = 0;
    public int SelectExchangeBtnResult = 0;
    public int SelectScrollResult = 0;
    public CasinoPrizeExchangeRequest() {

    }

    /// <summary>
    /// Shared object built by the plain constructor; DefaultInstance returns this one instance to
    /// all callers.
    /// </summary>
    private static readonly CasinoPrizeExchangeRequest defaultInstance = new CasinoPrizeExchangeRequest();
    public static CasinoPrizeExchangeRequest CreateInstance() {
      CasinoPrizeExchangeRequest returnMessage = new CasinoPrizeExchangeRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static CasinoPrizeExchangeRequest CreateEmpty() {
      return new CasinoPrizeExchangeRequest();
    }

    public static CasinoPrizeExchangeRequest DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static CasinoPrizeExchangeRequest ParseFrom(byte[] data) {
      CasinoPrizeExchangeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static CasinoPrizeExchangeRequest ParseFrom(global::System.IO.Stream input) {
      CasinoPrizeExchangeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static CasinoPrizeExchangeRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      CasinoPrizeExchangeRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Tag 32 = (4 &lt;&lt; 3) | 0, so SelectScrollResult sits at field 4. A field 3 on the wire,
    /// tag 24, falls to the default branch and is skipped.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      unchecked {
        uint tag;
        while (input.ReadTag(out tag)) {
          switch(tag) {
            // A zero tag has no field number behind it, so parsing stops with an exception.
            case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            // An end-group tag returns from the merge, and any other unlisted tag is skipped.
            default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadInt32(ref SelectChangeTabResult);
              break;
            }
            case 16: {
              input.ReadInt32(ref SelectExchangeBtnResult);
              break;
            }
            case 32: {
              input.ReadInt32(ref SelectScrollResult);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// The field numbers written here (1, 2 and 4) must match the tags MergeFrom accepts; otherwise
    /// a round trip would send the value into the skip branch and lose it.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (SelectChangeTabResult != 0) {
        output.WriteInt32(1, SelectChangeTabResult);
      }
      if (SelectExchangeBtnResult != 0) {
        output.WriteInt32(2, SelectExchangeBtnResult);
      }
      if (SelectScrollResult != 0) {
        output.WriteInt32(4, SelectScrollResult);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// With SelectChangeTabResult = 1, SelectExchangeBtnResult = 0 and SelectScrollResult = 300,
    /// field 1 costs 2 bytes and field 4 costs 3, because 300 needs two varint bytes plus one tag
    /// byte, for a total of 5.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (SelectChangeTabResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectChangeTabResult);
      }
      if (SelectExchangeBtnResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, SelectExchangeBtnResult);
      }
      if (SelectScrollResult != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, SelectScrollResult);
      }
      return serialize_size;
    }
  }
  #endregion

}
