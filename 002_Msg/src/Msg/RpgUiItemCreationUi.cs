/*
 * Holds item-creation screen state as fields 1 to 11: a Mode, the left and right panel messages,
 * two repeated FlashAnim lists, two int ids and four UnicodeString messages for the dialog.
 * ParseFrom builds a fresh instance. MergeFrom routes each tag to its field, appending list
 * entries and reading single messages into the objects already held. WriteTo and
 * CalcSerializedSize follow field numbers 1 to 11 with matching conditions. A field added to one
 * of MergeFrom, WriteTo and CalcSerializedSize must go into the other two under the same number.
 */
namespace Msg {
  public sealed class RpgUiItemCreationUi : Google.ProtocolBuffers.Message {
    #region 構築
    public RpgUiItemCreationUi() {}
    #endregion
    #region 既定値
    private static readonly RpgUiItemCreationUi defaultInstance = new RpgUiItemCreationUi();
    public static RpgUiItemCreationUi CreateInstance() {
      RpgUiItemCreationUi buildResult_ = new RpgUiItemCreationUi();
      buildResult_.Finish();
      return buildResult_;
    }
    public static RpgUiItemCreationUi CreateEmpty() {
      return new RpgUiItemCreationUi();
    }
    public static RpgUiItemCreationUi DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    #endregion
    #region シリアル化
    public static RpgUiItemCreationUi ParseFrom(byte[] data) {
      RpgUiItemCreationUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(data);
      return buildResult_;
    }
    public static RpgUiItemCreationUi ParseFrom(global::System.IO.Stream input) {
      RpgUiItemCreationUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }
    public static RpgUiItemCreationUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      RpgUiItemCreationUi buildResult_ = CreateInstance();
      buildResult_.MergeFrom(input);
      return buildResult_;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag_ = 0;
      while (input.ReadTag(ref tag_)) {
      // Each tag is field * 8 + wire type. 8, 48 and 64 are varints for fields 1, 6 and 8. All the
      // others are length-delimited fields; for example, 34 = 4 * 8 + 2.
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
        case 18: {
          input.ReadMessage(RpgUIItemCreationLeftPanel);
          break;
        }
        case 26: {
          input.ReadMessage(RpgUIItemCreationRightPanel);
          break;
        }
        case 34: {
          // Recreates the list if it was set to null. ReadMessageArray receives this list and
          // nothing is assigned back, so entries can only land in a list that exists.
          if (FlashAnim == null) {
            FlashAnim = new System.Collections.Generic.List<FlashAnim>();
          }
          // Each tag-34 occurrence adds entries without replacing the list, so merging twice keeps
          // both sets. The namespace prefix makes the factory refer to the FlashAnim type rather
          // than this class's field of the same name.
          input.ReadMessageArray(tag_, FlashAnim, Msg.FlashAnim.CreateInstance);
          break;
        }
        case 42: {
          if (DialogFlashAnim == null) {
            DialogFlashAnim = new System.Collections.Generic.List<FlashAnim>();
          }
          input.ReadMessageArray(tag_, DialogFlashAnim, Msg.FlashAnim.CreateInstance);
          break;
        }
        case 48: {
          input.ReadInt32(ref ItemCreationSelectId);
          break;
        }
        case 58: {
          input.ReadMessage(DialogDescription);
          break;
        }
        case 64: {
          // ReadInt32 overwrites through the reference. If tag 64 appears more than once, only the
          // last id in the input is kept.
          input.ReadInt32(ref DialogCreationItemId);
          break;
        }
        case 74: {
          input.ReadMessage(DialogCreationConfirm);
          break;
        }
        case 82: {
          input.ReadMessage(DialogCreationYes);
          break;
        }
        case 90: {
          input.ReadMessage(DialogCreationNo);
          break;
        }
      }
      }
    }
    #endregion

    #region プロパティ
    public RpgUIItemCreationLeftPanel RpgUIItemCreationLeftPanel = new RpgUIItemCreationLeftPanel();
    public RpgUiItemCreationUi.Types.Mode Mode = RpgUiItemCreationUi.Types.Mode.None;
    public RpgUIItemCreationRightPanel RpgUIItemCreationRightPanel = new RpgUIItemCreationRightPanel();
    /// <summary>
    /// Both lists start empty, and an empty list adds nothing to CalcSerializedSize. A null list
    /// and an empty list are therefore counted the same.
    /// </summary>
    public System.Collections.Generic.List<FlashAnim> FlashAnim = new System.Collections.Generic.List<FlashAnim>();
    public  System.Collections.Generic.List<FlashAnim> DialogFlashAnim = new  System.Collections.Generic.List<FlashAnim>();
    /// <summary>
    /// Both ids use 0 as the unset value. A 0 is never written, and after ParseFrom an absent id
    /// reads as 0.
    /// </summary>
    public int ItemCreationSelectId = 0;
    public  UnicodeString DialogDescription = new  UnicodeString();
    public int DialogCreationItemId = 0;
    public  UnicodeString DialogCreationConfirm = new UnicodeString();
    public  UnicodeString DialogCreationYes = new  UnicodeString();
    public UnicodeString DialogCreationNo = new  UnicodeString();
    #endregion

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (RpgUIItemCreationLeftPanel != null) {
        output.WriteMessage(2, (Google.ProtocolBuffers.Message) RpgUIItemCreationLeftPanel);
      }
      if (RpgUIItemCreationRightPanel != null) {
        output.WriteMessage(3, (Google.ProtocolBuffers.Message) RpgUIItemCreationRightPanel);
      }
      if (FlashAnim != null) {
        // One field-4 entry goes out per element. CalcSerializedSize counts each element with its
        // own tag and length, so three FlashAnim entries cost three tag bytes on top of their
        // bodies.
        output.WriteMessageArray(4, FlashAnim);
      }
      if (DialogFlashAnim != null) {
        output.WriteMessageArray(5, DialogFlashAnim);
      }
      if (ItemCreationSelectId != 0) {
        output.WriteInt32(6, ItemCreationSelectId);
      }
      if (DialogDescription != null) {
        output.WriteMessage(7, DialogDescription);
      }
      if (DialogCreationItemId != 0) {
        output.WriteInt32(8, DialogCreationItemId);
      }
      if (DialogCreationConfirm != null) {
        output.WriteMessage(9, (Google.ProtocolBuffers.Message) DialogCreationConfirm);
      }
      if (DialogCreationYes != null) {
        output.WriteMessage(10, (Google.ProtocolBuffers.Message) DialogCreationYes);
      }
      if (DialogCreationNo != null) {
        output.WriteMessage(11, DialogCreationNo);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// A fresh right panel has size 0, so field 3 still adds 2 bytes (tag 26, length 0). The left
    /// panel always writes its two package fields at 2 or more bytes each. That makes field 2 at
    /// least 1 + 1 + 4 = 6 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size_ = 0;
      if (Mode != Types.Mode.None) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (RpgUIItemCreationLeftPanel != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, (Google.ProtocolBuffers.Message) RpgUIItemCreationLeftPanel);
      }
      if (RpgUIItemCreationRightPanel != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, (Google.ProtocolBuffers.Message) RpgUIItemCreationRightPanel);
      }
      if (FlashAnim != null) {
        foreach (FlashAnim element in FlashAnim) {
          size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, element);
        }
      }
      if (DialogFlashAnim != null) {
        foreach (FlashAnim element in DialogFlashAnim) {
          size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, element);
        }
      }
      if (ItemCreationSelectId != 0) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, ItemCreationSelectId);
      }
      if (DialogDescription != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, DialogDescription);
      }
      if (DialogCreationItemId != 0) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, DialogCreationItemId);
      }
      if (DialogCreationConfirm != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(9, (Google.ProtocolBuffers.Message) DialogCreationConfirm);
      }
      if (DialogCreationYes != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(10, (Google.ProtocolBuffers.Message) DialogCreationYes);
      }
      if (DialogCreationNo != null) {
        size_ += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(11, DialogCreationNo);
      }
      return size_;
    }

    #region 外部型定義
    public static class Types {
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        Closed = 2,
        Closing = 3,
        Process = 4,
        ViewMaterial = 5,
        AskCreation = 6,
        CreationMessage = 7,
      }
    }
    #endregion
  }
}
