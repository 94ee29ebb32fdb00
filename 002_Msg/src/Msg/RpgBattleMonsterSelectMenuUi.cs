/*
 * Carries two enums for a monster selection menu, Mode as field 1 and MosterSelectType as field 2,
 * and converts them to and from protocol buffer bytes. Each field is left out of the output when
 * it holds its zero value (None, ReturnToInputBattleCommand), and MergeFrom leaves such a field at
 * that zero value. WriteTo and CalcSerializedSize test the same conditions in the same order, so
 * the size matches the bytes written.
 */
namespace Msg {
  public sealed class RpgBattleMonsterSelectMenuUi : global::Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        None = 0,
        Process = 1,
      }
      public enum MosterSelectType {
        ReturnToInputBattleCommand = 0,
        ReturnToSkillSelectMenu = 1,
      }

    }
    #region Properties
    public RpgBattleMonsterSelectMenuUi.Types.Mode Mode;
    public RpgBattleMonsterSelectMenuUi.Types.MosterSelectType MosterSelectType;
    #endregion

    public RpgBattleMonsterSelectMenuUi() {

    }

    #region Methods
    public static RpgBattleMonsterSelectMenuUi CreateInstance() {
      var _o_ = new RpgBattleMonsterSelectMenuUi();
      _o_.Finish();
      return _o_;
    }

    public static RpgBattleMonsterSelectMenuUi CreateEmpty() {
      return new RpgBattleMonsterSelectMenuUi();
    }

    /// <summary>
    /// Shared by every DefaultInstance reader; its public fields can be changed by any of them.
    /// </summary>
    private static readonly RpgBattleMonsterSelectMenuUi defaultInstance = new RpgBattleMonsterSelectMenuUi();
    public static RpgBattleMonsterSelectMenuUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgBattleMonsterSelectMenuUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgBattleMonsterSelectMenuUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgBattleMonsterSelectMenuUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
      // Case order inside the switch does not matter; default only handles tags not matched by 0,
      // 8 or 16.
      switch (tag) {
          case 0: {
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            // Tag 16 is field 2 shifted left three bits with varint wire type 0, that is 2 << 3 =
            // 16.
            input.ReadEnum(ref MosterSelectType);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Msg.RpgBattleMonsterSelectMenuUi.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (MosterSelectType != Msg.RpgBattleMonsterSelectMenuUi.Types.MosterSelectType.ReturnToInputBattleCommand) {
        // Written after field 1 so fields appear in ascending number order.
        output.WriteEnum(2, (int)MosterSelectType, MosterSelectType);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Msg.RpgBattleMonsterSelectMenuUi.Types.Mode.None) {
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      if (MosterSelectType != Msg.RpgBattleMonsterSelectMenuUi.Types.MosterSelectType.ReturnToInputBattleCommand) {
        // Example: Mode = Process and MosterSelectType = ReturnToSkillSelectMenu give 2 + 2 = 4
        // bytes; both at zero give an empty message of 0 bytes.
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(2, (int)MosterSelectType);
      }
      return size_;
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    #endregion

  }
  
}
