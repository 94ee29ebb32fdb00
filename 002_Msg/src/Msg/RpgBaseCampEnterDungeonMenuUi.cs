/*
 * Carries one enum value, Mode, through protobuf-style encoding. The ParseFrom overloads build a
 * fresh instance through CreateInstance and pass their input to MergeFrom, which reads tags until
 * the input runs out. WriteTo and CalcSerializedSize follow the same rule: Mode goes out as field
 * 1 only when it differs from StateNone. An instance left at StateNone therefore encodes to zero
 * bytes.
 */
namespace Msg {
  public sealed class RpgBaseCampEnterDungeonMenuUi : Google.ProtocolBuffers.Message {
    #region 構築
    public RpgBaseCampEnterDungeonMenuUi() {}
    #endregion
    #region 既定値
    /// <summary>
    /// DefaultInstance hands this same object to every caller. Its fields are public, so a change
    /// made through it is seen by all of them.
    /// </summary>
    private static readonly RpgBaseCampEnterDungeonMenuUi defaultInstance = new RpgBaseCampEnterDungeonMenuUi();
    public static RpgBaseCampEnterDungeonMenuUi CreateInstance() {
      RpgBaseCampEnterDungeonMenuUi buildResult_ = new RpgBaseCampEnterDungeonMenuUi();
      buildResult_.Finish();
      return buildResult_;
    }
    public static RpgBaseCampEnterDungeonMenuUi CreateEmpty() {
      return new RpgBaseCampEnterDungeonMenuUi();
    }
    public static RpgBaseCampEnterDungeonMenuUi DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion
    #region シリアル化
    public static RpgBaseCampEnterDungeonMenuUi ParseFrom(byte[] data) {
      RpgBaseCampEnterDungeonMenuUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(data);
      return buildResult_;
    }
    public static RpgBaseCampEnterDungeonMenuUi ParseFrom(global::System.IO.Stream input) {
      RpgBaseCampEnterDungeonMenuUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }
    public static RpgBaseCampEnterDungeonMenuUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgBaseCampEnterDungeonMenuUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag_ = 0;
      while (input.ReadTag(ref tag_)) {
      // Tag 8 is field 1 with varint wire type (1 * 8 + 0). Tag 0 is never valid and throws. An
      // end-group tag ends the merge early. Any other tag is skipped, so input with unknown fields
      // still decodes.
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
    /// StateNone is never written, so merging into an existing instance cannot put Mode back to
    /// StateNone. An absent field leaves the earlier value in place.
    /// </summary>
    public RpgBaseCampEnterDungeonMenuUi.Types.Mode Mode = RpgBaseCampEnterDungeonMenuUi.Types.Mode.StateNone;
    #endregion

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.StateNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Types.Mode.StateNone) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size_;
    }

    #region 外部型定義
    public static class Types {
      public enum Mode {
        StateNone = 0,
        StateFloorSelect = 1,
        StateMeunCloseWait = 2,
        StateFadeStart = 3,
        StateFadeWait = 4,
        StateEnd = 5,
      }
    }
    #endregion
  }
}
