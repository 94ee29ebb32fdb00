/*
 * Carries a single Mode enum for a party selection menu and moves it to and from protocol buffer
 * bytes. ParseFrom creates an object with CreateInstance and hands the input to MergeFrom. WriteTo
 * emits field 1 only when Mode is not None, and CalcSerializedSize applies that same test so its
 * count matches.
 */
namespace Msg {
  public sealed class RpgBattlePartySelectMenuUi : global::Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        None = 0,
        Process = 1,
      }

    }
    #region Properties
    /// <summary>
    /// Left at None when the input has no field 1; None is also the value that writes nothing.
    /// </summary>
    public RpgBattlePartySelectMenuUi.Types.Mode Mode;
    #endregion

    public RpgBattlePartySelectMenuUi() {

    }

    #region Methods
    public static RpgBattlePartySelectMenuUi CreateInstance() {
      var _o_ = new RpgBattlePartySelectMenuUi();
      _o_.Finish();
      return _o_;
    }

    public static RpgBattlePartySelectMenuUi CreateEmpty() {
      return new RpgBattlePartySelectMenuUi();
    }

    /// <summary>
    /// One object handed to every DefaultInstance caller, so edits to its Mode reach them all.
    /// </summary>
    private static readonly RpgBattlePartySelectMenuUi defaultInstance = new RpgBattlePartySelectMenuUi();
    public static RpgBattlePartySelectMenuUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgBattlePartySelectMenuUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgBattlePartySelectMenuUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgBattlePartySelectMenuUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns false at the end of input; tag 8 is field 1 as a varint, and a
      // later copy replaces an earlier one.
      while (input.ReadTag(out tag)) {
      switch (tag) {
          case 0: {
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            // Unknown fields are stepped over, so input carrying other fields still parses.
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
      if (Mode != Msg.RpgBattlePartySelectMenuUi.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Msg.RpgBattlePartySelectMenuUi.Types.Mode.None) {
        // Example: Process (1) takes one tag byte plus one value byte, 2 bytes; None takes 0.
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
