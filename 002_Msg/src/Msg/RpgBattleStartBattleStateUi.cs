/*
 * Carries the current step of a battle-start sequence as one enum, Mode, and converts it to and
 * from protocol buffer bytes. StateStart (0) is the default, so it is never written, and it is
 * what MergeFrom leaves when field 1 is absent. ParseFrom creates an object through CreateInstance
 * and merges the input into it. WriteTo and CalcSerializedSize share the StateStart test, so the
 * size matches the output.
 */
namespace Msg {
  public sealed class RpgBattleStartBattleStateUi : global::Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        StateStart = 0,
        StateLoadWait = 1,
        StateStartEffect = 2,
        StateFlashWait = 3,
        StateKeyInputWait = 4,
        StateEnd = 5,
      }

    }
    #region Properties
    /// <summary>
    /// Values 0 to 5 each encode as a single varint byte.
    /// </summary>
    public RpgBattleStartBattleStateUi.Types.Mode Mode;
    #endregion

    public RpgBattleStartBattleStateUi() {

    }

    #region Methods
    public static RpgBattleStartBattleStateUi CreateInstance() {
      var _o_ = new RpgBattleStartBattleStateUi();
      _o_.Finish();
      return _o_;
    }

    public static RpgBattleStartBattleStateUi CreateEmpty() {
      return new RpgBattleStartBattleStateUi();
    }

    /// <summary>
    /// Every caller of DefaultInstance receives this one object, and its Mode field is public and
    /// writable.
    /// </summary>
    private static readonly RpgBattleStartBattleStateUi defaultInstance = new RpgBattleStartBattleStateUi();
    public static RpgBattleStartBattleStateUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgBattleStartBattleStateUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgBattleStartBattleStateUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgBattleStartBattleStateUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
      // Tag 8 is field 1 with varint wire type; a repeated field 1 replaces the earlier value, and
      // tag 0 aborts the parse.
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
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Msg.RpgBattleStartBattleStateUi.Types.Mode.StateStart) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Msg.RpgBattleStartBattleStateUi.Types.Mode.StateStart) {
        // Example: StateKeyInputWait (4) adds tag byte 8 and value byte 4, 2 bytes; StateStart
        // adds 0.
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
