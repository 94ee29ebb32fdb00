/*
 * Encodes battle UI state as a protobuf-style message: a Mode value plus seven nested UI messages
 * carried as fields 2 through 8. ParseFrom starts from a fresh instance, and MergeFrom sends each
 * tag to its field, reading nested payloads into the objects the fields already hold. WriteTo
 * emits fields in number order and CalcSerializedSize totals the same fields under the same
 * conditions. A field added or renumbered in one of MergeFrom, WriteTo and CalcSerializedSize must
 * change in all three.
 */
namespace Msg {
  public sealed class RpgBattleMainUi : Google.ProtocolBuffers.Message {
    #region 構築
    public RpgBattleMainUi() {}
    #endregion
    #region 既定値
    /// <summary>
    /// DefaultInstance returns this one object to every caller. Its nested UI objects are public
    /// and mutable, so edits made through it are shared.
    /// </summary>
    private static readonly RpgBattleMainUi defaultInstance = new RpgBattleMainUi();
    public static RpgBattleMainUi CreateInstance() {
      RpgBattleMainUi buildResult_ = new RpgBattleMainUi();
      buildResult_.Finish();
      return buildResult_;
    }
    public static RpgBattleMainUi CreateEmpty() {
      return new RpgBattleMainUi();
    }
    public static RpgBattleMainUi DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion
    #region シリアル化
    public static RpgBattleMainUi ParseFrom(byte[] data) {
      RpgBattleMainUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(data);
      return buildResult_;
    }
    public static RpgBattleMainUi ParseFrom(global::System.IO.Stream input) {
      RpgBattleMainUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }
    public static RpgBattleMainUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgBattleMainUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag_ = 0;
      while (input.ReadTag(ref tag_)) {
      // Each tag is field number * 8 + wire type. 8 is field 1 as a varint. 18, 26, 34 and so on
      // up to 66 are fields 2 to 8 as length-delimited messages; for example, 18 = 2 * 8 + 2.
      switch (tag_) {
        case 0: {
          throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
        }
        default: {
          if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag_)) {
            return;
          }
          input.SkipField();
          break;
        }
        case 8: {
          input.ReadEnum(ref Mode);
          break;
        }
        case 18: {
          // The field reference is not reassigned; the payload is read into the object the field
          // already holds. RpgBattlePartyCommandMenuUi.MergeFrom only overwrites the values its
          // tags carry, so a second field-2 entry changes just those values.
          input.ReadMessage(PartyCommandMenuUi);
          break;
        }
        case 26: {
          input.ReadMessage(BattleCommandMenuUi);
          break;
        }
        case 34: {
          input.ReadMessage(MonsterSelectMenuUi);
          break;
        }
        case 42: {
          input.ReadMessage(SkillSelectMenuUi);
          break;
        }
        case 50: {
          input.ReadMessage(PartySelectMenuUi);
          break;
        }
        case 58: {
          input.ReadMessage(StartBattleStateUi);
          break;
        }
        case 66: {
          input.ReadMessage(EndBattleStateUi);
          break;
        }
      }
      }
    }
    #endregion

    #region プロパティ
    public RpgBattleMainUi.Types.Mode Mode = RpgBattleMainUi.Types.Mode.None;
    /// <summary>
    /// Every nested field starts as a new object, so WriteTo emits all seven unless a field is set
    /// to null. Null is the only way to leave one off the wire.
    /// </summary>
    public RpgBattlePartyCommandMenuUi PartyCommandMenuUi = new RpgBattlePartyCommandMenuUi();
    public  RpgBattleCommandMenuUi BattleCommandMenuUi = new RpgBattleCommandMenuUi();
    public  RpgBattleMonsterSelectMenuUi MonsterSelectMenuUi = new  RpgBattleMonsterSelectMenuUi();
    public  RpgBattleSkillSelectMenuUi SkillSelectMenuUi = new  RpgBattleSkillSelectMenuUi();
    public  RpgBattlePartySelectMenuUi PartySelectMenuUi = new  RpgBattlePartySelectMenuUi();
    public  RpgBattleStartBattleStateUi StartBattleStateUi = new  RpgBattleStartBattleStateUi();
    public  RpgBattleEndBattleStateUi EndBattleStateUi = new  RpgBattleEndBattleStateUi();
    #endregion

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // PartyCommandMenuUi in its default state serializes to 0 bytes. Writing it here still costs
      // 2 bytes: tag 18 plus a zero length byte.
      if (PartyCommandMenuUi != null) {
        output.WriteMessage(2, (Google.ProtocolBuffers.Message) PartyCommandMenuUi);
      }
      if (BattleCommandMenuUi != null) {
        output.WriteMessage(3, (Google.ProtocolBuffers.Message) BattleCommandMenuUi);
      }
      if (MonsterSelectMenuUi != null) {
        output.WriteMessage(4, (Google.ProtocolBuffers.Message) MonsterSelectMenuUi);
      }
      if (SkillSelectMenuUi != null) {
        output.WriteMessage(5, (Google.ProtocolBuffers.Message) SkillSelectMenuUi);
      }
      if (PartySelectMenuUi != null) {
        output.WriteMessage(6, (Google.ProtocolBuffers.Message) PartySelectMenuUi);
      }
      if (StartBattleStateUi != null) {
        output.WriteMessage(7, (Google.ProtocolBuffers.Message) StartBattleStateUi);
      }
      if (EndBattleStateUi != null) {
        output.WriteMessage(8, (Google.ProtocolBuffers.Message) EndBattleStateUi);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Runs fresh on each SerializedSize read with no caching. It recurses into every non-null
    /// nested message, so the cost grows with the whole tree.
    /// </summary>
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Types.Mode.None) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (PartyCommandMenuUi != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, (Google.ProtocolBuffers.Message) PartyCommandMenuUi);
      }
      if (BattleCommandMenuUi != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, (Google.ProtocolBuffers.Message) BattleCommandMenuUi);
      }
      if (MonsterSelectMenuUi != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, (Google.ProtocolBuffers.Message) MonsterSelectMenuUi);
      }
      if (SkillSelectMenuUi != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, (Google.ProtocolBuffers.Message) SkillSelectMenuUi);
      }
      if (PartySelectMenuUi != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, (Google.ProtocolBuffers.Message) PartySelectMenuUi);
      }
      if (StartBattleStateUi != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, (Google.ProtocolBuffers.Message) StartBattleStateUi);
      }
      if (EndBattleStateUi != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(8, (Google.ProtocolBuffers.Message) EndBattleStateUi);
      }
      return size_;
    }

    #region 外部型定義
    public static class Types {
      public enum Mode {
        None = 0,
        Process = 1,
      }
    }
    #endregion
  }
}
