/*
 * Wraps a single Mode value for the right item-creation panel in protobuf-style encoding.
 * MergeFrom sets Mode from tag 8 and skips other tags. WriteTo writes Mode as field 1 only when it
 * is not None, and CalcSerializedSize mirrors that test.
 */
namespace Msg {
  public sealed class RpgUIItemCreationRightPanel : Google.ProtocolBuffers.Message {
    #region 構築
    public RpgUIItemCreationRightPanel() {}
    #endregion
    #region 既定値
    private static readonly RpgUIItemCreationRightPanel defaultInstance = new RpgUIItemCreationRightPanel();
    /// <summary>
    /// Differs from CreateEmpty only by the Finish call. Finish is empty in this class, so both
    /// yield the same state.
    /// </summary>
    public static RpgUIItemCreationRightPanel CreateInstance() {
      RpgUIItemCreationRightPanel buildResult_ = new RpgUIItemCreationRightPanel();
      buildResult_.Finish();
      return buildResult_;
    }
    public static RpgUIItemCreationRightPanel CreateEmpty() {
      return new RpgUIItemCreationRightPanel();
    }
    public static RpgUIItemCreationRightPanel DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion
    #region シリアル化
    public static RpgUIItemCreationRightPanel ParseFrom(byte[] data) {
      RpgUIItemCreationRightPanel buildResult_ = CreateInstance();
      buildResult_.MergeFrom(data);
      return buildResult_;
    }
    public static RpgUIItemCreationRightPanel ParseFrom(global::System.IO.Stream input) {
      RpgUIItemCreationRightPanel buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }
    public static RpgUIItemCreationRightPanel ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgUIItemCreationRightPanel buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag_ = 0;
      while (input.ReadTag(ref tag_)) {
      switch (tag_) {
        // Tag 0 is rejected because no field number 0 exists. Every tag other than 0 and 8 goes to
        // the default section.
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
    public RpgUIItemCreationRightPanel.Types.Mode Mode = RpgUIItemCreationRightPanel.Types.Mode.None;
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
    /// Example: Mode = Viewer (4) gives 1 tag byte and 1 value byte, 2 in all. Every declared Mode
    /// value is below 128, so each fits in one varint byte.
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
        WaitLoad = 1,
        Closed = 2,
        Process = 3,
        Viewer = 4,
      }
    }
    #endregion
  }
}
