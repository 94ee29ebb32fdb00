/*
 * Holds the current step of a dungeon epilogue sequence as one enum, Mode, with values from None
 * (0) to Kisekae (12), and converts it to and from protocol buffer bytes. MergeFrom reads field 1
 * from tag 8 and skips other fields. WriteTo omits Mode when it is None, and CalcSerializedSize
 * mirrors that test. ParseFrom ties these together by merging input into a new instance.
 */
namespace Msg {
  public sealed class RpgDungeonEpilogueStateUi : global::Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Script = 2,
        WaitFadeIn = 3,
        Flash = 4,
        WaitFadeFlash = 5,
        EndFlash = 6,
        Message = 7,
        Save = 8,
        StartSave = 9,
        WaitSave = 10,
        Exit = 11,
        Kisekae = 12,
      }

    }
    #region Properties
    /// <summary>
    /// All values up to 12 stay under 128, so each is one varint byte.
    /// </summary>
    public RpgDungeonEpilogueStateUi.Types.Mode Mode;
    #endregion

    public RpgDungeonEpilogueStateUi() {

    }

    #region Methods
    public static RpgDungeonEpilogueStateUi CreateInstance() {
      var _o_ = new RpgDungeonEpilogueStateUi();
      // Finish is empty here, so this matches CreateEmpty.
      _o_.Finish();
      return _o_;
    }

    public static RpgDungeonEpilogueStateUi CreateEmpty() {
      return new RpgDungeonEpilogueStateUi();
    }

    private static readonly RpgDungeonEpilogueStateUi defaultInstance = new RpgDungeonEpilogueStateUi();
    public static RpgDungeonEpilogueStateUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgDungeonEpilogueStateUi ParseFrom(byte[] data) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(data);
      return _o_;
    }
    public static RpgDungeonEpilogueStateUi ParseFrom(global::System.IO.Stream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public static RpgDungeonEpilogueStateUi ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      var _o_ = CreateInstance();
      _o_.MergeFrom(input);
      return _o_;
    }
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
      switch (tag) {
          // A zero tag has no field number, so the parse fails here instead of accepting it.
          case 0: {
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              // End-group tag: this message was read as a group and ends now.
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
      if (Mode != Msg.RpgDungeonEpilogueStateUi.Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }
    
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Msg.RpgDungeonEpilogueStateUi.Types.Mode.None) {
        // Example: Kisekae (12) gives tag byte 8 and value byte 12, 2 bytes in all; None gives 0.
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
