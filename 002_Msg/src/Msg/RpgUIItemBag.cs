/*
 * Holds one mode enum, a selected item kind, an empty flag and a nested current-item message, and
 * reads and writes them as protocol buffer fields 1 to 4. ParseFrom builds an instance through
 * CreateInstance and fills it with MergeFrom. WriteTo and CalcSerializedSize share the same rule
 * of omitting default values, and RpgBaseCampStatusMenuUi embeds one of these as its field 5.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class RpgUIItemBag : pb::Message {
    private static readonly RpgUIItemBag defaultInstance = new RpgUIItemBag();
    /// <summary>
    /// CurrentItemPackage starts non-null so MergeFrom can read into it. Because WriteTo only
    /// checks for null, field 4 is written even when the nested message holds only defaults.
    /// </summary>
    public RpgUIItemBag() {
      CurrentItemPackage = new Msg.CurrentItemSelectInfoPackage();
    }

    /// <summary>
    /// Same as CreateEmpty plus the empty Finish hook.
    /// </summary>
    public static RpgUIItemBag CreateInstance() {
      RpgUIItemBag obj = new RpgUIItemBag();
      obj.Finish();
      return obj;
    }

    public static RpgUIItemBag CreateEmpty() {
      return new RpgUIItemBag();
    }

    public static RpgUIItemBag DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// Parsed objects start from CreateInstance, so the three scalars begin at None, 0 and false
    /// before merging.
    /// </summary>
    public static RpgUIItemBag ParseFrom(byte[] data) {
      RpgUIItemBag obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static RpgUIItemBag ParseFrom(global::System.IO.Stream input) {
      RpgUIItemBag obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static RpgUIItemBag ParseFrom(pb::CodedInputStream input) {
      RpgUIItemBag obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    #region Nested types

    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Closed = 2,
        ProcessFirstIn = 3,
        Process = 4,
        Decide = 5,
        ClosedDialog = 6,
      }
    }

    #endregion

    #region Properties

    public RpgUIItemBag.Types.Mode Mode;

    public int CurrentSelectItemKind;

    public bool IsEmpty;

    public Msg.CurrentItemSelectInfoPackage CurrentItemPackage;

    #endregion

    #region Message Members

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // Tags 8, 16 and 24 are varint fields 1 to 3, and 34 is field 4 length-delimited (4 << 3 |
      // 2). Unknown tags are skipped, and an end-group tag ends the read.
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
          case 16: {
            input.ReadInt32(ref CurrentSelectItemKind);
            break;
          }
          case 24: {
            input.ReadBool(ref IsEmpty);
            break;
          }
          // Merges into the existing nested object rather than replacing it.
          case 34: {
            input.ReadMessage(CurrentItemPackage);
            break;
          }
          default: {
            input.SkipField();
            break;
          }
        }
      }
    }

    /// <summary>
    /// A default-valued object with CurrentItemPackage set to null writes nothing; with IsEmpty =
    /// true as its only change, it writes the tag 24 followed by 1.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.RpgUIItemBag.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (CurrentSelectItemKind != 0) {
        output.WriteInt32(2, CurrentSelectItemKind);
      }
      if (IsEmpty != false) {
        output.WriteBool(3, IsEmpty);
      }
      if (CurrentItemPackage != null) {
        output.WriteMessage(4, CurrentItemPackage);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    /// <summary>
    /// Mirrors the conditions in WriteTo so the length prefix an enclosing message writes matches
    /// these bytes. For example, Mode = Process (4) and CurrentSelectItemKind = 3 give 2 + 2 = 4,
    /// plus whatever field 4 adds.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.RpgUIItemBag.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      if (CurrentSelectItemKind != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, CurrentSelectItemKind);
      }
      if (IsEmpty != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, IsEmpty);
      }
      if (CurrentItemPackage != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, CurrentItemPackage);
      }
      return size;
    }
    #endregion
  }

}
