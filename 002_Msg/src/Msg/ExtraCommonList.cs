/*
 * Describes a selectable list: each ListInfo entry holds a NewFlg flag, a status, a price and a
 * text buffer, and the outer message adds the cursor position and one FlashAnim. Both levels
 * follow the same protocol buffer pattern, with MergeFrom dispatching on tags, WriteTo emitting in
 * field-number order and CalcSerializedSize repeating WriteTo's presence checks. Nested messages
 * are written whenever their reference is non-null, while scalars are dropped at their defaults.
 * CurrentItem joins the two levels by indexing the list with SelectCursor, so the cursor must stay
 * within the list's bounds.
 */
namespace Msg {
  public sealed class ExtraCommonList : Google.ProtocolBuffers.Message {
    public static class Types {
      public enum EListStatus {
        EListStatusUnknown = 0,
        EListStatusOpen = 1,
        EListStatusNormal = 2,
        EListStatusMax = 3,
      }
      public enum FLASH {
        EFlashExtraCommonList = 0,
        EFlashExtraCommonListScroll = 1,
        EFlashExtraBikkuri = 2,
        EFlashMax = 3,
      }

      /// <summary>
      /// One list entry, carried as a length-delimited message inside field 1 of the outer list.
      /// </summary>
      public sealed class ListInfo : Google.ProtocolBuffers.Message {
        public bool NewFlg;
        public Types.EListStatus ListStatus;
        public int Price;
        /// <summary>
        /// Allocated at construction, so WriteTo passes it to WriteMessage even when it holds no
        /// text, and field 3 on input merges into this object.
        /// </summary>
        public UnicodeString TextBuffer = new UnicodeString();
        
        #region Static
        public static ListInfo CreateInstance() {
          ListInfo value = new ListInfo();
          value.Finish();
          return value;
        }

        public static ListInfo CreateEmpty() {
          return new ListInfo();
        }

        public static ListInfo DefaultInstance { get { return defaultInstance; } }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static ListInfo ParseFrom(byte[] data) {
          ListInfo instance = CreateInstance();
          instance.MergeFrom(data);
          return instance;
        }

        public static ListInfo ParseFrom(System.IO.Stream input) {
          ListInfo instance = CreateInstance();
          instance.MergeFrom(input);
          return instance;
        }

        public static ListInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
          ListInfo instance = CreateInstance();
          instance.MergeFrom(input);
          return instance;
        }

        public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
          uint tag = 0;
          // Tags 8, 16 and 32 are varint fields 1, 2 and 4; tag 26 is field 3, merged into the
          // existing TextBuffer instead of replacing it.
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              case 0: {
                  throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
                }
              default: {
                  if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                    return;
                  }
                  input.SkipField();
                  break;
                }
              case 8: {
                  input.ReadBool(ref NewFlg);
                  break;
                }
              case 16: {
                  input.ReadEnum(ref ListStatus);
                  break;
                }
              case 26: {
                  input.ReadMessage(TextBuffer);
                  break;
                }
              case 32: {
                  input.ReadInt32(ref Price);
                  break;
                }
            }
          }
        }

        public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
          if (NewFlg != false) {
            output.WriteBool(1, NewFlg);
          }
          // EListStatusUnknown is the zero default and is omitted, so an entry parsed without
          // field 2 reads back as Unknown.
          if (ListStatus != Types.EListStatus.EListStatusUnknown) {
            output.WriteEnum(2, (int)ListStatus, ListStatus);
          }
          if (TextBuffer != null) {
            output.WriteMessage(3, TextBuffer);
          }
          if (Price != 0) {
            output.WriteInt32(4, Price);
          }
        }
        
        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// Must make the same presence decisions as WriteTo above, or the length prefix the outer
        /// message writes for this entry will not match its bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (NewFlg != false) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, NewFlg);
          }
          if (ListStatus != Types.EListStatus.EListStatusUnknown) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(2, (int) ListStatus);
          }
          if (TextBuffer != null) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, TextBuffer);
          }
          if (Price != 0) {
            size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, Price);
          }
          return size;
        }
        #endregion
        public bool IsOpen {
          get { return ListStatus == Types.EListStatus.EListStatusNormal; }
        }
        private static readonly ListInfo defaultInstance = new ListInfo();
      }
    }

    /// <summary>
    /// Index into ListInfo used by CurrentItem; 0 is not written, so a cursor on the first entry is
    /// absent from the wire and reads back as 0.
    /// </summary>
    public int SelectCursor;
    /// <summary>
    /// Entries arrive as repeated field 1; ReadMessageArray appends, so merging the same bytes
    /// twice leaves each entry in the list twice.
    /// </summary>
    public System.Collections.Generic.List<Types.ListInfo> ListInfo = new System.Collections.Generic.List<Types.ListInfo>();
    /// <summary>
    /// Allocated at construction, so it is written as field 2 on every WriteTo unless set to null,
    /// and field 2 on input merges into this object.
    /// </summary>
    public FlashAnim FlashAnim = new FlashAnim();

    #region Static
    public static ExtraCommonList CreateInstance() {
      ExtraCommonList value = new ExtraCommonList();
      value.Finish();
      return value;
    }

    public static ExtraCommonList CreateEmpty() {
      return new ExtraCommonList();
    }

    public static ExtraCommonList DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static ExtraCommonList ParseFrom(byte[] data) {
      ExtraCommonList instance = CreateInstance();
      instance.MergeFrom(data);
      return instance;
    }

    public static ExtraCommonList ParseFrom(System.IO.Stream input) {
      ExtraCommonList instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public static ExtraCommonList ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      ExtraCommonList instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tags 10 and 18 are length-delimited fields 1 and 2; tag 24 is field 3 as a varint. A zero
      // tag throws and other unknown tags are skipped.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
          default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
          case 10: {
              if (ListInfo == null) ListInfo = new System.Collections.Generic.List<Types.ListInfo>();
              input.ReadMessageArray(tag, ListInfo, Types.ListInfo.CreateInstance);
              break;
            }
          case 18: {
              input.ReadMessage(FlashAnim);
              break;
            }
          case 24: {
              input.ReadInt32(ref SelectCursor);
              break;
            }
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (ListInfo != null) {
        output.WriteMessageArray(1, ListInfo);
      }
      if (FlashAnim != null) {
        output.WriteMessage(2, FlashAnim);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(3, SelectCursor);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (ListInfo != null) {
        // Each entry is sized as its own field-1 message; an empty list adds nothing.
        foreach (Types.ListInfo element in ListInfo) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      if (FlashAnim != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, FlashAnim);
      }
      if (SelectCursor != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, SelectCursor);
      }
      return size;
    }
    #endregion
    /// <summary>
    /// SelectCursor must be a valid index: with three entries, values 0 to 2 work, while 3 or a
    /// negative value makes the List indexer throw ArgumentOutOfRangeException; a null list throws
    /// NullReferenceException.
    /// </summary>
    public Types.ListInfo CurrentItem {
      get { return this.ListInfo[this.SelectCursor]; }
    }
    /// <summary>
    /// Returned by DefaultInstance to every caller; its public fields, including the list and
    /// FlashAnim, can be changed by any of them.
    /// </summary>
    private static readonly ExtraCommonList defaultInstance = new ExtraCommonList();
    
  }
}
