/*
 * Wraps a single Mode value (None, WaitMessage or Exit) in protobuf-style encoding. The static
 * ParseFrom overloads create an instance through CreateInstance and hand their input to MergeFrom.
 * WriteTo and CalcSerializedSize both leave Mode out while it is None.
 */
namespace Msg {
  public sealed class RpgBaseCampExitUi : Google.ProtocolBuffers.Message {
    #region 構築
    public RpgBaseCampExitUi() {}
    #endregion
    #region 既定値
    private static readonly RpgBaseCampExitUi defaultInstance = new RpgBaseCampExitUi();
    public static RpgBaseCampExitUi CreateInstance() {
      RpgBaseCampExitUi buildResult_ = new RpgBaseCampExitUi();
      buildResult_.Finish();
      return buildResult_;
    }
    public static RpgBaseCampExitUi CreateEmpty() {
      return new RpgBaseCampExitUi();
    }
    public static RpgBaseCampExitUi DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion
    #region シリアル化
    public static RpgBaseCampExitUi ParseFrom(byte[] data) {
      RpgBaseCampExitUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(data);
      return buildResult_;
    }
    public static RpgBaseCampExitUi ParseFrom(global::System.IO.Stream input) {
      RpgBaseCampExitUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }
    public static RpgBaseCampExitUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgBaseCampExitUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag_ = 0;
      while (input.ReadTag(ref tag_)) {
      // C# matches switch labels by value, so the default section placed before case 8 does not
      // shadow it. Tag 8 (field 1, varint) sets Mode. Unknown tags are skipped and end-group tags
      // stop the loop.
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
      }
      }
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// Merging only overwrites Mode when tag 8 is present. Because None is never encoded, a merge
    /// can't reset a nonzero Mode to None.
    /// </summary>
    public RpgBaseCampExitUi.Types.Mode Mode = RpgBaseCampExitUi.Types.Mode.None;
    #endregion

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Recomputed on every SerializedSize read. Example: Mode = Exit (2) costs 1 tag byte plus 1
    /// value byte, so the size is 2; with None it is 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Types.Mode.None) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size_;
    }

    #region 外部型定義
    public static class Types {
      public enum Mode {
        None = 0,
        WaitMessage = 1,
        Exit = 2,
      }
    }
    #endregion
  }
}
