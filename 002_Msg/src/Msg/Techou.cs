/*
 * Defines protocol-buffer messages for the Techou screens: TechouTop, TechouMap, TechouKotodama
 * and TechouPresent, plus the nested Student and PresentInfo entries. Each class keeps its state
 * in public fields. MergeFrom reads those fields by switching on raw wire tags, WriteTo writes
 * them in field-number order, and CalcSerializedSize counts bytes under the same skip rules, so
 * the three must be edited together. Scalars equal to zero or false are never written, so on
 * reading they keep their default values. Each Mode field drives IsActive and IsMain, which
 * compare it against thresholds in its nested enum, so renumbering enum values changes those
 * answers.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace Msg {
  
  #region Messages
  /// <summary>
  /// Top-level Techou state: the current Mode, a MenuType, a MapEnabled flag and a KisekaeColor
  /// value, carried as four scalar wire fields numbered 1 to 4.
  /// </summary>
  public sealed class TechouTop : pb::Message, IInputProto, IStateMachineProto {
    /// <summary>
    /// One shared object returned by DefaultInstance; its fields are public and writable, so a
    /// change made through it is seen by every caller of DefaultInstance.
    /// </summary>
    private static readonly TechouTop defaultInstance = new TechouTop();

    public TechouTop() { }

    /// <summary>
    /// Runs Finish after construction, unlike CreateEmpty; Finish is empty here, so both give the
    /// same result, but ParseFrom uses this path, so work put in Finish reaches every parsed
    /// object.
    /// </summary>
    public static TechouTop CreateInstance() {
      var result = new TechouTop();
      result.Finish();
      return result;
    }
    
    public static TechouTop CreateEmpty() {
      return new TechouTop();
    }

    public static TechouTop DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    #region Nested types
    public static class Types {
      /// <summary>
      /// The numbers are the wire values; IsActive treats every value from EStatusWaitStartIn (5)
      /// upward as active, so inserting or renumbering entries shifts that boundary.
      /// </summary>
      public enum Mode {
        EStatusNon = 0,
        EStatusLoadStart = 1,
        EStatusLoadChk = 2,
        EStatusReady = 3,
        EStatusWaitLoad = 4,
        EStatusWaitStartIn = 5,
        EStatusWaitStartWait = 6,
        EStatusWaitStartOut = 7,
        EStatusSelectWait = 8,
        EStatusSelect = 9,
        EStatusTopEnd = 10,
        EStatusMenuReturn = 11,
        EStatusMenuEnd = 12,
        EStatusMenuKisekae = 13,
        EStatusMenuKisekaeOutWait = 14,
        EStatusMenuKisekaeLoadWait = 15,
        EStatusEnd = 16,
      }
      
      /// <summary>
      /// EMenuMax (6) follows the last real entry, so it equals the count of entries 0 to 5.
      /// </summary>
      public enum MenuType {
        EMenuMap = 0,
        EMenuKotodama = 1,
        EMenuPresent = 2,
        EMenuTsushinbo = 3,
        EMenuKouosoku = 4,
        EMenuSystem = 5,
        EMenuMax = 6,
      }
      
    }
    #endregion
    
    /// <summary>
    /// Field 1; when it is EStatusNon (0) it is left out of the output entirely.
    /// </summary>
    public TechouTop.Types.Mode Mode;

    public TechouTop.Types.MenuType MenuType;

    /// <summary>
    /// Field 3; only true is written, so false and absent read back the same.
    /// </summary>
    public bool MapEnabled;

    public int KisekaeColor;

    /// <summary>
    /// Each ParseFrom overload starts from CreateInstance and merges the whole input into it, so
    /// fields missing from the input keep their zero defaults.
    /// </summary>
    public static TechouTop ParseFrom(byte[] data) {
      TechouTop result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TechouTop ParseFrom(global::System.IO.Stream input) {
      TechouTop result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TechouTop ParseFrom(pb::CodedInputStream input) {
      TechouTop result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Wire tags are (field number &lt;&lt; 3) | wire type, so 8, 16, 24 and 32 are fields 1 to 4
    /// as varints; ReadTag returning false ends the loop at end of input.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        // Zero is never a legal tag, so it aborts the parse with an exception.
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        // An end-group tag means this message was embedded as a group and its end has been
        // reached, so it returns and leaves the rest of the stream to the caller.
        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }
        switch (tag) {
          // Unknown field numbers, and known numbers arriving with another wire type (such as tag
          // 10 for field 1), are consumed and dropped.
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            // If the same tag occurs twice, the later value overwrites the earlier one, since each
            // case assigns straight into the field.
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            input.ReadEnum(ref MenuType);
            break;
          }
          case 24: {
            input.ReadBool(ref MapEnabled);
            break;
          }
          case 32: {
            input.ReadInt32(ref KisekaeColor);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Fields are written in ascending field-number order, and each scalar is skipped at its
    /// default; this must stay in step with CalcSerializedSize or SerializedSize will not match the
    /// bytes written.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        // Passes both the numeric value and the enum itself to the writer.
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (MenuType != 0) {
        output.WriteEnum(2, (int) MenuType, MenuType);
      }
      if (MapEnabled != false) {
        output.WriteBool(3, MapEnabled);
      }
      if (KisekaeColor != 0) {
        // Under protobuf's int32 encoding a negative value takes a full ten-byte varint, so a
        // KisekaeColor of -1 costs 11 bytes with its tag.
        output.WriteInt32(4, KisekaeColor);
      }
    }

    /// <summary>
    /// Not cached: every read walks all fields again, so a caller that needs the value repeatedly
    /// should keep the result.
    /// </summary>
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Applies the same skip tests as WriteTo and adds tag bytes plus value bytes. For example,
    /// Mode EStatusSelect (9) with MapEnabled true gives 2 + 2 = 4 bytes, since tags 8 and 24 and
    /// the values 9 and 1 each fit in one varint byte.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (MenuType != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) MenuType);
      }
      if (MapEnabled != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, MapEnabled);
      }
      if (KisekaeColor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, KisekaeColor);
      }
      return size;
    }

    /// <summary>
    /// True for modes 5 through 16, from EStatusWaitStartIn up to EStatusEnd; for example,
    /// EStatusReady (3) and EStatusWaitLoad (4) are not active.
    /// </summary>
    public bool IsActive {
      get { return this.Mode >= Types.Mode.EStatusWaitStartIn; }
    }
    
    /// <summary>
    /// Only EStatusSelect (9) counts as main; EStatusSelectWait (8) does not.
    /// </summary>
    public bool IsMain {
      get { return this.Mode == Types.Mode.EStatusSelect; }
    }
  }
  
  /// <summary>
  /// Techou map state: a Mode, one embedded FlashAnim, lists of Places and Students, SelectCursor,
  /// SelectChara and KisekaeColor, carried as fields 1 to 7.
  /// </summary>
  public sealed class TechouMap : pb::Message, IInputProto, IStateMachineProto {
    private static readonly TechouMap defaultInstance = new TechouMap();

    public TechouMap() { }

    public static TechouMap CreateInstance() {
      var result = new TechouMap();
      result.Finish();
      return result;
    }
    
    public static TechouMap CreateEmpty() {
      return new TechouMap();
    }

    public static TechouMap DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    #region Nested types
    public static class Types {
      /// <summary>
      /// IsActive treats every value from EStatusInitialize (1) on as active, and IsMain accepts
      /// exactly values 6, 7 and 8.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFlashLoad = 2,
        EStatusWaitFlashCopy = 3,
        EStatusStart = 4,
        EStatusStartWait = 5,
        EStatusMainList = 6,
        EStatusMainChara = 7,
        EStatusMapLoad = 8,
        EStatusMainListReturnWait = 9,
        EStatusEndStart = 10,
        EStatusEnd = 11,
      }
      
      /// <summary>
      /// One entry of Students: an Id and two flags, written as fields 1 to 3 and framed as one
      /// element by the enclosing list.
      /// </summary>
      public sealed class Student : pb::Message {
        private static readonly Student defaultInstance = new Student();

        public Student() { }

        public static Student CreateInstance() {
          var result = new Student();
          result.Finish();
          return result;
        }
        
        public static Student CreateEmpty() {
          return new Student();
        }

        public static Student DefaultInstance {
          get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        /// <summary>
        /// Field 1; an Id of 0 is not written, and IsSaihara reports true for it.
        /// </summary>
        public int Id;

        public bool IsDead;

        public bool IsStay;

        public static Student ParseFrom(byte[] data) {
          Student result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }

        public static Student ParseFrom(global::System.IO.Stream input) {
          Student result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        public static Student ParseFrom(pb::CodedInputStream input) {
          Student result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Same loop as the outer messages: tags 8, 16 and 24 are fields 1 to 3 as varints, and any
        /// other tag is skipped.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            if (tag == 0) {
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            switch (tag) {
              default: {
                input.SkipField();
                break;
              }
              case 8: {
                input.ReadInt32(ref Id);
                break;
              }
              case 16: {
                input.ReadBool(ref IsDead);
                break;
              }
              case 24: {
                input.ReadBool(ref IsStay);
                break;
              }
            }
          }
        }

        /// <summary>
        /// A Student with Id 0 and both flags false writes no bytes of its own, yet the parent
        /// still emits it as a tag plus a zero length, two bytes in all.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Id != 0) {
            output.WriteInt32(1, Id);
          }
          if (IsDead != false) {
            output.WriteBool(2, IsDead);
          }
          if (IsStay != false) {
            output.WriteBool(3, IsStay);
          }
        }

        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        private int CalcSerializedSize() {
          int size = 0;
          if (Id != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, Id);
          }
          if (IsDead != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(2, IsDead);
          }
          if (IsStay != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(3, IsStay);
          }
          return size;
        }
        /// <summary>
        /// Depends only on Id, so a freshly created Student, whose Id is 0, reports true.
        /// </summary>
        public bool IsSaihara {
          get { return Id == 0; }
        }
        
      }
    }
    #endregion
    
    public TechouMap.Types.Mode Mode;

    /// <summary>
    /// Field 2; it is created with the object and written whenever it is non-null, even if its own
    /// content is empty, so unlike the scalars it always appears in the output.
    /// </summary>
    public FlashAnim FlashAnim = new FlashAnim();

    /// <summary>
    /// Field 3, repeated; each UnicodeString is written as its own tagged, length-prefixed entry.
    /// </summary>
    public scg::List<global::Msg.UnicodeString> Places = new scg::List<global::Msg.UnicodeString>();

    /// <summary>
    /// Field 4, repeated Student entries, kept in the order they were read.
    /// </summary>
    public scg::List<global::Msg.TechouMap.Types.Student> Students = new scg::List<global::Msg.TechouMap.Types.Student>();

    public int SelectCursor;

    public int SelectChara;

    public int KisekaeColor;

    public static TechouMap ParseFrom(byte[] data) {
      TechouMap result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TechouMap ParseFrom(global::System.IO.Stream input) {
      TechouMap result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TechouMap ParseFrom(pb::CodedInputStream input) {
      TechouMap result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tags 18, 26 and 34 are fields 2, 3 and 4 with the length-delimited wire type; 40, 48 and 56
    /// are fields 5 to 7 as varints.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }
        switch (tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 18: {
            // Reads into the existing FlashAnim object instead of creating a new one.
            input.ReadMessage(FlashAnim);
            break;
          }
          case 26: {
            // The list is a public field and may have been set to null, so it is recreated to give
            // ReadMessageArray a list to fill.
            if (Places == null) {
              Places = new scg::List<global::Msg.UnicodeString>();
            }
            // The existing list is handed over as it is, and nothing here clears it, so calling
            // MergeFrom on an object that already holds entries does not remove them.
            input.ReadMessageArray(tag, Places, global::Msg.UnicodeString.CreateInstance);
            break;
          }
          case 34: {
            if (Students == null) {
              Students = new scg::List<global::Msg.TechouMap.Types.Student>();
            }
            input.ReadMessageArray(tag, Students, global::Msg.TechouMap.Types.Student.CreateInstance);
            break;
          }
          case 40: {
            input.ReadInt32(ref SelectCursor);
            break;
          }
          case 48: {
            input.ReadInt32(ref SelectChara);
            break;
          }
          case 56: {
            input.ReadInt32(ref KisekaeColor);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // Null is the only skip test for message fields; an empty FlashAnim is still written as its
      // tag and a zero length.
      if (FlashAnim != null) {
        output.WriteMessage(2, FlashAnim);
      }
      if (Places != null) {
        output.WriteMessageArray<global::Msg.UnicodeString>(3, Places);
      }
      if (Students != null) {
        output.WriteMessageArray<global::Msg.TechouMap.Types.Student>(4, Students);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(5, SelectCursor);
      }
      if (SelectChara != 0) {
        output.WriteInt32(6, SelectChara);
      }
      if (KisekaeColor != 0) {
        output.WriteInt32(7, KisekaeColor);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, FlashAnim);
      }
      // Each element is sized separately with its own tag, matching one written entry per element;
      // an empty list adds nothing.
      if (Places != null) {
        foreach (global::Msg.UnicodeString i in Places) {
          size += pb::CodedOutputStream.ComputeMessageSize(3, i);
        }
      }
      if (Students != null) {
        foreach (global::Msg.TechouMap.Types.Student i in Students) {
          size += pb::CodedOutputStream.ComputeMessageSize(4, i);
        }
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, SelectCursor);
      }
      if (SelectChara != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(6, SelectChara);
      }
      if (KisekaeColor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(7, KisekaeColor);
      }
      return size;
    }

    /// <summary>
    /// True for every mode except EStatusNone (0).
    /// </summary>
    public bool IsActive {
      get { return this.Mode >= Types.Mode.EStatusInitialize; }
    }
    
    public bool IsMain {
      // EStatusMainListReturnWait (9) is not included, although it comes right after
      // EStatusMapLoad (8).
      get { return Mode == Types.Mode.EStatusMainList || Mode == Types.Mode.EStatusMainChara || Mode == Types.Mode.EStatusMapLoad; }
    }
  }
  
  /// <summary>
  /// Techou kotodama state: a Mode, a list of FlashAnim objects, KotodamaCursor, a list of Names,
  /// an InfoText message and KisekaeColor, carried as fields 1 to 6.
  /// </summary>
  public sealed class TechouKotodama : pb::Message, IInputProto, IStateMachineProto {
    private static readonly TechouKotodama defaultInstance = new TechouKotodama();

    public TechouKotodama() { }

    public static TechouKotodama CreateInstance() {
      var result = new TechouKotodama();
      result.Finish();
      return result;
    }
    
    public static TechouKotodama CreateEmpty() {
      return new TechouKotodama();
    }

    public static TechouKotodama DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    #region Nested types
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFlashLoad = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusEndStart = 6,
        EStatusEnd = 7,
      }
      
      /// <summary>
      /// EFlashMax (2) follows the last entry and equals the count of entries.
      /// </summary>
      public enum Flash {
        EFlashKotodama = 0,
        EFlashKotodamaList = 1,
        EFlashMax = 2,
      }
      
    }
    #endregion
    
    public TechouKotodama.Types.Mode Mode;

    /// <summary>
    /// Field 2 is repeated here, unlike the single FlashAnim in TechouMap, so it is read with
    /// ReadMessageArray and sized per element.
    /// </summary>
    public scg::List<global::Msg.FlashAnim> FlashAnim = new scg::List<global::Msg.FlashAnim>();

    public int KotodamaCursor;

    public scg::List<global::Msg.UnicodeString> Names = new scg::List<global::Msg.UnicodeString>();

    /// <summary>
    /// Field 5, a single embedded message, written whenever it is non-null.
    /// </summary>
    public UnicodeString InfoText = new UnicodeString();

    public int KisekaeColor;

    public static TechouKotodama ParseFrom(byte[] data) {
      TechouKotodama result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TechouKotodama ParseFrom(global::System.IO.Stream input) {
      TechouKotodama result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TechouKotodama ParseFrom(pb::CodedInputStream input) {
      TechouKotodama result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tags 18, 34 and 42 are the length-delimited fields 2, 4 and 5; tags 8, 24 and 48 are the
    /// varint fields 1, 3 and 6.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }
        switch (tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 18: {
            if (FlashAnim == null) {
              FlashAnim = new scg::List<global::Msg.FlashAnim>();
            }
            input.ReadMessageArray(tag, FlashAnim, global::Msg.FlashAnim.CreateInstance);
            break;
          }
          case 24: {
            input.ReadInt32(ref KotodamaCursor);
            break;
          }
          case 34: {
            if (Names == null) {
              Names = new scg::List<global::Msg.UnicodeString>();
            }
            input.ReadMessageArray(tag, Names, global::Msg.UnicodeString.CreateInstance);
            break;
          }
          case 42: {
            // Reads into the existing InfoText object instead of creating a new one.
            input.ReadMessage(InfoText);
            break;
          }
          case 48: {
            input.ReadInt32(ref KisekaeColor);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (FlashAnim != null) {
        output.WriteMessageArray<global::Msg.FlashAnim>(2, FlashAnim);
      }
      if (KotodamaCursor != 0) {
        output.WriteInt32(3, KotodamaCursor);
      }
      if (Names != null) {
        output.WriteMessageArray<global::Msg.UnicodeString>(4, Names);
      }
      if (InfoText != null) {
        output.WriteMessage(5, InfoText);
      }
      if (KisekaeColor != 0) {
        output.WriteInt32(6, KisekaeColor);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (FlashAnim != null) {
        foreach (global::Msg.FlashAnim i in FlashAnim) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, i);
        }
      }
      if (KotodamaCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, KotodamaCursor);
      }
      if (Names != null) {
        foreach (global::Msg.UnicodeString i in Names) {
          size += pb::CodedOutputStream.ComputeMessageSize(4, i);
        }
      }
      if (InfoText != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, InfoText);
      }
      if (KisekaeColor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(6, KisekaeColor);
      }
      return size;
    }

    /// <summary>
    /// Any mode from EStatusInitialize (1) through EStatusEnd (7) is active.
    /// </summary>
    public bool IsActive {
      get { return this.Mode >= Types.Mode.EStatusInitialize; }
    }
    
    /// <summary>
    /// Only EStatusMain (5) counts as main.
    /// </summary>
    public bool IsMain {
      get { return this.Mode == Types.Mode.EStatusMain; }
    }
  }
  
  /// <summary>
  /// Techou present state: a Mode, a list of PresentInfo entries, one FlashAnim, Curosor,
  /// KisekaeColor and a start Type, carried as fields 1 to 6.
  /// </summary>
  public sealed class TechouPresent : pb::Message, IInputProto, IStateMachineProto {
    private static readonly TechouPresent defaultInstance = new TechouPresent();

    public TechouPresent() { }

    public static TechouPresent CreateInstance() {
      var result = new TechouPresent();
      result.Finish();
      return result;
    }
    
    public static TechouPresent CreateEmpty() {
      return new TechouPresent();
    }

    public static TechouPresent DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    #region Nested types
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFileLoad = 2,
        EStatusWaitFlashLoad = 3,
        EStatusWaitFlashCopy = 4,
        EStatusStart = 5,
        EStatusStartWait = 6,
        EStatusMain = 7,
        EStatusWindowWait = 8,
        EStatusEndStart = 9,
        EStatusEnd = 10,
      }
      
      /// <summary>
      /// Value 0 is the default and is never written, so a message without field 6 reads as
      /// EPresentStartTypeNormal; CanPresent is true only for value 1.
      /// </summary>
      public enum Type {
        EPresentStartTypeNormal = 0,
        EPresentStartTypePresent = 1,
        EPresentStartTypeMax = 2,
      }
      
      /// <summary>
      /// One PresentInfo entry: Id, IsMew, Mum and IsDisp, carried as varint fields 1 to 4.
      /// </summary>
      public sealed class PresentInfo : pb::Message {
        private static readonly PresentInfo defaultInstance = new PresentInfo();

        public PresentInfo() { }

        public static PresentInfo CreateInstance() {
          var result = new PresentInfo();
          result.Finish();
          return result;
        }
        
        public static PresentInfo CreateEmpty() {
          return new PresentInfo();
        }

        public static PresentInfo DefaultInstance {
          get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public int Id;

        public bool IsMew;

        public int Mum;

        public bool IsDisp;

        public static PresentInfo ParseFrom(byte[] data) {
          PresentInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }

        public static PresentInfo ParseFrom(global::System.IO.Stream input) {
          PresentInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        public static PresentInfo ParseFrom(pb::CodedInputStream input) {
          PresentInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Tags 8, 16, 24 and 32 are fields 1 to 4; Id and Mum are read as int32 and the two flags
        /// as bools.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            if (tag == 0) {
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            switch (tag) {
              default: {
                input.SkipField();
                break;
              }
              case 8: {
                input.ReadInt32(ref Id);
                break;
              }
              case 16: {
                input.ReadBool(ref IsMew);
                break;
              }
              case 24: {
                input.ReadInt32(ref Mum);
                break;
              }
              case 32: {
                input.ReadBool(ref IsDisp);
                break;
              }
            }
          }
        }

        public override void WriteTo(pb::CodedOutputStream output) {
          if (Id != 0) {
            output.WriteInt32(1, Id);
          }
          if (IsMew != false) {
            output.WriteBool(2, IsMew);
          }
          if (Mum != 0) {
            output.WriteInt32(3, Mum);
          }
          if (IsDisp != false) {
            output.WriteBool(4, IsDisp);
          }
        }

        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// For example, Id 3 and IsDisp true, with the rest at their defaults, give 2 + 2 = 4
        /// bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Id != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, Id);
          }
          if (IsMew != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(2, IsMew);
          }
          if (Mum != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, Mum);
          }
          if (IsDisp != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(4, IsDisp);
          }
          return size;
        }
      }
    }
    #endregion
    
    public TechouPresent.Types.Mode Mode;

    /// <summary>
    /// Field 2, repeated; each PresentInfo is framed as its own entry.
    /// </summary>
    public scg::List<global::Msg.TechouPresent.Types.PresentInfo> PresentInfo = new scg::List<global::Msg.TechouPresent.Types.PresentInfo>();

    /// <summary>
    /// Field 3, written whenever it is non-null.
    /// </summary>
    public FlashAnim FlashAnim = new FlashAnim();

    /// <summary>
    /// Field 4, named Curosor as it stands; 0 is not written.
    /// </summary>
    public int Curosor;

    public int KisekaeColor;

    public TechouPresent.Types.Type Type;

    public static TechouPresent ParseFrom(byte[] data) {
      TechouPresent result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TechouPresent ParseFrom(global::System.IO.Stream input) {
      TechouPresent result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TechouPresent ParseFrom(pb::CodedInputStream input) {
      TechouPresent result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 18 is the repeated PresentInfo field 2, 26 the single FlashAnim field 3, and 48 the Type
    /// enum field 6; the other tags are varint scalars.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }
        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }
        switch (tag) {
          default: {
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 18: {
            if (PresentInfo == null) {
              PresentInfo = new scg::List<global::Msg.TechouPresent.Types.PresentInfo>();
            }
            input.ReadMessageArray(tag, PresentInfo, global::Msg.TechouPresent.Types.PresentInfo.CreateInstance);
            break;
          }
          case 26: {
            input.ReadMessage(FlashAnim);
            break;
          }
          case 32: {
            input.ReadInt32(ref Curosor);
            break;
          }
          case 40: {
            input.ReadInt32(ref KisekaeColor);
            break;
          }
          case 48: {
            input.ReadEnum(ref Type);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (PresentInfo != null) {
        output.WriteMessageArray<global::Msg.TechouPresent.Types.PresentInfo>(2, PresentInfo);
      }
      if (FlashAnim != null) {
        output.WriteMessage(3, FlashAnim);
      }
      if (Curosor != 0) {
        output.WriteInt32(4, Curosor);
      }
      if (KisekaeColor != 0) {
        output.WriteInt32(5, KisekaeColor);
      }
      // Type goes last as field 6 and is written only when it is not EPresentStartTypeNormal.
      if (Type != 0) {
        output.WriteEnum(6, (int) Type, Type);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (PresentInfo != null) {
        foreach (global::Msg.TechouPresent.Types.PresentInfo i in PresentInfo) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, i);
        }
      }
      if (FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, FlashAnim);
      }
      if (Curosor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, Curosor);
      }
      if (KisekaeColor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, KisekaeColor);
      }
      if (Type != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(6, (int) Type);
      }
      return size;
    }

    /// <summary>
    /// True for any mode other than EStatusNone (0).
    /// </summary>
    public bool IsActive {
      get { return this.Mode >= Types.Mode.EStatusInitialize; }
    }
    
    public bool IsMain {
      get { return this.Mode == Types.Mode.EStatusMain; }
    }
    
    /// <summary>
    /// Unlike IsMain, this stays true after leaving EStatusMain for EStatusWindowWait,
    /// EStatusEndStart or EStatusEnd, covering values 7 through 10.
    /// </summary>
    public bool IsStartedMain {
      get { return Mode >= Types.Mode.EStatusMain; }
    }
    
    /// <summary>
    /// Depends only on Type, not on Mode, so it can be true while the screen is inactive.
    /// </summary>
    public bool CanPresent {
      get { return this.Type == Types.Type.EPresentStartTypePresent; }
    }
  }
  
  #endregion
  
}

#endregion Designer generated code
