/*
 * Holds difficulty-selection state as a protocol buffer message of two enums. Mode is the screen's
 * step, and Type selects one of two flows. MergeFrom reads tag 8 into Mode and tag 16 into Type
 * and skips unknown fields. WriteTo and CalcSerializedSize omit either field while it equals its
 * zero value. IsMain tests Mode, IsTitleSequence and IsTrialPreparation test Type, and the two
 * combined properties require both conditions.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  public sealed class DifficultySelect : pb::Message, IInputProto, IStateMachineProto {
    public DifficultySelect.Types.Mode Mode;
    public DifficultySelect.Types.Type Type;

    public DifficultySelect() {
    }
    private static readonly DifficultySelect defaultInstance = new DifficultySelect();
    /// <summary>
    /// Constructor
    /// </summary>
    public static DifficultySelect CreateInstance() {
      var result = new DifficultySelect();
      result.Finish();
      return result;
    }

    /// <summary>
    /// Create empty GeneratedMessage
    /// </summary>
    public static DifficultySelect CreateEmpty() {
      return new DifficultySelect();
    }

    /// <summary>
    /// Default instance for initialization or null comparison
    /// </summary>
    public static DifficultySelect DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #region Parse From Methods
    public static DifficultySelect ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DifficultySelect ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DifficultySelect ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    #endregion

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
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
            input.ReadEnum(ref Type);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // Both enums fit in a one-byte varint, so a full message is at most 4 bytes. For example,
      // Mode EStatusRun (5) with Type 1 gives 2 + 2.
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, (object) Mode);
      }
      if (Type != Types.Type.EDifficultyModeProgress) {
        output.WriteEnum(2, (int) Type, (object) Type);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Type != Types.Type.EDifficultyModeProgress) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Type);
      }
      return size;
    }

    public bool IsActive {
      // This is a half-open range, EStatusStart (3) through EStatusEndWait (7). EStatusEnd (8) is
      // excluded, unlike ChapterSelect, where the end state still counts as active.
      get { return Mode >= Types.Mode.EStatusStart && Mode < Types.Mode.EStatusEnd; }
    }

    public bool IsMain {
      get { return Mode == Types.Mode.EStatusRun; }
    }

    public bool IsTitleSequence {
      // EDifficultyModeProgress is the zero default, so a freshly created or unset message counts
      // as the title sequence.
      get { return Type == Types.Type.EDifficultyModeProgress; }
    }

    public bool IsTrialPreparation {
      // EDifficultyModeMax (2) matches neither this property nor IsTitleSequence.
      get { return Type == Types.Type.EDifficultyModeTrialPreparation; }
    }

    public bool IsTitleSequenceMain {
      // For example, Mode 5 with Type 0 is true here and false for IsTrialPreparationMain.
      get { return IsMain && IsTitleSequence; }
    }

    public bool IsTrialPreparationMain {
      get { return IsMain && IsTrialPreparation; }
    }

    #region Nested types
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusWaitLoad = 1,
        EStatusOpenWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusRun = 5,
        EStatusEndStart = 6,
        EStatusEndWait = 7,
        EStatusEnd = 8,
      }
      
      public enum Type {
        EDifficultyModeProgress = 0,
        EDifficultyModeTrialPreparation = 1,
        EDifficultyModeMax = 2,
      }
      
    }
    #endregion
    
  }
}

#endregion Designer generated code
