/*
 * Holds a state snapshot made of one Mode enum, three flags and a nested HelpManager message, and
 * converts it to and from the protocol buffer wire format. ParseFrom builds an instance with
 * CreateInstance and fills it through MergeFrom, which dispatches on each tag. WriteTo and
 * CalcSerializedSize emit or count the same fields under the same conditions, so a field holding
 * its default value costs no bytes. IsActive and IsMain derive their checks from Mode alone.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
namespace Msg {
  #region Messages
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "")]
  public sealed class Imagination : pb::Message, IInputProto, IStateMachineProto {
    public Imagination.Types.Mode Mode;
    public bool HaveUndoEnable;
    public bool DispQuestion;
    public bool CanSubmit;
    /// <summary>
    /// Created eagerly, so it is non-null unless a caller assigns null, and field 6 is therefore
    /// written even when the nested message carries no data.
    /// </summary>
    public global::Msg.HelpManager HelpFlashManager = new HelpManager();

    public Imagination() {
    }

    /// <summary>
    /// Finish is empty here, so the result matches CreateEmpty today; every ParseFrom overload
    /// starts from this path.
    /// </summary>
    public static Imagination CreateInstance() {
      Imagination result = new Imagination();
      result.Finish();
      return result;
    }

    public static Imagination CreateEmpty() {
      return new Imagination();
    }

    /// <summary>
    /// The returned object is shared and its fields are public and writable, so a change made
    /// through it is seen by every caller of DefaultInstance.
    /// </summary>
    public static Imagination DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static Imagination ParseFrom(byte[] data) {
      Imagination result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static Imagination ParseFrom(global::System.IO.Stream input) {
      Imagination result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static Imagination ParseFrom(pb::CodedInputStream input) {
      Imagination result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Each tag is (field number &lt;&lt; 3) | wire type: 8, 16, 24 and 32 are fields 1 to 4 as
    /// varints, and 50 is field 6 length-delimited (6 &lt;&lt; 3 = 48, plus 2). A tag of 0 throws,
    /// unknown tags are skipped, and an end-group tag ends the read. Fields absent from the input
    /// keep their current values, so this merges rather than resets.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            input.ReadEnum<Imagination.Types.Mode>(ref Mode);
            break;
          case 16:
            input.ReadBool(ref HaveUndoEnable);
            break;
          case 24:
            input.ReadBool(ref DispQuestion);
            break;
          case 32:
            input.ReadBool(ref CanSubmit);
            break;
          case 50:
            // Reads into the existing HelpFlashManager, merging with what it already holds instead
            // of replacing the object.
            input.ReadMessage(HelpFlashManager);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // Must stay in step with CalcSerializedSize, because when this message is nested that size
      // becomes its length prefix, and a field written here but not counted there would misalign
      // the bytes that follow.
      if (Mode != Imagination.Types.Mode.EStatusBoot) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (HaveUndoEnable != false) {
        output.WriteBool(2, HaveUndoEnable);
      }
      if (DispQuestion != false) {
        output.WriteBool(3, DispQuestion);
      }
      if (CanSubmit != false) {
        output.WriteBool(4, CanSubmit);
      }
      if (HelpFlashManager != null) {
        output.WriteMessage(6, HelpFlashManager);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Imagination.Types.Mode.EStatusBoot) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (HaveUndoEnable != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, HaveUndoEnable);
      }
      if (DispQuestion != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, DispQuestion);
      }
      if (CanSubmit != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(4, CanSubmit);
      }
      if (HelpFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, HelpFlashManager);
      }
      return size;
    }

    /// <summary>
    /// True only for values 1 to 16; EStatusBoot (0), EStatusGameEnd (17), EStatusDestroy (18) and
    /// EStatusExit (19) give false.
    /// </summary>
    public bool IsActive => Mode > Types.Mode.EStatusBoot && Mode < Types.Mode.EStatusGameEnd;

    /// <summary>
    /// True only for EStatusPlaying (5) and EStatusConcentration (7); EStatusHelp (8), for example,
    /// is active by IsActive but not main.
    /// </summary>
    public bool IsMain => Mode == Types.Mode.EStatusPlaying || Mode == Types.Mode.EStatusConcentration;

    private static readonly Imagination defaultInstance = new Imagination();

    #region Nested types
    public static class Types {
      public enum Mode {
        EStatusBoot = 0,
        EStatusLoading = 1,
        EStatusGameStart = 2,
        EStatusRollerOperation = 3,
        EStatusPlayStart = 4,
        EStatusPlaying = 5,
        EStatusMonokuma = 6,
        EStatusConcentration = 7,
        EStatusHelp = 8,
        EStatusSucceed = 9,
        EStatusResultIn = 10,
        EStatusResultOut = 11,
        EStatusResultAfter = 12,
        EStatusKai = 13,
        EStatusCapture = 14,
        EStatusTimeUp = 15,
        EStatusGameOver = 16,
        EStatusGameEnd = 17,
        EStatusDestroy = 18,
        EStatusExit = 19,
      }

      public enum OperationMode {
        EOperationModePad = 0,
        EOperationModeTouch = 1,
      }

    }
    #endregion
  }
  #endregion
  
}

#endregion Designer generated code
