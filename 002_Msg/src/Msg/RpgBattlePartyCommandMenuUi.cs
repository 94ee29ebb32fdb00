/*
 * Holds a Mode value and a bool flag, SelectAutoModeEmable, as protobuf fields 1 and 2. MergeFrom
 * reads tag 8 into Mode and tag 16 into the flag and skips other tags. WriteTo and
 * CalcSerializedSize omit each field while it holds its default, so an untouched instance encodes
 * to nothing.
 */
namespace Msg {
  public sealed class RpgBattlePartyCommandMenuUi : Google.ProtocolBuffers.Message {
    #region 構築
    public RpgBattlePartyCommandMenuUi() {}
    #endregion
    #region 既定値
    private static readonly RpgBattlePartyCommandMenuUi defaultInstance = new RpgBattlePartyCommandMenuUi();
    public static RpgBattlePartyCommandMenuUi CreateInstance() {
      RpgBattlePartyCommandMenuUi buildResult_ = new RpgBattlePartyCommandMenuUi();
      buildResult_.Finish();
      return buildResult_;
    }
    public static RpgBattlePartyCommandMenuUi CreateEmpty() {
      return new RpgBattlePartyCommandMenuUi();
    }
    public static RpgBattlePartyCommandMenuUi DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion
    #region シリアル化
    public static RpgBattlePartyCommandMenuUi ParseFrom(byte[] data) {
      RpgBattlePartyCommandMenuUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(data);
      return buildResult_;
    }
    public static RpgBattlePartyCommandMenuUi ParseFrom(global::System.IO.Stream input) {
      RpgBattlePartyCommandMenuUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }
    /// <summary>
    /// MergeFrom keeps consuming tags until ReadTag returns false or an end-group tag appears.
    /// Anything after this message in the same stream is therefore read as part of it unless the
    /// stream stops first.
    /// </summary>
    public static RpgBattlePartyCommandMenuUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgBattlePartyCommandMenuUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag_ = 0;
      while (input.ReadTag(ref tag_)) {
      // Tag 16 is field 2 with varint wire type (2 * 8 + 0), which matches the WriteBool(2, ...)
      // call in WriteTo. A field-2 entry with any other wire type produces a different tag and
      // falls to default, where it is skipped.
      switch (tag_) {
        case 0: {
          throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
        }
        default: {
          if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag_)) {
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
          input.ReadBool(ref SelectAutoModeEmable);
          break;
        }
      }
      }
    }
    #endregion

    #region プロパティ
    public RpgBattlePartyCommandMenuUi.Types.Mode Mode = RpgBattlePartyCommandMenuUi.Types.Mode.None;
    /// <summary>
    /// Only true is ever written. Merging encoded data into an instance whose flag is already true
    /// cannot make it false.
    /// </summary>
    public bool SelectAutoModeEmable = false;
    #endregion

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (SelectAutoModeEmable != false) {
        output.WriteBool(2, SelectAutoModeEmable);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: Mode = Process with the flag true gives 2 + 2 = 4 bytes, one tag byte and one value
    /// byte for each field.
    /// </summary>
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Types.Mode.None) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (SelectAutoModeEmable != false) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, SelectAutoModeEmable);
      }
      return size_;
    }

    #region 外部型定義
    public static class Types {
      public enum Mode {
        None = 0,
        Process = 1,
      }
    }
    #endregion
  }
}
