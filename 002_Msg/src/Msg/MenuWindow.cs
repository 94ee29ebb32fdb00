/*
 * Protocol buffer messages MenuWindow, MenuWindowRequest and EventGallery, each reading and
 * writing its public fields in the protobuf wire format. ParseFrom always starts from a fresh
 * object and hands the input to MergeFrom, which loops over field tags, fills the matching field
 * and skips tags it does not know. CalcSerializedSize and WriteTo share one rule: scalars and
 * enums at their zero value are left out, while message fields and lists go out whenever they are
 * non-null. MenuWindow reuses the Type enum declared in MenuWindowRequest and adds read-only flags
 * that turn Mode number ranges into booleans.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  #region Messages

  /// <summary>
  /// State message with nine wire fields, numbered 1 to 9. MergeFrom, CalcSerializedSize and
  /// WriteTo handle them in that order. A new field has to go into all three with the same number
  /// and wire type, or a value gets written but never read back, or sized differently from what is
  /// written.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
  public sealed class MenuWindow : pb::Message, IInputProto, IStateMachineProto {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static class Types {
      #region Enums
      /// <summary>
      /// The numeric order of these states matters. IsActive treats every value from EStatusStart
      /// (8) upward as active, and IsSelected treats anything past EStatusEndStart (11) as
      /// selected, so inserting or renumbering a member shifts those checks. EStatusNone is zero,
      /// so it is the one state that never reaches the wire.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusSpcLoadStart = 1,
        EStatusSpcLoadChk = 2,
        EStatusFlashLoadStart = 3,
        EStatusFlashLoadChk = 4,
        EStatusReady = 5,
        EStatusWaitLoad = 6,
        EStatusOpenWait = 7,
        EStatusStart = 8,
        EStatusStartWait = 9,
        EStatusRun = 10,
        EStatusEndStart = 11,
        EStatusEndWait = 12,
        EStatusEnd = 13,
      }

      /// <summary>
      /// EStartTypeChoice1 is zero, so an unset StartType holds it and WriteTo leaves it out. A
      /// reader that finds no field 5 gets Choice1 back.
      /// </summary>
      public enum StartType {
        EStartTypeChoice1 = 0,
        EStartTypeChoice2Yes = 1,
        EStartTypeChoice2No = 2,
        EStartTypeMax = 3,
      }

      /// <summary>
      /// EWindowTypeProgress is zero, so it is both the default of WindowType and the value that is
      /// never written as field 6.
      /// </summary>
      public enum WindowType {
        EWindowTypeProgress = 0,
        EWindowTypeGame = 1,
        EWindowTypeLangSelect = 2,
        EWindowTypeMax = 3,
      }

      public enum Flash {
        EFlashCommonWindow = 0,
        EFlashCommonWindowBikkuri = 1,
        EFlashMax = 3,
      }

      #endregion

    }

    #region Properties

    /// <summary>
    /// Field 1, varint. It stays EStatusNone until MergeFrom reads tag 8, and EStatusNone is
    /// skipped on output.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public Types.Mode Mode;


    /// <summary>
    /// Field 2. The initializer makes it non-null, which gives MergeFrom an object to read into at
    /// tag 18. It also means WriteTo emits field 2 even when nothing was ever set on it.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public global::Msg.UnicodeString Text = new global::Msg.UnicodeString();

    /// <summary>
    /// Field 3, same pattern as Text: non-null from the start, read into in place at tag 26, and
    /// written whenever the reference is non-null.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public global::Msg.UnicodeString Yes = new global::Msg.UnicodeString();

    /// <summary>
    /// Field 4, read at tag 34. Like Text and Yes, it is written whenever the reference is
    /// non-null.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public global::Msg.UnicodeString No = new global::Msg.UnicodeString();

    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public Types.StartType StartType;

    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public Types.WindowType WindowType;

    /// <summary>
    /// Repeated field 7. Each element is sized and written under its own tag, so an empty list adds
    /// nothing. MergeFrom recreates the list if a caller has set it to null.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public scg::List<global::Msg.FlashAnim> FlashAnim = new scg::List<global::Msg.FlashAnim>();

    /// <summary>
    /// Field 8. A cursor of 0 is not written, so on the wire it looks the same as a missing field
    /// and reads back as 0.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public int SelectCursor;

    /// <summary>
    /// Field 9, typed with the enum from MenuWindowRequest so both messages share one set of
    /// values. Native is both the default and the value left out on write, and IsLanguageSelect
    /// reads this field.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public global::Msg.MenuWindowRequest.Types.Type Type = global::Msg.MenuWindowRequest.Types.Type.Native;

    #endregion
    #region Static Variable and Default Instance
    /// <summary>
    /// One object shared by every caller of DefaultInstance. Its fields are public and writable, so
    /// any change to it is seen by all readers.
    /// </summary>
    private static readonly global::Msg.MenuWindow defaultInstance = new global::Msg.MenuWindow();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindow DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    #endregion

    #region Static Methods

    /// <summary>
    /// Builds an object and runs Finish on it. Finish is empty here, so the result matches
    /// CreateEmpty. This method has the factory shape that ReadMessageArray is given for list
    /// elements, as with FlashAnim.CreateInstance below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindow CreateInstance() {
      var ret = new MenuWindow();
      ret.Finish();
      return ret;
    }
    /// <summary>
    /// Returns a new object with only the field initializers applied; Finish is not called.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindow CreateEmpty() { return new MenuWindow(); }
    /// <summary>
    /// Init and Finish do nothing in this message. ParseFrom never calls Finish; only
    /// CreateInstance does.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Init() { }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Finish() { }

    /// <summary>
    /// Every ParseFrom overload creates a fresh object before merging, so nothing from an earlier
    /// message carries into the result. Fields absent from the input keep their initializer values.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindow ParseFrom(byte[] data) {
      MenuWindow ret = new MenuWindow();
      ret.MergeFrom(data);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindow ParseFrom(global::System.IO.Stream input) {
      MenuWindow ret = new MenuWindow();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindow ParseFrom(pb::CodedInputStream input) {
      MenuWindow ret = new MenuWindow();
      ret.MergeFrom(input);
      return ret;
    }
    /// <summary>
    /// Reads tags until ReadTag reports no more and dispatches on the whole tag value: the field
    /// number shifted left three bits, plus the wire type. For example, tag 58 is field 7 (7
    /// &lt;&lt; 3 = 56) with wire type 2, a length-delimited message. ReadEnum and ReadInt32 write
    /// through ref, so when a scalar tag appears twice the later value wins.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          // Tag 0 can never name a field, so the parse stops with an exception instead of looping
          // on it.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          // This case sits before the field cases, but C# picks a case by value, so it only runs
          // for tags no case names. An end-group tag ends this message's read and returns to the
          // caller. Any other unknown tag is skipped and dropped, so it will not appear in a later
          // WriteTo.
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          // Tag 8 is field 1 with wire type 0 (1 << 3 = 8), a varint holding the Mode number.
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          // Tags 18, 26 and 34 are fields 2, 3 and 4 with wire type 2. Each reads into the
          // existing UnicodeString object rather than replacing the reference.
          case 18: {
            input.ReadMessage(Text);
            break;
          }
          case 26: {
            input.ReadMessage(Yes);
            break;
          }
          case 34: {
            input.ReadMessage(No);
            break;
          }
          // Tags 40 and 48 are fields 5 and 6 with wire type 0 (5 << 3 = 40, 6 << 3 = 48).
          case 40: {
            input.ReadEnum(ref StartType);
            break;
          }
          case 48: {
            input.ReadEnum(ref WindowType);
            break;
          }
          // The null check covers a caller having set FlashAnim to null. ReadMessageArray then
          // fills the list with elements built by FlashAnim.CreateInstance.
          case 58: {
            if (FlashAnim == null) {
              FlashAnim = new scg::List<global::Msg.FlashAnim>();
            }
            input.ReadMessageArray(tag, FlashAnim, global::Msg.FlashAnim.CreateInstance);
            break;
          }
          // Tag 64 is field 8, a varint (8 << 3 = 64).
          case 64: {
            input.ReadInt32(ref SelectCursor);
            break;
          }
          // Tag 72 is field 9, a varint holding a MenuWindowRequest.Types.Type number.
          case 72: {
            input.ReadEnum(ref Type);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Not cached: each read walks every field again through CalcSerializedSize, so read it once
    /// when the value is needed several times.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Adds up the bytes WriteTo will produce, using the same skip conditions in the same field
    /// order. If a condition here and the one in WriteTo disagree, the size no longer matches the
    /// written bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    private int CalcSerializedSize() {
      int __size__ = 0;
      // For example, Mode = EStatusRun (10) costs one byte for tag 8 plus one varint byte for 10,
      // giving 2 bytes; EStatusNone adds 0.
      if (Mode != global::Msg.MenuWindow.Types.Mode.EStatusNone) {
        __size__ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      // Message fields are counted whenever the reference is non-null, whatever their content, and
      // the initializers start them non-null.
      if (Text != null) {
        __size__ += pb::CodedOutputStream.ComputeMessageSize(2, Text);
      }
      if (Yes != null) {
        __size__ += pb::CodedOutputStream.ComputeMessageSize(3, Yes);
      }
      if (No != null) {
        __size__ += pb::CodedOutputStream.ComputeMessageSize(4, No);
      }
      if (StartType != global::Msg.MenuWindow.Types.StartType.EStartTypeChoice1) {
        __size__ += pb::CodedOutputStream.ComputeEnumSize(5, (int) StartType);
      }
      if (WindowType != global::Msg.MenuWindow.Types.WindowType.EWindowTypeProgress) {
        __size__ += pb::CodedOutputStream.ComputeEnumSize(6, (int) WindowType);
      }
      // Each element brings its own tag and length prefix, so three FlashAnim entries add three
      // field-7 headers; an empty list adds 0.
      if (FlashAnim != null) {
        foreach (global::Msg.FlashAnim element in FlashAnim) {
          __size__ += pb::CodedOutputStream.ComputeMessageSize(7, element);
        }
      }
      if (SelectCursor != 0) {
        __size__ += pb::CodedOutputStream.ComputeInt32Size(8, SelectCursor);
      }
      // Type is compared against Native, its zero value, so the default request type costs nothing
      // on the wire.
      if (Type != global::Msg.MenuWindowRequest.Types.Type.Native) {
        __size__ += pb::CodedOutputStream.ComputeEnumSize(9, (int) Type);
      }
      return __size__;
    }

    /// <summary>
    /// Writes fields 1 to 9 in ascending order under the same conditions CalcSerializedSize counts,
    /// so the two must change together.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.MenuWindow.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Text != null) {
        output.WriteMessage(2, Text);
      }
      if (Yes != null) {
        output.WriteMessage(3, Yes);
      }
      if (No != null) {
        output.WriteMessage(4, No);
      }
      if (StartType != global::Msg.MenuWindow.Types.StartType.EStartTypeChoice1) {
        output.WriteEnum(5, (int) StartType, StartType);
      }
      if (WindowType != global::Msg.MenuWindow.Types.WindowType.EWindowTypeProgress) {
        output.WriteEnum(6, (int) WindowType, WindowType);
      }
      if (FlashAnim != null) {
        output.WriteMessageArray(7, FlashAnim);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(8, SelectCursor);
      }
      if (Type != global::Msg.MenuWindowRequest.Types.Type.Native) {
        output.WriteEnum(9, (int) Type, Type);
      }
    }
    #endregion

    #region IStateMachineProto Members
    /// <summary>
    /// True for EStatusStart (8) and every later state. For example, EStatusOpenWait (7) gives
    /// false and EStatusRun (10) gives true. The check relies on the numeric order of Mode.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public bool IsActive {
        get { return (int)Mode >= 8; }
    }
    #endregion

    #region 自作
    /// <summary>
    /// True only in EStatusRun (10), not in the starting or ending states around it.
    /// </summary>
    public bool IsMain { get { return Mode == MenuWindow.Types.Mode.EStatusRun; } }
    /// <summary>
    /// True strictly after EStatusEndStart (11), so EStatusEndWait (12) and EStatusEnd (13) give
    /// true while EStatusEndStart itself gives false.
    /// </summary>
    public bool IsSelected { get { return Mode > MenuWindow.Types.Mode.EStatusEndStart; } }
    /// <summary>
    /// Checks the request type carried in field 9, not WindowType.
    /// </summary>
    public bool IsLanguageSelect { get { return Type == MenuWindowRequest.Types.Type.LanguageSelect; } }
    #endregion

  }

  #endregion

  /// <summary>
  /// Four-field message. Its Types.Type enum is also used by MenuWindow's Type field, so a change
  /// to the enum affects the wire values of both messages.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
  public sealed class MenuWindowRequest : pb::Message {
    #region Message Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static class Types {
      #region Enums
      /// <summary>
      /// Native is zero, the default that neither MenuWindowRequest nor MenuWindow writes. The
      /// other numbers go on the wire as they are, so renumbering them changes what already encoded
      /// messages decode to.
      /// </summary>
      public enum Type {
        Native = 0,
        GalleryBuyConfirm = 1,
        GalleryNotEnoughMedal = 2,
        LanguageSelect = 3,
        MovieSkip = 4,
      }

      #endregion

    }

    #region Properties

    /// <summary>
    /// Field 1, varint; 0 is not written.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public int SelectCursor;

    /// <summary>
    /// Field 2. Only true is written, so false and absent read back the same.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public bool Open;

    /// <summary>
    /// Field 3, varint; 0 is not written.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public int DialogNum;

    /// <summary>
    /// Field 4. Native is the default and is left out on write.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public global::Msg.MenuWindowRequest.Types.Type Type = global::Msg.MenuWindowRequest.Types.Type.Native;

    #endregion
    #region Static Variable and Default Instance
    /// <summary>
    /// Shared by all callers of DefaultInstance; writes to its public fields are visible to every
    /// one of them.
    /// </summary>
    private static readonly global::Msg.MenuWindowRequest defaultInstance = new global::Msg.MenuWindowRequest();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindowRequest DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    #endregion

    #region Static Methods

    /// <summary>
    /// Finish is empty, so in effect this equals CreateEmpty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindowRequest CreateInstance() {
      var ret = new MenuWindowRequest();
      ret.Finish();
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindowRequest CreateEmpty() { return new MenuWindowRequest(); }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Init() { }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void Finish() { }

    /// <summary>
    /// Starts from a new object, so defaults stand in for any field missing from the input.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindowRequest ParseFrom(byte[] data) {
      MenuWindowRequest ret = new MenuWindowRequest();
      ret.MergeFrom(data);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindowRequest ParseFrom(global::System.IO.Stream input) {
      MenuWindowRequest ret = new MenuWindowRequest();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static MenuWindowRequest ParseFrom(pb::CodedInputStream input) {
      MenuWindowRequest ret = new MenuWindowRequest();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void MergeFrom(pb::CodedInputStream input) {
      // Tags 8, 16, 24 and 32 are fields 1 to 4, all varints (field << 3, wire type 0). Tag 0
      // throws. Any other tag is skipped, unless it ends a group, which stops the read.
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
            input.ReadInt32(ref SelectCursor);
            break;
          }
          case 16: {
            input.ReadBool(ref Open);
            break;
          }
          case 24: {
            input.ReadInt32(ref DialogNum);
            break;
          }
          case 32: {
            input.ReadEnum(ref Type);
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

    /// <summary>
    /// For example, with Open = true and DialogNum = 2 and the rest at defaults: tag 16 plus one
    /// bool byte, then tag 24 plus one varint byte, 4 bytes in total.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    private int CalcSerializedSize() {
      int __size__ = 0;
      if (SelectCursor != 0) {
        __size__ += pb::CodedOutputStream.ComputeInt32Size(1, SelectCursor);
      }
      if (Open != false) {
        __size__ += pb::CodedOutputStream.ComputeBoolSize(2, Open);
      }
      if (DialogNum != 0) {
        __size__ += pb::CodedOutputStream.ComputeInt32Size(3, DialogNum);
      }
      if (Type != global::Msg.MenuWindowRequest.Types.Type.Native) {
        __size__ += pb::CodedOutputStream.ComputeEnumSize(4, (int) Type);
      }
      return __size__;
    }

    /// <summary>
    /// Same conditions and order as CalcSerializedSize; both must change together.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void WriteTo(pb::CodedOutputStream output) {
      if (SelectCursor != 0) {
        output.WriteInt32(1, SelectCursor);
      }
      if (Open != false) {
        output.WriteBool(2, Open);
      }
      if (DialogNum != 0) {
        output.WriteInt32(3, DialogNum);
      }
      if (Type != global::Msg.MenuWindowRequest.Types.Type.Native) {
        output.WriteEnum(4, (int) Type, Type);
      }
    }
    #endregion

  }

  #endregion


  #region Messages

  /// <summary>
  /// One-field message holding a state number. ParseFrom, MergeFrom and WriteTo follow the same
  /// pattern as the classes above.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
  public sealed class EventGallery : pb::Message {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static class Types {
      #region Enums
      /// <summary>
      /// EStatusMax (12) is the highest value. EStatusNone is zero and is never written.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusSeBankLoadWait = 6,
        EStatusScriptStartWait = 7,
        EStatusScript = 8,
        EStatusScriptEnd = 9,
        EStatusEndStart = 10,
        EStatusEnd = 11,
        EStatusMax = 12,
      }

      #endregion

    }

    #region Properties

    /// <summary>
    /// Field 1, varint; left out while EStatusNone.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public Types.Mode Mode;

    #endregion
    #region Static Variable and Default Instance
    private static readonly global::Msg.EventGallery defaultInstance = new global::Msg.EventGallery();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static EventGallery DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    #endregion

    #region Static Methods

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static EventGallery CreateInstance() {
      var ret = new EventGallery();
      ret.Finish();
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static EventGallery CreateEmpty() { return new EventGallery(); }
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
    public static EventGallery ParseFrom(byte[] data) {
      EventGallery ret = new EventGallery();
      ret.MergeFrom(data);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static EventGallery ParseFrom(global::System.IO.Stream input) {
      EventGallery ret = new EventGallery();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public static EventGallery ParseFrom(pb::CodedInputStream input) {
      EventGallery ret = new EventGallery();
      ret.MergeFrom(input);
      return ret;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void MergeFrom(pb::CodedInputStream input) {
      // Only tag 8 (field 1, varint) is read. Tag 0 throws, an end-group tag returns, and
      // everything else is skipped.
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
      // Mode values 1 to 12 each fit in one varint byte, so the size is 0 for EStatusNone and 2
      // bytes (tag 8 plus value) for every other value.
      int __size__ = 0;
      if (Mode != global::Msg.EventGallery.Types.Mode.EStatusNone) {
        __size__ += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return __size__;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "3.1")]
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.EventGallery.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    #endregion

  }

  #endregion
}
