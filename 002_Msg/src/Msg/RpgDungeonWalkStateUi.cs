/*
 * Carries one Mode enum for a dungeon walking state, stored as field 3 of RpgDungeonMainUi, and
 * converts it to and from protocol buffer bytes. ParseFrom runs CreateInstance and then MergeFrom,
 * which sets Mode from tag 8 and skips unknown fields. WriteTo writes Mode only when it is not
 * None, and CalcSerializedSize counts under the same test.
 */
namespace Msg {
  public sealed class RpgDungeonWalkStateUi : global::Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        None = 0,
        Process = 1,
      }

    }
    #region Properties
    /// <summary>
    /// Starts at None, the value that writes nothing and that remains after parsing input without
    /// field 1.
    /// </summary>
    public RpgDungeonWalkStateUi.Types.Mode Mode;
    #endregion

    public RpgDungeonWalkStateUi() {

    }

    #region Methods
    public static RpgDungeonWalkStateUi CreateInstance() {
      var _o_ = new RpgDungeonWalkStateUi();
      // Finish has no body in this class, so CreateInstance and CreateEmpty give the same state.
      _o_.Finish();
      return _o_;
    }

    public static RpgDungeonWalkStateUi CreateEmpty() {
      return new RpgDungeonWalkStateUi();
    }

    private static readonly RpgDungeonWalkStateUi defaultInstance = new RpgDungeonWalkStateUi();
    public static RpgDungeonWalkStateUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgDungeonWalkStateUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgDungeonWalkStateUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgDungeonWalkStateUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
      switch (tag) {
          case 0: {
            // Tag 0 cannot name a field, so parsing fails with an exception.
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              // An end-group tag means this message was read as a group and is complete.
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Msg.RpgDungeonWalkStateUi.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Msg.RpgDungeonWalkStateUi.Types.Mode.None) {
        // Example: Process gives tag byte 8 plus value byte 1, 2 bytes; None gives 0.
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)Mode);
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
