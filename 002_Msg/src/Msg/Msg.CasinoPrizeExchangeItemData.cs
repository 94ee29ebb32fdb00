/*
 * Describes one exchangeable item with an unlock flag, a nested UnicodeString name, a save number,
 * a price and a count, and converts it to and from protocol buffer fields 1 to 5. ParseFrom builds
 * an instance through CreateInstance, and MergeFrom fills it tag by tag. WriteTo emits the fields
 * that differ from their initial values, and CalcSerializedSize sums their sizes under the same
 * conditions.
 */
namespace Msg {
  #region Messages
  public sealed class CasinoPrizeExchangeItemData : Google.ProtocolBuffers.Message {
    public bool IsUnlock = false;
    /// <summary>
    /// Initialised to an empty instance, so field 2 is written on every WriteTo unless this is set
    /// to null, even when the name holds nothing.
    /// </summary>
    public UnicodeString Name = new UnicodeString();
    public int SaveNo = 0;
    public int Price = 0;
    public int ItemCount = 0;
    public CasinoPrizeExchangeItemData() {

    }

    /// <summary>
    /// Single shared object built by the plain constructor and returned by DefaultInstance to every
    /// caller.
    /// </summary>
    private static readonly CasinoPrizeExchangeItemData defaultInstance = new CasinoPrizeExchangeItemData();
    public static CasinoPrizeExchangeItemData CreateInstance() {
      CasinoPrizeExchangeItemData returnMessage = new CasinoPrizeExchangeItemData();
      returnMessage.Finish();
      return returnMessage;
    }

    public static CasinoPrizeExchangeItemData CreateEmpty() {
      return new CasinoPrizeExchangeItemData();
    }

    public static CasinoPrizeExchangeItemData DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static CasinoPrizeExchangeItemData ParseFrom(byte[] data) {
      CasinoPrizeExchangeItemData returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static CasinoPrizeExchangeItemData ParseFrom(global::System.IO.Stream input) {
      CasinoPrizeExchangeItemData returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static CasinoPrizeExchangeItemData ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      CasinoPrizeExchangeItemData returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Tag 18 = (2 &lt;&lt; 3) | 2 is the length-delimited name, read into Name in place. The
    /// varint fields 1, 3, 4 and 5 arrive as tags 8, 24, 32 and 40.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      unchecked {
        uint tag;
        while (input.ReadTag(out tag)) {
          switch(tag) {
            // Zero is not a valid tag, so parsing stops with an exception.
            case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            // An end-group tag ends this message's read; other unlisted tags are skipped so the
            // remaining fields still load.
            default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadBool(ref IsUnlock);
              break;
            }
            case 18: {
              input.ReadMessage(Name);
              break;
            }
            case 24: {
              input.ReadInt32(ref SaveNo);
              break;
            }
            case 32: {
              input.ReadInt32(ref Price);
              break;
            }
            case 40: {
              input.ReadInt32(ref ItemCount);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// IsUnlock at false and SaveNo, Price or ItemCount at 0 are not written. A reader gets those
    /// values back only because they are also the field initialisers.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (IsUnlock != false) {
        output.WriteBool(1, IsUnlock);
      }
      if (Name != null) {
        output.WriteMessage(2, Name);
      }
      if (SaveNo != 0) {
        output.WriteInt32(3, SaveNo);
      }
      if (Price != 0) {
        output.WriteInt32(4, Price);
      }
      if (ItemCount != 0) {
        output.WriteInt32(5, ItemCount);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// Must apply exactly the conditions WriteTo uses; a field added to one without the other makes
    /// the size disagree with the written bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (IsUnlock != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsUnlock);
      }
      if (Name != null) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, Name);
      }
      if (SaveNo != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, SaveNo);
      }
      if (Price != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Price);
      }
      if (ItemCount != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, ItemCount);
      }
      return serialize_size;
    }
  }
  #endregion

}
