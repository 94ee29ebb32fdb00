/*
 * Carries one enum, Mode, for a battle command menu and converts it to and from protocol buffer
 * bytes. ParseFrom makes an object with CreateInstance and fills it through MergeFrom. WriteTo and
 * CalcSerializedSize both leave Mode out when it is None, so the reported size matches the bytes
 * written.
 */
namespace Msg {
  public sealed class RpgBattleCommandMenuUi : global::Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        None = 0,
        Process = 1,
      }

    }
    #region Properties
    public RpgBattleCommandMenuUi.Types.Mode Mode;
    #endregion

    public RpgBattleCommandMenuUi() {

    }

    #region Methods
    public static RpgBattleCommandMenuUi CreateInstance() {
      var _o_ = new RpgBattleCommandMenuUi();
      _o_.Finish();
      return _o_;
    }

    public static RpgBattleCommandMenuUi CreateEmpty() {
      return new RpgBattleCommandMenuUi();
    }

    /// <summary>
    /// Single object returned by DefaultInstance to every caller; Mode is a public field, so a
    /// change made through it is seen by all of them.
    /// </summary>
    private static readonly RpgBattleCommandMenuUi defaultInstance = new RpgBattleCommandMenuUi();
    public static RpgBattleCommandMenuUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgBattleCommandMenuUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgBattleCommandMenuUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgBattleCommandMenuUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      // A repeated field 1 overwrites Mode each time, so the last value read wins; when field 1 is
      // missing, Mode stays None.
      while (input.ReadTag(out tag)) {
      switch (tag) {
          case 0: {
            // Tag 0 holds no valid field number, so parsing stops with an exception.
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message when it is read as a nested group; any other
            // unknown tag is skipped.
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
      if (Mode != Msg.RpgBattleCommandMenuUi.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      // Example: Mode = Process costs one tag byte (8) and one value byte (1), 2 bytes in all;
      // None costs 0.
      if (Mode != Msg.RpgBattleCommandMenuUi.Types.Mode.None) {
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
