/*
 * Holds a mode enum, a repeated list of item-info messages, three integer selections and a nested
 * current-item message, and converts them to and from protocol buffer fields 1 to 6. The
 * constructor pre-creates the list and the nested message so MergeFrom can fill them in place, and
 * ParseFrom always starts from a fresh CreateInstance object. WriteTo and CalcSerializedSize must
 * stay in step, with the same field numbers, the same order and the same rule that zero, None and
 * null are left out. RpgBaseCampStatusMenuUi embeds one of these as its field 6.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class RpgUiEquipment : pb::Message {
    private static readonly RpgUiEquipment defaultInstance = new RpgUiEquipment();

    /// <summary>
    /// Both references start non-null, so parsing can add to ItemPackage and merge into
    /// CurrentItemPackage in place. Field 6 is therefore written even when its contents are
    /// default.
    /// </summary>
    public RpgUiEquipment() {
      ItemPackage = new System.Collections.Generic.List<Msg.ItemSelectInfoPackage>() { };
      CurrentItemPackage = new Msg.CurrentItemSelectInfoPackage();
    }

    /// <summary>
    /// Same as CreateEmpty plus the empty Finish hook.
    /// </summary>
    public static RpgUiEquipment CreateInstance() {
      RpgUiEquipment obj = new RpgUiEquipment();
      obj.Finish();
      return obj;
    }

    public static RpgUiEquipment CreateEmpty() {
      return new RpgUiEquipment();
    }

    public static RpgUiEquipment DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// All three overloads merge into a fresh CreateInstance object, so ItemPackage starts empty
    /// and holds only the elements the input carries.
    /// </summary>
    public static RpgUiEquipment ParseFrom(byte[] data) {
      RpgUiEquipment obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static RpgUiEquipment ParseFrom(global::System.IO.Stream input) {
      RpgUiEquipment obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static RpgUiEquipment ParseFrom(pb::CodedInputStream input) {
      RpgUiEquipment obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    #region Nested types

    /// <summary>
    /// These values are the numbers sent on the wire; None (0) is never written.
    /// </summary>
    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Closed = 2,
        WaitLoadIcon = 3,
        Process = 4,
        Question = 5,
      }
    }

    #endregion

    #region Properties

    public RpgUiEquipment.Types.Mode Mode;

    /// <summary>
    /// Repeated field 2; each element is its own length-delimited record with tag 18.
    /// </summary>
    public System.Collections.Generic.List<Msg.ItemSelectInfoPackage> ItemPackage;

    public int CurrentSelectItemKind;

    /// <summary>
    /// Fields 4 and 5; a zero value is never written, so a count of 0 and an absent count parse
    /// back the same.
    /// </summary>
    public int CurrentSelectCharaId;

    public int CurrentSelectCount;

    public Msg.CurrentItemSelectInfoPackage CurrentItemPackage;

    #endregion

    #region Message Members

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // Tag 18 is field 2 as a length-delimited element (2 << 3 | 2), and 50 is field 6 (6 << 3 |
      // 2). The varint fields 1, 3, 4 and 5 use tags 8, 24, 32 and 40.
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
          case 18: {
            // The guard restores the list if a caller set it to null. Reading then adds to
            // whatever the list already holds, so merging into a filled object keeps the old
            // entries.
            if (ItemPackage == null) {
              ItemPackage = new System.Collections.Generic.List<Msg.ItemSelectInfoPackage>();
            }
            input.ReadMessageArray(tag, ItemPackage, global::Msg.ItemSelectInfoPackage.CreateInstance);
            break;
          }
          case 24: {
            input.ReadInt32(ref CurrentSelectItemKind);
            break;
          }
          case 32: {
            input.ReadInt32(ref CurrentSelectCharaId);
            break;
          }
          case 40: {
            input.ReadInt32(ref CurrentSelectCount);
            break;
          }
          case 50: {
            // Merges into the existing nested object, so its fields that are absent from the input
            // keep their values.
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
    /// Written in ascending field order, leaving out a None mode, zero integers and null
    /// references.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.RpgUiEquipment.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (ItemPackage != null) {
        output.WriteMessageArray(2, ItemPackage);
      }
      if (CurrentSelectItemKind != 0) {
        output.WriteInt32(3, CurrentSelectItemKind);
      }
      if (CurrentSelectCharaId != 0) {
        output.WriteInt32(4, CurrentSelectCharaId);
      }
      if (CurrentSelectCount != 0) {
        output.WriteInt32(5, CurrentSelectCount);
      }
      if (CurrentItemPackage != null) {
        output.WriteMessage(6, CurrentItemPackage);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    /// <summary>
    /// Example: Mode = Question (5), one ItemPackage element of 4 bytes and CurrentSelectCount = 2
    /// give 2 + (1 + 1 + 4) + 2 = 10, plus field 6 when CurrentItemPackage is non-null.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.RpgUiEquipment.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      if (ItemPackage != null) {
        // Summed per element, matching one tagged record per element in WriteTo; an empty list
        // adds 0.
        foreach (Msg.ItemSelectInfoPackage i in ItemPackage) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, i);
        }
      }
      if (CurrentSelectItemKind != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, CurrentSelectItemKind);
      }
      if (CurrentSelectCharaId != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, CurrentSelectCharaId);
      }
      if (CurrentSelectCount != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, CurrentSelectCount);
      }
      if (CurrentItemPackage != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, CurrentItemPackage);
      }
      return size;
    }
    #endregion

  }

}
