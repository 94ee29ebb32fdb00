/*
 * Protocol buffer messages SkillSetUi, its nested SkillInfo, and SkillSetWindow, each reading and
 * writing public fields in the protobuf wire format. SkillSetUi holds a state number, a list of
 * SkillInfo entries, a cursor, one embedded SkillSetWindow, a list of FlashAnim messages and a
 * flag. Parsing starts with ParseFrom, whose MergeFrom builds list elements through the nested
 * CreateInstance factories. Writing skips zero, false and default enum values and emits message
 * fields whenever they are non-null, with CalcSerializedSize mirroring WriteTo. Members at the end
 * answer per-index questions about the SkillInfo list and summarise it with LINQ.
 */
using System.Linq;
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  #region Messages

  /// <summary>
  /// Outer message with fields 1 to 6. The position in the SkillInfo list is the id that
  /// GetSkillInfo, Equiped and Selected take.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
  public sealed class SkillSetUi : pb::Message , IInputProto, IStateMachineProto {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static class Types {
      #region Enums
      /// <summary>
      /// Order matters: IsActive counts EStatusStart (3) and every later value as active, so
      /// renumbering or inserting states shifts that check. EStatusNone is zero and is never
      /// written.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFlashLoad = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusBuyCheck = 6,
        EStatusBuyNotCheck = 7,
        EStatusBuyWaitAnimation = 8,
        EStatusEquipWaitAnimation = 9,
        EStatusBuyEndWait = 10,
        EStatusSetSkill = 11,
        EStatusEndStart = 12,
        EStatusEnd = 13,
      }

      public enum Flash {
        EFlashSkillList = 0,
        EFlashSkillListScroll = 1,
        EFlashSkillWindow = 2,
        EFlashSkillIcon = 3,
        EFlashSkillHp = 4,
        EFlashSkillSp = 5,
        EFlashMax = 6,
      }

      #endregion

      /// <summary>
      /// Six-field list element. Its public fields are declared after MergeFrom, and Name comes
      /// last in the source even though it is field 1. Wire numbers come from the tags in
      /// MergeFrom, CalcSerializedSize and WriteTo, not from declaration order.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
      public sealed class SkillInfo : pb::Message {

        /// <summary>
        /// The outer MergeFrom passes this to ReadMessageArray to build each list element. Finish
        /// is empty, so the result equals CreateEmpty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public static SkillInfo CreateInstance() {
          var ret = new SkillInfo();
          ret.Finish();
          return ret;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public static SkillInfo CreateEmpty() { return new SkillInfo(); }
        /// <summary>
        /// Single shared object behind DefaultInstance. Its fields are public and writable, so a
        /// change is seen by every caller.
        /// </summary>
        private static readonly global::Msg.SkillSetUi.Types.SkillInfo defaultInstance = new global::Msg.SkillSetUi.Types.SkillInfo();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public static SkillInfo DefaultInstance { get { return defaultInstance; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public override void Init() { }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public override void Finish() { }

        /// <summary>
        /// Each overload starts from a new SkillInfo, so fields missing from the input keep their
        /// initializer values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public static SkillInfo ParseFrom(byte[] data) {
          SkillInfo ret = new SkillInfo();
          ret.MergeFrom(data);
          return ret;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public static SkillInfo ParseFrom(global::System.IO.Stream input) {
          SkillInfo ret = new SkillInfo();
          ret.MergeFrom(input);
          return ret;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public static SkillInfo ParseFrom(pb::CodedInputStream input) {
          SkillInfo ret = new SkillInfo();
          ret.MergeFrom(input);
          return ret;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public override void MergeFrom(pb::CodedInputStream input) {
          // Reads tags until none remain and dispatches on the field number shifted left three
          // bits plus the wire type. Tag 0 throws, an end-group tag ends this element, and unknown
          // tags are skipped and dropped.
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch(tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              // Tag 10 is field 1 with wire type 2 (1 << 3 = 8, plus 2). The text is read into the
              // existing Name object.
              case 10: {
                input.ReadMessage(Name);
                break;
              }
              // Tags 16 to 48, in steps of 8, are fields 2 to 6, all varints: NewFlag, SetPoint,
              // BuyPoint, HaveFlag and Equiped.
              case 16: {
                input.ReadBool(ref NewFlag);
                break;
              }
              case 24: {
                input.ReadInt32(ref SetPoint);
                break;
              }
              case 32: {
                input.ReadInt32(ref BuyPoint);
                break;
              }
              case 40: {
                input.ReadBool(ref HaveFlag);
                break;
              }
              case 48: {
                input.ReadBool(ref Equiped);
                break;
              }
            }
          }
        }
        #region Properties

        /// <summary>
        /// Fields 2 to 6 are left out on write when false or zero, so a reader cannot tell a false
        /// flag or a zero point count from a missing one.
        /// </summary>
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public bool NewFlag;

        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public int SetPoint;

        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public int BuyPoint;

        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public bool HaveFlag;

        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public bool Equiped;

        /// <summary>
        /// Field 1. Initialized non-null, so MergeFrom can read into it in place, and it is written
        /// as long as the reference stays non-null.
        /// </summary>
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public global::Msg.UnicodeString Name = new global::Msg.UnicodeString();

        #endregion

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        private int CalcSerializedSize() {
          // Example: Name present, SetPoint = 300 and Equiped = true. Name adds its tag, length
          // and content. SetPoint adds tag 24 plus two varint bytes, because 300 is above 127, for
          // 3 bytes. Equiped adds tag 48 plus one byte, for 2 bytes.
          int __size__ = 0;
          if (Name != null) {
            __size__ += pb::CodedOutputStream.ComputeMessageSize(1, Name);
          }
          if (NewFlag != false) {
            __size__ += pb::CodedOutputStream.ComputeBoolSize(2, NewFlag);
          }
          if (SetPoint != 0) {
            __size__ += pb::CodedOutputStream.ComputeInt32Size(3, SetPoint);
          }
          if (BuyPoint != 0) {
            __size__ += pb::CodedOutputStream.ComputeInt32Size(4, BuyPoint);
          }
          if (HaveFlag != false) {
            __size__ += pb::CodedOutputStream.ComputeBoolSize(5, HaveFlag);
          }
          if (Equiped != false) {
            __size__ += pb::CodedOutputStream.ComputeBoolSize(6, Equiped);
          }
          return __size__;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
        public override void WriteTo(pb::CodedOutputStream output) {
          // Uses the same conditions and field order as CalcSerializedSize; the two must change
          // together or the size stops matching the output.
          if (Name != null) {
            output.WriteMessage(1, Name);
          }
          if (NewFlag != false) {
            output.WriteBool(2, NewFlag);
          }
          if (SetPoint != 0) {
            output.WriteInt32(3, SetPoint);
          }
          if (BuyPoint != 0) {
            output.WriteInt32(4, BuyPoint);
          }
          if (HaveFlag != false) {
            output.WriteBool(5, HaveFlag);
          }
          if (Equiped != false) {
            output.WriteBool(6, Equiped);
          }
        }
      }
    }

    #region Properties

    /// <summary>
    /// Field 1, varint. IsActive, IsMain and IsSetSkill all read it.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public Types.Mode Mode;

    /// <summary>
    /// Repeated field 2. List position is the id used by GetSkillInfo, Equiped(int) and Selected.
    /// The LINQ members below rely on the list being non-null, as the initializer leaves it.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public scg::List<global::Msg.SkillSetUi.Types.SkillInfo> SkillInfo = new scg::List<global::Msg.SkillSetUi.Types.SkillInfo>();

    /// <summary>
    /// Field 3. Selected compares it with a list index. A cursor of 0 is not written and reads back
    /// as 0.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public int SelectCursor;

    /// <summary>
    /// Field 4, a single embedded message. It is non-null from the start, so MergeFrom reads into
    /// it at tag 34 and WriteTo emits it while the reference is non-null.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public global::Msg.SkillSetWindow SkillSetWindow = new global::Msg.SkillSetWindow();

    /// <summary>
    /// Repeated field 5. Each element carries its own tag, and an empty list writes nothing.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public scg::List<global::Msg.FlashAnim> FlashAnim = new scg::List<global::Msg.FlashAnim>();

    /// <summary>
    /// Field 6. Only true is written.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public bool Complete;

    #endregion
    #region Static Variable and Default Instance
    /// <summary>
    /// Shared by all callers of DefaultInstance; its public fields are writable, so a change
    /// reaches every reader.
    /// </summary>
    private static readonly global::Msg.SkillSetUi defaultInstance = new global::Msg.SkillSetUi();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetUi DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    #endregion

    #region Static Methods

    /// <summary>
    /// Finish is empty, so this returns the same thing as CreateEmpty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetUi CreateInstance() {
      var ret = new SkillSetUi();
      ret.Finish();
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetUi CreateEmpty() { return new SkillSetUi(); }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Init() { }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Finish() { }

    /// <summary>
    /// Every overload starts from a new SkillSetUi, so the lists hold only elements read from this
    /// input.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetUi ParseFrom(byte[] data) {
      SkillSetUi ret = new SkillSetUi();
      ret.MergeFrom(data);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetUi ParseFrom(global::System.IO.Stream input) {
      SkillSetUi ret = new SkillSetUi();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetUi ParseFrom(pb::CodedInputStream input) {
      SkillSetUi ret = new SkillSetUi();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void MergeFrom(pb::CodedInputStream input) {
      // Same tag loop as the nested SkillInfo: tag 0 throws, an end-group tag returns, unknown
      // tags are skipped, and a scalar tag seen more than once leaves the last value.
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          // Tag 18 is field 2, length-delimited. The list is recreated if a caller set it to null,
          // then each element is built by SkillInfo.CreateInstance.
          case 18: {
            if (SkillInfo == null) {
              SkillInfo = new scg::List<global::Msg.SkillSetUi.Types.SkillInfo>();
            }
            input.ReadMessageArray(tag, SkillInfo, global::Msg.SkillSetUi.Types.SkillInfo.CreateInstance);
            break;
          }
          // Tag 24 is field 3, a varint.
          case 24: {
            input.ReadInt32(ref SelectCursor);
            break;
          }
          // Tag 34 is field 4 with wire type 2. The data is read into the existing SkillSetWindow
          // object.
          case 34: {
            input.ReadMessage(SkillSetWindow);
            break;
          }
          // Tag 42 is field 5 (5 << 3 = 40, plus wire type 2), with the same null guard as
          // SkillInfo.
          case 42: {
            if (FlashAnim == null) {
              FlashAnim = new scg::List<global::Msg.FlashAnim>();
            }
            input.ReadMessageArray(tag, FlashAnim, global::Msg.FlashAnim.CreateInstance);
            break;
          }
          // Tag 48 is field 6, a varint read as a bool.
          case 48: {
            input.ReadBool(ref Complete);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Recomputed on every read; nothing is cached.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    private int CalcSerializedSize() {
      // Example: Mode = EStatusMain (5), two SkillInfo entries, other scalars at their defaults.
      // Mode adds 2 bytes (tag 8 and value 5). Each entry adds its own tag 18, length prefix and
      // content. SkillSetWindow is added whenever it is non-null, while SelectCursor 0 and
      // Complete false add nothing.
      int __size__ = 0;
      if (Mode != global::Msg.SkillSetUi.Types.Mode.EStatusNone) {
        __size__ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (SkillInfo != null) {
        foreach (global::Msg.SkillSetUi.Types.SkillInfo element in SkillInfo) {
          __size__ += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      if (SelectCursor != 0) {
        __size__ += pb::CodedOutputStream.ComputeInt32Size(3, SelectCursor);
      }
      if (SkillSetWindow != null) {
        __size__ += pb::CodedOutputStream.ComputeMessageSize(4, SkillSetWindow);
      }
      if (FlashAnim != null) {
        foreach (global::Msg.FlashAnim element in FlashAnim) {
          __size__ += pb::CodedOutputStream.ComputeMessageSize(5, element);
        }
      }
      if (Complete != false) {
        __size__ += pb::CodedOutputStream.ComputeBoolSize(6, Complete);
      }
      return __size__;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void WriteTo(pb::CodedOutputStream output) {
      // Field order and skip rules match CalcSerializedSize condition for condition, so changes
      // must be made in both.
      if (Mode != global::Msg.SkillSetUi.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (SkillInfo != null) {
        output.WriteMessageArray(2, SkillInfo);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(3, SelectCursor);
      }
      if (SkillSetWindow != null) {
        output.WriteMessage(4, SkillSetWindow);
      }
      if (FlashAnim != null) {
        output.WriteMessageArray(5, FlashAnim);
      }
      if (Complete != false) {
        output.WriteBool(6, Complete);
      }
    }
    #endregion


    #region IStateMachineProto Members
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public bool IsActive {
        // True from EStatusStart (3) on. For example, EStatusStartWait (4) and EStatusMain (5)
        // give true, and EStatusWaitFlashLoad (2) gives false.
        get { return (int)Mode >= 3; }
    }
    #endregion

    #region 自作
    /// <summary>
    /// True in two separate states, EStatusMain (5) and EStatusSetSkill (11). The purchase and
    /// animation states between them give false.
    /// </summary>
    public bool IsMain { get { return this.Mode == Msg.SkillSetUi.Types.Mode.EStatusMain || 
                                      this.Mode == Msg.SkillSetUi.Types.Mode.EStatusSetSkill; } }
    /// <summary>
    /// Returns the entry at position id, or null when id is at or past the end. For example, with 3
    /// entries, id 3 gives null.
    /// </summary>
    public Types.SkillInfo GetSkillInfo( int id )
		{
      if( id >= this.SkillInfo.Count ) return null;
      return this.SkillInfo[id];
		}
    /// <summary>
    /// Same bound as GetSkillInfo, but returns false instead of null. With 3 entries, id 5 gives
    /// false without indexing the list.
    /// </summary>
    public bool Equiped( int id )
		{
      if( id >= this.SkillInfo.Count ) return false;
      return this.SkillInfo[id].Equiped;
		}
    /// <summary>
    /// Compares the cursor with id only; it does not check that id lies inside the SkillInfo list.
    /// </summary>
    public bool Selected( int id )
    {
      return this.SelectCursor == id;
    }
    /// <summary>
    /// Stops at the first equipped entry; gives false for an empty list.
    /// </summary>
    public bool EquipedAny { get { return SkillInfo.Any(v => v.Equiped); } }
    /// <summary>
    /// Walks the whole list. For entries that are equipped, not equipped and equipped, it returns
    /// 2.
    /// </summary>
    public int EquipedCount { get { return SkillInfo.Count(v => v.Equiped); } }
    /// <summary>
    /// Deferred LINQ: each enumeration converts every Name.Codes again through
    /// AppUtil.UnicodeToString and reflects the list as it stands at that moment.
    /// </summary>
    public scg::IEnumerable<string> Names { get { return SkillInfo.Select(v => AppUtil.UnicodeToString(v.Name.Codes)); } }
    #endregion


    /// <summary>
    /// True only in EStatusSetSkill (11), a narrower check than IsMain.
    /// </summary>
    public bool IsSetSkill { get { return Mode == SkillSetUi.Types.Mode.EStatusSetSkill; } }

  }

  #endregion


  #region Messages

  /// <summary>
  /// Three-field message embedded as SkillSetUi field 4. It follows the same parse and write
  /// pattern, with a single FlashAnim message rather than a list.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
  public sealed class SkillSetWindow : pb::Message {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static class Types {
      #region Enums
      public enum Flash {
        EFlashSkillSetWindow = 0,
        EFlashSkillSetWindowScroll = 1,
        EFlashMax = 3,
      }

      #endregion

    }

    #region Properties

    /// <summary>
    /// Field 1, varint; 0 is not written.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public int SetCursor;

    /// <summary>
    /// Field 2, varint; 0 is not written.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public int NowEquipSlotPoint;

    /// <summary>
    /// Field 3, one embedded message. It is non-null from the start, so it is read in place at tag
    /// 26 and written whenever the reference is non-null.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public global::Msg.FlashAnim FlashAnim = new global::Msg.FlashAnim();

    #endregion
    #region Static Variable and Default Instance
    /// <summary>
    /// Shared by all callers of DefaultInstance; its public fields are writable, so a change
    /// reaches every reader.
    /// </summary>
    private static readonly global::Msg.SkillSetWindow defaultInstance = new global::Msg.SkillSetWindow();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetWindow DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    #endregion

    #region Static Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetWindow CreateInstance() {
      var ret = new SkillSetWindow();
      ret.Finish();
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetWindow CreateEmpty() { return new SkillSetWindow(); }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Init() { }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Finish() { }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetWindow ParseFrom(byte[] data) {
      // Starts from a new object, so SetCursor and NowEquipSlotPoint stay 0 unless the input
      // carries them.
      SkillSetWindow ret = new SkillSetWindow();
      ret.MergeFrom(data);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetWindow ParseFrom(global::System.IO.Stream input) {
      SkillSetWindow ret = new SkillSetWindow();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static SkillSetWindow ParseFrom(pb::CodedInputStream input) {
      SkillSetWindow ret = new SkillSetWindow();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void MergeFrom(pb::CodedInputStream input) {
      // Tags 8 and 16 are fields 1 and 2 as varints, and tag 26 is field 3, length-delimited. Tag
      // 0 throws, an end-group tag returns, and anything else is skipped.
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadInt32(ref SetCursor);
            break;
          }
          case 16: {
            input.ReadInt32(ref NowEquipSlotPoint);
            break;
          }
          case 26: {
            input.ReadMessage(FlashAnim);
            break;
          }
        }
      }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    private int CalcSerializedSize() {
      // Example: SetCursor = 2, NowEquipSlotPoint = 0 and an untouched FlashAnim. SetCursor adds 2
      // bytes (tag 8 and value 2) and the zero point count adds nothing. FlashAnim still adds its
      // tag, length prefix and content, because only a null reference is skipped.
      int __size__ = 0;
      if (SetCursor != 0) {
        __size__ += pb::CodedOutputStream.ComputeInt32Size(1, SetCursor);
      }
      if (NowEquipSlotPoint != 0) {
        __size__ += pb::CodedOutputStream.ComputeInt32Size(2, NowEquipSlotPoint);
      }
      if (FlashAnim != null) {
        __size__ += pb::CodedOutputStream.ComputeMessageSize(3, FlashAnim);
      }
      return __size__;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void WriteTo(pb::CodedOutputStream output) {
      // Same conditions and order as CalcSerializedSize; the two must change together.
      if (SetCursor != 0) {
        output.WriteInt32(1, SetCursor);
      }
      if (NowEquipSlotPoint != 0) {
        output.WriteInt32(2, NowEquipSlotPoint);
      }
      if (FlashAnim != null) {
        output.WriteMessage(3, FlashAnim);
      }
    }
    #endregion

  }

  #endregion
}
