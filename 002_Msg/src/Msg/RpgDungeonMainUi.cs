/*
 * Bundles the state of a dungeon screen into one protocol buffer message: a Mode enum as field 1
 * and three sub-messages for the command-input, walk and epilogue states as fields 2 to 4.
 * MergeFrom dispatches by tag and reads each sub-message into the object already held in its
 * field. WriteTo and CalcSerializedSize walk the fields in the same order with the same
 * conditions, so the size matches the output.
 */
namespace Msg {
  public sealed class RpgDungeonMainUi : global::Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        None = 0,
        Process = 1,
      }

    }
    #region Properties
    public RpgDungeonMainUi.Types.Mode Mode;
    /// <summary>
    /// Each sub-message field starts as a new object, so after construction none is null and all
    /// three are written.
    /// </summary>
    public Msg.RpgDungeonInputCommandStateUi InputCommandState = new RpgDungeonInputCommandStateUi();
    public Msg.RpgDungeonWalkStateUi WalkState = new RpgDungeonWalkStateUi();
    public Msg.RpgDungeonEpilogueStateUi EpilogueState = new RpgDungeonEpilogueStateUi();
    #endregion

    public RpgDungeonMainUi() {

    }

    #region Methods
    public static RpgDungeonMainUi CreateInstance() {
      var _o_ = new RpgDungeonMainUi();
      _o_.Finish();
      return _o_;
    }

    public static RpgDungeonMainUi CreateEmpty() {
      return new RpgDungeonMainUi();
    }

    /// <summary>
    /// Shared object; its sub-message fields are public and hold objects that can be modified, so
    /// changing them changes what every DefaultInstance caller sees.
    /// </summary>
    private static readonly RpgDungeonMainUi defaultInstance = new RpgDungeonMainUi();
    public static RpgDungeonMainUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgDungeonMainUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgDungeonMainUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgDungeonMainUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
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
          // Tag 18 is field 2 with wire type 2 (length-delimited): 2 << 3 | 2 = 18. Tags 26 and 34
          // follow the same rule for fields 3 and 4.
          case 18: {
            // Reads into the existing InputCommandState object rather than assigning a new one.
            input.ReadMessage(InputCommandState);
            break;
          }
          case 26: {
            input.ReadMessage(WalkState);
            break;
          }
          case 34: {
            input.ReadMessage(EpilogueState);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Msg.RpgDungeonMainUi.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      // Sub-messages are written whenever they are non-null, even when they hold only defaults,
      // unlike Mode, which is skipped at None.
      if (InputCommandState != null) {
        output.WriteMessage(2, InputCommandState);
      }
      if (WalkState != null) {
        output.WriteMessage(3, WalkState);
      }
      if (EpilogueState != null) {
        output.WriteMessage(4, EpilogueState);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Msg.RpgDungeonMainUi.Types.Mode.None) {
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      if (InputCommandState != null) {
        // ComputeMessageSize counts the tag, the length prefix and the sub-message's own
        // SerializedSize.
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, InputCommandState);
      }
      if (WalkState != null) {
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, WalkState);
      }
      if (EpilogueState != null) {
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, EpilogueState);
      }
      // Example: a fresh object has three empty sub-messages at 2 bytes each (tag plus zero
      // length), 6 bytes in all; setting Mode = Process adds 2, giving 8.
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
