/*
 * Carries left item-creation panel state as fields 1 to 4: a Mode, an int kind, and two nested
 * package messages. ParseFrom makes a fresh instance and MergeFrom fills it tag by tag. WriteTo
 * and CalcSerializedSize walk the fields in number order with the same default checks. The fields
 * are declared in a different order from their numbers, but only the numbers decide placement on
 * the wire.
 */
namespace Msg {
  public sealed class RpgUIItemCreationLeftPanel : Google.ProtocolBuffers.Message {
    #region 構築
    public RpgUIItemCreationLeftPanel() {}
    #endregion
    #region 既定値
    private static readonly RpgUIItemCreationLeftPanel defaultInstance = new RpgUIItemCreationLeftPanel();
    public static RpgUIItemCreationLeftPanel CreateInstance() {
      RpgUIItemCreationLeftPanel buildResult_ = new RpgUIItemCreationLeftPanel();
      buildResult_.Finish();
      return buildResult_;
    }
    public static RpgUIItemCreationLeftPanel CreateEmpty() {
      return new RpgUIItemCreationLeftPanel();
    }
    public static RpgUIItemCreationLeftPanel DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion
    #region シリアル化
    public static RpgUIItemCreationLeftPanel ParseFrom(byte[] data) {
      RpgUIItemCreationLeftPanel buildResult_ = CreateInstance();
      buildResult_.MergeFrom(data);
      return buildResult_;
    }
    public static RpgUIItemCreationLeftPanel ParseFrom(global::System.IO.Stream input) {
      RpgUIItemCreationLeftPanel buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }
    public static RpgUIItemCreationLeftPanel ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgUIItemCreationLeftPanel buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag_ = 0;
      while (input.ReadTag(ref tag_)) {
      // Tag 16 is field 2 as a varint. Tags 26 and 34 are fields 3 and 4 as length-delimited
      // messages. A field-2 entry sent with another wire type gives a different tag and is
      // skipped.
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
          input.ReadInt32(ref CurrentCreationItemKind);
          break;
        }
        case 26: {
          // The field reference does not change here; the payload is read into the object the
          // field already holds.
          input.ReadMessage(CurrentCreationItemInfoPackage);
          break;
        }
        case 34: {
          input.ReadMessage(ItemSelectInfoPackage);
          break;
        }
      }
      }
    }
    #endregion

    #region プロパティ
    public  CurrentCreationItemInfoPackage CurrentCreationItemInfoPackage = new CurrentCreationItemInfoPackage();
    public RpgUIItemCreationLeftPanel.Types.Mode Mode = RpgUIItemCreationLeftPanel.Types.Mode.None;
    public  ItemSelectInfoPackage ItemSelectInfoPackage = new ItemSelectInfoPackage();
    /// <summary>
    /// Zero is the unset value and is left off the wire. A merge therefore can't turn a nonzero
    /// kind back to 0.
    /// </summary>
    public int CurrentCreationItemKind = 0;
    #endregion

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (CurrentCreationItemKind != 0) {
        output.WriteInt32(2, CurrentCreationItemKind);
      }
      // Both packages start as new objects, so they are written every time. Leaving one out
      // requires setting it to null; an empty object is still written.
      if (CurrentCreationItemInfoPackage != null) {
        output.WriteMessage(3, (Google.ProtocolBuffers.Message) CurrentCreationItemInfoPackage);
      }
      if (ItemSelectInfoPackage != null) {
        output.WriteMessage(4, (Google.ProtocolBuffers.Message) ItemSelectInfoPackage);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Types.Mode.None) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      // Negative kinds are still written. Int32 varints sign-extend, so -1 takes 10 value bytes
      // plus 1 tag byte, 11 in all, while 5 takes 2.
      if (CurrentCreationItemKind != 0) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, CurrentCreationItemKind);
      }
      if (CurrentCreationItemInfoPackage != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, (Google.ProtocolBuffers.Message) CurrentCreationItemInfoPackage);
      }
      if (ItemSelectInfoPackage != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, (Google.ProtocolBuffers.Message) ItemSelectInfoPackage);
      }
      return size_;
    }

    #region 外部型定義
    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Closed = 2,
        ProcessFirstIn = 3,
        Process = 4,
        Decide = 5,
      }
    }
    #endregion
  }
}
