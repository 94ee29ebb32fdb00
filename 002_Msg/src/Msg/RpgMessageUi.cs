/*
 * Tracks the step of a message window as one Mode enum, from None through Close, and converts it
 * to and from protocol buffer bytes. It also exposes IsActive, derived from that step. Parsing
 * runs ParseFrom, CreateInstance, then MergeFrom on tag 8. WriteTo and CalcSerializedSize both
 * leave Mode out when it is None.
 */
namespace Msg {
  public sealed class RpgMessageUi : global::Google.ProtocolBuffers.Message, IStateMachineProto {
    public static class Types {
      public enum Mode {
        None = 0,
        Open = 1,
        ProcessMessage = 2,
        WaitInCursor = 3,
        ButtonWait = 4,
        WaitInChoice = 5,
        ProcessChoice = 6,
        WaitFocus = 7,
        Close = 8,
      }

    }
    #region Properties
    /// <summary>
    /// Values 0 to 8 each take one varint byte; None (0) writes no bytes at all.
    /// </summary>
    public RpgMessageUi.Types.Mode Mode;
    #endregion

    public RpgMessageUi() {

    }

    #region Methods
    public static RpgMessageUi CreateInstance() {
      var _o_ = new RpgMessageUi();
      _o_.Finish();
      return _o_;
    }

    public static RpgMessageUi CreateEmpty() {
      return new RpgMessageUi();
    }

    /// <summary>
    /// Shared by all DefaultInstance callers; a write to its Mode reaches every one of them.
    /// </summary>
    private static readonly RpgMessageUi defaultInstance = new RpgMessageUi();
    public static RpgMessageUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgMessageUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgMessageUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgMessageUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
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
            // A repeated field 1 overwrites Mode, so the last value read wins.
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Msg.RpgMessageUi.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Msg.RpgMessageUi.Types.Mode.None) {
        // Example: Close (8) gives 2 bytes, tag 8 then value 8.
        size_ += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      return size_;
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    /// <summary>
    /// Compares the numeric value, so the result depends on the enum order: None (0) and Open (1)
    /// give false, and ProcessMessage (2) through Close (8) give true. For example, WaitFocus (7)
    /// counts as active.
    /// </summary>
    public bool IsActive {
      get {
        return (int) Mode >= 2;
      }
    }
    #endregion

  }
  
}
