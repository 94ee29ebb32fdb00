/*
 * Carries two enum states, boolean flags, integer ids, nested messages, lists of repeated messages
 * and text messages, and moves them to and from the protocol buffer wire format. The constructor
 * pre-creates every nested message and list, and MergeFrom reads tagged fields into those existing
 * objects. WriteTo and CalcSerializedSize walk the same 22 field numbers in the same order with
 * the same skip rules. A field added here has to be handled in all three methods with matching
 * numbers, or the reported size will not match the written bytes.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class RpgBaseCampStatusMenuUi : pb::Message {
    private static readonly RpgBaseCampStatusMenuUi defaultInstance = new RpgBaseCampStatusMenuUi();

    /// <summary>
    /// Every nested message and list starts non-null, so MergeFrom can read straight into them and
    /// callers can add to the lists without a null check. As a result, WriteTo emits fields 5, 6,
    /// 17, 20, 21 and 22 even when their contents are all default, unless a caller sets them to
    /// null.
    /// </summary>
    public RpgBaseCampStatusMenuUi() {
      RpgUIItemBag = new Msg.RpgUIItemBag();
      RpgUIEquipment = new Msg.RpgUiEquipment();
      FlashAnim = new System.Collections.Generic.List<Msg.FlashAnim>() { };
      DialogFlashAnim = new System.Collections.Generic.List<Msg.FlashAnim>() { };
      CharaPackageV3 = new System.Collections.Generic.List<Msg.CharaSelectInfo>() { };
      CharaPackage_1 = new System.Collections.Generic.List<Msg.CharaSelectInfo>() { };
      CharaPackage_2 = new System.Collections.Generic.List<Msg.CharaSelectInfo>() { };
      DialogDescription = new Msg.UnicodeString();
      DialogItembagConfirm = new Msg.UnicodeString();
      DialogItembagYes = new Msg.UnicodeString();
      DialogItembagNo = new Msg.UnicodeString();
    }

    /// <summary>
    /// Same as CreateEmpty plus a call to Finish, which does nothing here.
    /// </summary>
    public static RpgBaseCampStatusMenuUi CreateInstance() {
      RpgBaseCampStatusMenuUi obj = new RpgBaseCampStatusMenuUi();
      obj.Finish();
      return obj;
    }

    public static RpgBaseCampStatusMenuUi CreateEmpty() {
      return new RpgBaseCampStatusMenuUi();
    }

    public static RpgBaseCampStatusMenuUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// Each ParseFrom overload merges into a fresh CreateInstance object, so the nested objects and
    /// lists start empty and the repeated fields hold only what the input carries.
    /// </summary>
    public static RpgBaseCampStatusMenuUi ParseFrom(byte[] data) {
      RpgBaseCampStatusMenuUi obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static RpgBaseCampStatusMenuUi ParseFrom(global::System.IO.Stream input) {
      RpgBaseCampStatusMenuUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static RpgBaseCampStatusMenuUi ParseFrom(pb::CodedInputStream input) {
      RpgBaseCampStatusMenuUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    #region Nested types

    /// <summary>
    /// The numeric values of these enums are what travels on the wire, so changing a member's
    /// number changes the meaning of data already written.
    /// </summary>
    public static class Types {
      public enum Mode {
        StateNone = 0,
        StateLoad = 1,
        StateFadeIn = 2,
        StateTopIn = 3,
        StateTopBack = 4,
        StateTopWait = 5,
        StateTopOut = 6,
        StateFadeOut = 7,
        StateFadeOutSelect = 8,
        StateSkillEquipWait = 9,
        StateEquipInit = 10,
        StateEquip = 11,
        StateSkillInit = 12,
        StateSkill = 13,
        StateSkillNotCp = 14,
        StateSelectInit = 15,
        StateSelectFIn = 16,
        StateSelectIn = 17,
        StateSelectWait = 18,
        StateSelectWaitChara = 19,
        StateSelectOut = 20,
        StateSelectFOut = 21,
        StateSelectMsg = 22,
        StateSelectStatInit = 23,
        StateSelectStatIn = 24,
        StateSelectStatWait = 25,
        StateSelectStatOut = 26,
        StateSelectSkillEquipWait = 27,
        StateSelectEquipInit = 28,
        StateSelectEquip = 29,
        StateExitDungeonSelYnInit = 30,
        StateExitDungeonSelYn = 31,
        StateExit = 32,
        StateExitDungeon = 33,
        StateMax = 34,
      }

      /// <summary>
      /// Serialized as field 2, independent of Mode; its zero member StateSkillNone is the value
      /// left off the wire.
      /// </summary>
      public enum Skill {
        StateSkillNone = 0,
        StateSkillHealInit = 1,
        StateSkillHealWait = 2,
        StateSkillHealSelect = 3,
        StateSkillHealFail = 4,
        StateSkillHealSuc = 5,
        StateSkillHealAllInit = 6,
        StateSkillHealAllWait = 7,
        StateSkillHealAllSelect = 8,
        StateSkillHealAllFail = 9,
        StateSkillHealAllSuc = 10,
        StateSkillReviveInit = 11,
        StateSkillReviveWait = 12,
        StateSkillReviveSelect = 13,
        StateSkillReviveFail = 14,
        StateSkillReviveSuc = 15,
        StateSkillReviveAllInit = 16,
        StateSkillReviveAllWait = 17,
        StateSkillReviveAllSelect = 18,
        StateSkillReviveAllFail = 19,
        StateSkillReviveAllSuc = 20,
        StateSkillNoEncountInit = 21,
        StateSkillNoEncountMsg = 22,
        StateSkillNoEncountUseMsg = 23,
        StateSkillMax = 24,
      }

      public enum Flash {
        EFlashNone = 0,
        EFlashCharaSelectList = 1,
        EFlashCharaSelectListItem = 2,
        EFlashEquipmentSelectInfoList = 3,
        EFlashEquipmentSelectInfoListItem = 4,
        EFlashItemSelectInfoList = 5,
        EFlashItemSelectInfoListItem = 6,
        EFlashItemCreationSelectInfoList = 7,
        EFlashItemCreationSelectInfoListItem = 8,
        EFlashDialog = 9,
        EFlashDialogItem = 10,
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Field 1; StateNone (0) is the default and is never written.
    /// </summary>
    public RpgBaseCampStatusMenuUi.Types.Mode Mode;

    public RpgBaseCampStatusMenuUi.Types.Skill Skill;

    /// <summary>
    /// Fields 5 and 6. MergeFrom passes these existing objects to ReadMessage rather than creating
    /// new ones, so parsed data lands in the instances the constructor made.
    /// </summary>
    public Msg.RpgUIItemBag RpgUIItemBag;

    public Msg.RpgUiEquipment RpgUIEquipment;

    /// <summary>
    /// Fields 7 and 8, each element written as its own length-delimited record.
    /// </summary>
    public System.Collections.Generic.List<Msg.FlashAnim> FlashAnim;

    public System.Collections.Generic.List<Msg.FlashAnim> DialogFlashAnim;

    /// <summary>
    /// Fields 9, 10 and 11, filled element by element through CharaSelectInfo.CreateInstance during
    /// parsing.
    /// </summary>
    public System.Collections.Generic.List<Msg.CharaSelectInfo> CharaPackageV3;

    public System.Collections.Generic.List<Msg.CharaSelectInfo> CharaPackage_1;

    public System.Collections.Generic.List<Msg.CharaSelectInfo> CharaPackage_2;

    /// <summary>
    /// Fields 3 and 4; false is never written, so false and absent read back the same.
    /// </summary>
    public bool IsInDungeon;

    public bool SkillEquimentEnable;

    /// <summary>
    /// Fields 12 and 13, following the same false-is-omitted rule as the other flags.
    /// </summary>
    public bool CharaSelectHasCharaPackage_1;

    public bool CharaSelectHasCharaPackage_2;

    /// <summary>
    /// Fields 14 to 16. A zero id is never written, so 0 and absent are indistinguishable after a
    /// round trip.
    /// </summary>
    public int CharaSelectSelectId;

    public int EquipSelectSelectId;

    public int ItembagSelectSelectId;

    /// <summary>
    /// Field 17, a nested message written whenever non-null.
    /// </summary>
    public Msg.UnicodeString DialogDescription;

    /// <summary>
    /// Fields 18 and 19, both omitted at 0.
    /// </summary>
    public int DialogItembagItemId;

    public int DialogItembagItemkind;

    /// <summary>
    /// Fields 20 to 22, nested messages written whenever non-null.
    /// </summary>
    public Msg.UnicodeString DialogItembagConfirm;

    public Msg.UnicodeString DialogItembagYes;

    public Msg.UnicodeString DialogItembagNo;

    #endregion

    #region Message Members

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // Each tag packs field number and wire type as (field << 3) | type: varint fields use type 0
      // (field 3 gives 24), and single or repeated messages use type 2 (field 5 gives 42). Tag 0
      // is rejected, an end-group tag ends this message, and otherwise the loop runs until ReadTag
      // reports no more input.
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
            input.ReadEnum(ref Skill);
            break;
          }
          case 24: {
            input.ReadBool(ref IsInDungeon);
            break;
          }
          case 32: {
            input.ReadBool(ref SkillEquimentEnable);
            break;
          }
          // Merges into the existing nested object instead of replacing it, so its fields that are
          // absent from the input keep their current values.
          case 42: {
            input.ReadMessage(RpgUIItemBag);
            break;
          }
          case 50: {
            input.ReadMessage(RpgUIEquipment);
            break;
          }
          // The null guard recreates the list if a caller cleared it. Elements are built with
          // FlashAnim.CreateInstance and read into the existing list, so merging into an
          // already-filled object keeps the earlier entries.
          case 58: {
            if (FlashAnim == null) {
              FlashAnim = new System.Collections.Generic.List<Msg.FlashAnim>();
            }
            input.ReadMessageArray(tag, FlashAnim, global::Msg.FlashAnim.CreateInstance);
            break;
          }
          case 66: {
            if (DialogFlashAnim == null) {
              DialogFlashAnim = new System.Collections.Generic.List<Msg.FlashAnim>();
            }
            input.ReadMessageArray(tag, DialogFlashAnim, global::Msg.FlashAnim.CreateInstance);
            break;
          }
          case 74: {
            if (CharaPackageV3 == null) {
              CharaPackageV3 = new System.Collections.Generic.List<Msg.CharaSelectInfo>();
            }
            input.ReadMessageArray(tag, CharaPackageV3, global::Msg.CharaSelectInfo.CreateInstance);
            break;
          }
          case 82: {
            if (CharaPackage_1 == null) {
              CharaPackage_1 = new System.Collections.Generic.List<Msg.CharaSelectInfo>();
            }
            input.ReadMessageArray(tag, CharaPackage_1, global::Msg.CharaSelectInfo.CreateInstance);
            break;
          }
          case 90: {
            if (CharaPackage_2 == null) {
              CharaPackage_2 = new System.Collections.Generic.List<Msg.CharaSelectInfo>();
            }
            input.ReadMessageArray(tag, CharaPackage_2, global::Msg.CharaSelectInfo.CreateInstance);
            break;
          }
          case 96: {
            input.ReadBool(ref CharaSelectHasCharaPackage_1);
            break;
          }
          case 104: {
            input.ReadBool(ref CharaSelectHasCharaPackage_2);
            break;
          }
          case 112: {
            input.ReadInt32(ref CharaSelectSelectId);
            break;
          }
          case 120: {
            input.ReadInt32(ref EquipSelectSelectId);
            break;
          }
          // Field 16 is the first whose tag, 128, no longer fits in a single varint byte, so its
          // tag costs two bytes on the wire.
          case 128: {
            input.ReadInt32(ref ItembagSelectSelectId);
            break;
          }
          // 138 = 17 << 3 | 2, a length-delimited message merged into the existing
          // DialogDescription.
          case 138: {
            input.ReadMessage(DialogDescription);
            break;
          }
          case 144: {
            input.ReadInt32(ref DialogItembagItemId);
            break;
          }
          case 152: {
            input.ReadInt32(ref DialogItembagItemkind);
            break;
          }
          case 162: {
            input.ReadMessage(DialogItembagConfirm);
            break;
          }
          case 170: {
            input.ReadMessage(DialogItembagYes);
            break;
          }
          case 178: {
            input.ReadMessage(DialogItembagNo);
            break;
          }
          // Unknown field numbers are skipped rather than rejected, so input carrying extra fields
          // still parses, with those fields dropped.
          default: {
            input.SkipField();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Fields are written in ascending number order and only when non-default: enums at their zero
    /// member, bools at false, ints at 0 and null references are left out. For example, an object
    /// with only IsInDungeon = true and every reference field set to null writes 2 bytes, the tag
    /// 24 followed by 1.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.RpgBaseCampStatusMenuUi.Types.Mode.StateNone) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (Skill != global::Msg.RpgBaseCampStatusMenuUi.Types.Skill.StateSkillNone) {
        output.WriteEnum(2, (int)Skill, Skill);
      }
      if (IsInDungeon != false) {
        output.WriteBool(3, IsInDungeon);
      }
      if (SkillEquimentEnable != false) {
        output.WriteBool(4, SkillEquimentEnable);
      }
      if (RpgUIItemBag != null) {
        output.WriteMessage(5, RpgUIItemBag);
      }
      if (RpgUIEquipment != null) {
        output.WriteMessage(6, RpgUIEquipment);
      }
      // Each list element goes out as its own record tagged with the field number given here.
      if (FlashAnim != null) {
        output.WriteMessageArray(7, FlashAnim);
      }
      if (DialogFlashAnim != null) {
        output.WriteMessageArray(8, DialogFlashAnim);
      }
      if (CharaPackageV3 != null) {
        output.WriteMessageArray(9, CharaPackageV3);
      }
      if (CharaPackage_1 != null) {
        output.WriteMessageArray(10, CharaPackage_1);
      }
      if (CharaPackage_2 != null) {
        output.WriteMessageArray(11, CharaPackage_2);
      }
      if (CharaSelectHasCharaPackage_1 != false) {
        output.WriteBool(12, CharaSelectHasCharaPackage_1);
      }
      if (CharaSelectHasCharaPackage_2 != false) {
        output.WriteBool(13, CharaSelectHasCharaPackage_2);
      }
      if (CharaSelectSelectId != 0) {
        output.WriteInt32(14, CharaSelectSelectId);
      }
      if (EquipSelectSelectId != 0) {
        output.WriteInt32(15, EquipSelectSelectId);
      }
      if (ItembagSelectSelectId != 0) {
        output.WriteInt32(16, ItembagSelectSelectId);
      }
      // DialogDescription and the three dialog strings below are created by the constructor, so
      // they are written even when empty; only an explicit null drops them.
      if (DialogDescription != null) {
        output.WriteMessage(17, DialogDescription);
      }
      if (DialogItembagItemId != 0) {
        output.WriteInt32(18, DialogItembagItemId);
      }
      if (DialogItembagItemkind != 0) {
        output.WriteInt32(19, DialogItembagItemkind);
      }
      if (DialogItembagConfirm != null) {
        output.WriteMessage(20, DialogItembagConfirm);
      }
      if (DialogItembagYes != null) {
        output.WriteMessage(21, DialogItembagYes);
      }
      if (DialogItembagNo != null) {
        output.WriteMessage(22, DialogItembagNo);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    /// <summary>
    /// Must apply exactly the conditions and field numbers of WriteTo. An enclosing message uses
    /// this size as the length prefix for this message, and a mismatch would make that prefix
    /// disagree with the bytes WriteTo produces.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.RpgBaseCampStatusMenuUi.Types.Mode.StateNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      if (Skill != global::Msg.RpgBaseCampStatusMenuUi.Types.Skill.StateSkillNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int)Skill);
      }
      if (IsInDungeon != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, IsInDungeon);
      }
      if (SkillEquimentEnable != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(4, SkillEquimentEnable);
      }
      if (RpgUIItemBag != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, RpgUIItemBag);
      }
      if (RpgUIEquipment != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, RpgUIEquipment);
      }
      // Repeated messages are summed per element, each with its own tag and length prefix, and an
      // empty list adds nothing. For example, two FlashAnim entries of 3 bytes each cost 2 × (1
      // tag + 1 length + 3) = 10.
      if (FlashAnim != null) {
        foreach (Msg.FlashAnim i in FlashAnim) {
          size += pb::CodedOutputStream.ComputeMessageSize(7, i);
        }
      }
      if (DialogFlashAnim != null) {
        foreach (Msg.FlashAnim i in DialogFlashAnim) {
          size += pb::CodedOutputStream.ComputeMessageSize(8, i);
        }
      }
      if (CharaPackageV3 != null) {
        foreach (Msg.CharaSelectInfo i in CharaPackageV3) {
          size += pb::CodedOutputStream.ComputeMessageSize(9, i);
        }
      }
      if (CharaPackage_1 != null) {
        foreach (Msg.CharaSelectInfo i in CharaPackage_1) {
          size += pb::CodedOutputStream.ComputeMessageSize(10, i);
        }
      }
      if (CharaPackage_2 != null) {
        foreach (Msg.CharaSelectInfo i in CharaPackage_2) {
          size += pb::CodedOutputStream.ComputeMessageSize(11, i);
        }
      }
      if (CharaSelectHasCharaPackage_1 != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(12, CharaSelectHasCharaPackage_1);
      }
      if (CharaSelectHasCharaPackage_2 != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(13, CharaSelectHasCharaPackage_2);
      }
      // A negative int32 is sign-extended to a 10-byte varint, so CharaSelectSelectId = -1 costs 1
      // + 10 = 11 bytes.
      if (CharaSelectSelectId != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(14, CharaSelectSelectId);
      }
      if (EquipSelectSelectId != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(15, EquipSelectSelectId);
      }
      // Field 16's tag needs two bytes, so ItembagSelectSelectId = 5 costs 3 bytes, while
      // CharaSelectSelectId = 5 at field 14 costs 2.
      if (ItembagSelectSelectId != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(16, ItembagSelectSelectId);
      }
      if (DialogDescription != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(17, DialogDescription);
      }
      if (DialogItembagItemId != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(18, DialogItembagItemId);
      }
      if (DialogItembagItemkind != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(19, DialogItembagItemkind);
      }
      if (DialogItembagConfirm != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(20, DialogItembagConfirm);
      }
      if (DialogItembagYes != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(21, DialogItembagYes);
      }
      if (DialogItembagNo != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(22, DialogItembagNo);
      }
      return size;
    }
    #endregion
  }

}
