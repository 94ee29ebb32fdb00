/*
 * Defines the protocol-buffer message for a trial preparation screen. It carries an active flag, a
 * state Mode, the current CursorType and two nested messages for difficulty selection and
 * skill-set UI. MergeFrom reads the five fields by tag, and WriteTo writes them in field order,
 * skipping false and zero scalars. SerializedSize mirrors those skip rules.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
namespace Msg {
  #region Messages
  public sealed class TrialPreparation : pb::Message {
    #region Fields
    /// <summary>
    /// Unlike the other messages, IsActive here is a stored field (field 1), not a value derived
    /// from Mode. This class does not implement IStateMachineProto.
    /// </summary>
    public bool IsActive;
    public global::Msg.TrialPreparation.Types.Mode Mode;
    public global::Msg.TrialPreparation.Types.CursorType CursorType;
    /// <summary>
    /// Both nested messages start non-null, so WriteTo emits fields 4 and 5 even when they hold
    /// nothing.
    /// </summary>
    public global::Msg.DifficultySelect DifficultySelect = new global::Msg.DifficultySelect();
    public global::Msg.SkillSetUi SkillSetUi = new global::Msg.SkillSetUi();
    #endregion

    #region Constructors
    public TrialPreparation() { }
    #endregion

    #region Object methods
    public static TrialPreparation CreateInstance() {
      var obj = new TrialPreparation();
      obj.Finish();
      return obj;
    }

    public static TrialPreparation CreateEmpty() {
      return new TrialPreparation();
    }

    public static TrialPreparation DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #endregion

    #region Messages functions
    public static TrialPreparation ParseFrom(byte[] data) {
      var obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }
    public static TrialPreparation ParseFrom(global::System.IO.Stream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    public static TrialPreparation ParseFrom(pb::CodedInputStream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    /// <summary>
    /// Tag 8 is field 1 (bool varint). Tags 16 and 24 are the enums for fields 2 and 3. Tags 34 and
    /// 42 are length-delimited fields 4 and 5, for example 4&lt;&lt;3|2 = 34.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadBool(ref IsActive);
            break;
          case 16:
            input.ReadEnum<global::Msg.TrialPreparation.Types.Mode>(ref Mode);
            break;
          case 24:
            input.ReadEnum<global::Msg.TrialPreparation.Types.CursorType>(ref CursorType);
            break;
          case 34:
            // Merges into the existing nested instance rather than replacing it.
            input.ReadMessage(this.DifficultySelect);
            break;
          case 42:
            input.ReadMessage(this.SkillSetUi);
            break;
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
        }
      }
    }
    /// <summary>
    /// EStatusNone and ESelectCursorTypeSkillSet are both 0, so these defaults are never written
    /// and come back only through default values.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (IsActive) {
        output.WriteBool(1, IsActive);
      }
      if (Mode != 0) {
        output.WriteEnum(2, (int)Mode, Mode);
      }
      if (CursorType != 0) {
        output.WriteEnum(3, (int)CursorType, CursorType);
      }
      if (this.DifficultySelect != null) {
        output.WriteMessage(4, this.DifficultySelect);
      }
      if (this.SkillSetUi != null) {
        output.WriteMessage(5, this.SkillSetUi);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Uses the same checks as WriteTo, so that the size matches the written bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (IsActive) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, IsActive);
      }
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Mode);
      }
      if (CursorType != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(3, (int) CursorType);
      }
      if (this.DifficultySelect != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, this.DifficultySelect);
      }
      if (this.SkillSetUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, this.SkillSetUi);
      }
      return size;
    }
    #endregion

    #region Static variables
    private static readonly TrialPreparation defaultInstance = new TrialPreparation();
    #endregion

    #region Nested types
    public static class Types {
      /// <summary>
      /// ESelectCursorTypeMax is 4, the number of real cursor positions before it.
      /// </summary>
      public enum CursorType {
        ESelectCursorTypeSkillSet = 0,
        ESelectCursorTypeTechou = 1,
        ESelectCursorTypeDifficulty = 2,
        ESelectCursorTypeStart = 3,
        ESelectCursorTypeMax = 4,
      }
      /// <summary>
      /// Wire values for field 2. Renumbering them changes how stored or sent data is read.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFileLoad = 2,
        EStatusWaitFlashLoad = 3,
        EStatusStart = 4,
        EStatusStartWait = 5,
        EStatusMain = 6,
        EStatusMainEndWait = 7,
        EStatusSkill = 8,
        EStatusTechou = 9,
        EStatusDifficult = 10,
        EStatusCheckWindowWait = 11,
        EStatusCheckWindow = 12,
        EStatusKaiteiStart = 13,
        EStatusKaiteiWait = 14,
        EStatusKaiteiOutWait = 15,
        EStatusRestartStart = 16,
        EStatusRestartWait = 17,
        EStatusRestartOutWait = 18,
        EStatusEndStart = 19,
        EStatusEnd = 20,
      }
    }
    #endregion
  }
  #endregion
}

#endregion Designer generated code
