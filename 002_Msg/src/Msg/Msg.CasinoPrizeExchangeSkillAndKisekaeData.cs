/*
 * Describes one exchangeable entry with unlock and ownership flags, a text label, a save number, a
 * nested UnicodeString name and a price, and converts it to and from protocol buffer fields 1 to
 * 6. MergeFrom fills it by tag from a CodedInputStream. WriteTo writes the fields that differ from
 * their initial values, and CalcSerializedSize counts the same fields so the reported size fits
 * the output.
 */
namespace Msg {
  #region Messages
  public sealed class CasinoPrizeExchangeSkillAndKisekaeData : Google.ProtocolBuffers.Message {
    public bool IsUnlock = false;
    /// <summary>
    /// An empty string marks Label as unset: WriteTo and the size count skip it, and when field 2
    /// is missing from the input it stays empty.
    /// </summary>
    public string Label = "";
    public int SaveNo = 0;
    /// <summary>
    /// Starts as an empty instance, so field 4 is written on every WriteTo unless this is set to
    /// null.
    /// </summary>
    public UnicodeString Name = new UnicodeString();
    public int Price = 0;
    public bool IsHave = false;
    public CasinoPrizeExchangeSkillAndKisekaeData() {

    }

    /// <summary>
    /// Shared object from the plain constructor, handed out by DefaultInstance to every caller.
    /// </summary>
    private static readonly CasinoPrizeExchangeSkillAndKisekaeData defaultInstance = new CasinoPrizeExchangeSkillAndKisekaeData();
    public static CasinoPrizeExchangeSkillAndKisekaeData CreateInstance() {
      CasinoPrizeExchangeSkillAndKisekaeData returnMessage = new CasinoPrizeExchangeSkillAndKisekaeData();
      returnMessage.Finish();
      return returnMessage;
    }

    public static CasinoPrizeExchangeSkillAndKisekaeData CreateEmpty() {
      return new CasinoPrizeExchangeSkillAndKisekaeData();
    }

    public static CasinoPrizeExchangeSkillAndKisekaeData DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static CasinoPrizeExchangeSkillAndKisekaeData ParseFrom(byte[] data) {
      CasinoPrizeExchangeSkillAndKisekaeData returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static CasinoPrizeExchangeSkillAndKisekaeData ParseFrom(global::System.IO.Stream input) {
      CasinoPrizeExchangeSkillAndKisekaeData returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static CasinoPrizeExchangeSkillAndKisekaeData ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      CasinoPrizeExchangeSkillAndKisekaeData returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }



    /// <summary>
    /// Label and Name both use wire type 2. Label is tag 18 (field 2) and is read as a string; Name
    /// is tag 34 (field 4) and is read into the existing object. The other fields are varints at
    /// tags 8, 24, 40 and 48.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      unchecked {
        uint tag;
        while (input.ReadTag(out tag)) {
          switch(tag) {
            // A zero tag cannot name a field, so parsing ends with an exception.
            case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            // An end-group tag ends the read; any other tag not listed is skipped.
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
              input.ReadString(ref Label);
              break;
            }
            case 24: {
              input.ReadInt32(ref SaveNo);
              break;
            }
            case 34: {
              input.ReadMessage(Name);
              break;
            }
            case 40: {
              input.ReadInt32(ref Price);
              break;
            }
            case 48: {
              input.ReadBool(ref IsHave);
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Fields go out in field-number order from 1 to 6. Label is compared with the empty string by
    /// value, so any non-empty text is written.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (IsUnlock != false) {
        output.WriteBool(1, IsUnlock);
      }
      if (Label != "") {
        output.WriteString(2, Label);
      }
      if (SaveNo != 0) {
        output.WriteInt32(3, SaveNo);
      }
      if (Name != null) {
        output.WriteMessage(4, Name);
      }
      if (Price != 0) {
        output.WriteInt32(5, Price);
      }
      if (IsHave != false) {
        output.WriteBool(6, IsHave);
      }
    }

    public override int SerializedSize { get { return CalcSerializedSize(); } }
    /// <summary>
    /// Example: with IsUnlock true, Label "ab" and the other scalars at their initial values, field
    /// 1 costs 2 bytes and field 2 costs one tag byte, one length byte and two UTF-8 bytes, 4 in
    /// all. Name then adds its own message size.
    /// </summary>
    private int CalcSerializedSize() {
      int serialize_size = 0;
      if (IsUnlock != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsUnlock);
      }
      if (Label != "") {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Label);
      }
      if (SaveNo != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, SaveNo);
      }
      if (Name != null) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, Name);
      }
      if (Price != 0) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, Price);
      }
      if (IsHave != false) {
        serialize_size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(6, IsHave);
      }
      return serialize_size;
    }
  }
  #endregion

}
