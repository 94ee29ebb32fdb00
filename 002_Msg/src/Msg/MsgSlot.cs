/*
 * Defines protocol buffer messages for four state machines (SlotMachine, Escape, TrialRetry and
 * BacklogTop) plus a nested LogInfo message. Each holds a Mode enum and a few flags, numbers or
 * nested messages. Every class follows one pattern: ParseFrom makes a fresh instance and fills it
 * through MergeFrom, which reads wire tags and sends each one to a field. WriteTo and
 * CalcSerializedSize emit or measure only fields that differ from their defaults. The Is*
 * properties derive state queries from Mode, and WriteTo and CalcSerializedSize must test the same
 * conditions so the reported size matches the bytes written.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
using System.IO;

namespace Msg {
  /// <summary>
  /// Carries a Mode (field 1) and a CanBet flag (field 2). Both are public fields that callers set
  /// directly before WriteTo.
  /// </summary>
  public sealed class SlotMachine : pb::Message, IInputProto, IStateMachineProto {
    public SlotMachine() { }
    /// <summary>
    /// DefaultInstance always returns this one object. Its fields are public and writable, so a
    /// change to it is seen by every caller that reads DefaultInstance.
    /// </summary>
    private static readonly SlotMachine defaultInstance = new SlotMachine();
    /// <summary>
    /// Unlike CreateEmpty, this runs Finish on the new object. Every ParseFrom starts from here, so
    /// whatever Finish does happens before fields are merged in.
    /// </summary>
    public static SlotMachine CreateInstance() {
      SlotMachine defaultInstanceValue = new SlotMachine();
      defaultInstanceValue.Finish();
      return defaultInstanceValue;
    }

    public static SlotMachine CreateEmpty() {
      return new SlotMachine();
    }

    public static SlotMachine DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    public static class Types {

      /// <summary>
      /// These numbers are the values sent on the wire as field 1, so renumbering changes how
      /// stored or received messages decode. Value 0 is never written, so a message without field 1
      /// reads back as EStatusBoot.
      /// </summary>
      public enum Mode {
        EStatusBoot = 0,
        EStatusLoading = 1,
        EStatusGameStart = 2,
        EStatusGameBet = 3,
        EStatusBonusWait = 4,
        EStatusGameLever = 5,
        EStatusGameRotate = 6,
        EStatusHitEffect = 7,
        EStatusWild5 = 8,
        EStatusScatter3 = 9,
        EStatusBonusStart = 10,
        EStatusGameFinished = 11,
        EStatusBonusFinish = 12,
        EStatusDisplayRule = 13,
        EStatusHelp = 14,
        EStatusToConfirm = 15,
        EStatusConfirm = 16,
        EStatusToExchange = 17,
        EStatusExchange = 18,
        EStatusResume = 19,
        EStatusGameEnd = 20,
        EStatusDestroy = 21,
        EStatusExit = 22,
      }

    }

    #region Static Methods
    /// <summary>
    /// Each ParseFrom overload builds a fresh instance and merges the whole input into it. Fields
    /// absent from the input keep their defaults.
    /// </summary>
    public static SlotMachine ParseFrom(byte[] data) {
      SlotMachine message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static SlotMachine ParseFrom(global::System.IO.Stream input) {
      SlotMachine message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static SlotMachine ParseFrom(pb::CodedInputStream input) {
      SlotMachine message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    #endregion


    /// <summary>
    /// Reads tags until ReadTag returns false. A tag is the field number times 8 plus the wire
    /// type, so 8 is field 1 and 16 is field 2, both varints. Tag 0 throws. An end-group tag
    /// returns early, and any other unknown tag is skipped so inputs with extra fields still parse.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = default;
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
          case 16: {
            input.ReadBool(ref CanBet);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Fields at their default (Mode 0, CanBet false) are left out, so an all-default message
    /// serializes to zero bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (CanBet) {
        output.WriteBool(2, CanBet);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Must mirror WriteTo's conditions. Example: Mode EStatusGameBet (3) with CanBet true gives 2
    /// bytes for field 1 (tag plus one-byte varint) and 2 for field 2, so 4.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1,  (int) Mode);
      }
      if (CanBet) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, CanBet);
      }
      return size;
    }
    public Types.Mode Mode;
    public bool CanBet;

    /// <summary>
    /// True for every listed mode except EStatusBoot, the only value below EStatusLoading.
    /// </summary>
    public bool IsActive => Mode >= Types.Mode.EStatusLoading;
    public bool IsBet => Mode == Types.Mode.EStatusGameBet;
    public bool IsBonus => Mode == Types.Mode.EStatusBonusWait;
    public bool IsDysplayRule => Mode == Types.Mode.EStatusDisplayRule;
    /// <summary>
    /// Matches exactly four modes; EStatusGameRotate, EStatusHelp and every other mode give false.
    /// </summary>
    public bool IsMain => Mode is Types.Mode.EStatusGameBet or Types.Mode.EStatusBonusWait or Types.Mode.EStatusGameLever or Types.Mode.EStatusDisplayRule;
  }

  /// <summary>
  /// Same pattern as SlotMachine, with a CanAttack flag (field 2) and a nested HelpManager message
  /// (field 3).
  /// </summary>
  public sealed class Escape : pb::Message, IInputProto, IStateMachineProto {
    public Escape() { }
    private static readonly Escape defaultInstance = new Escape();
    public static Escape CreateInstance() {
      Escape defaultInstanceValue = new Escape();
      defaultInstanceValue.Finish();
      return defaultInstanceValue;
    }

    public static Escape CreateEmpty() {
      return new Escape();
    }

    public static Escape DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    public static class Types {

      /// <summary>
      /// Wire values for field 1. EStatusLoadStart is 0, the default, and is never written.
      /// </summary>
      public enum Mode {
        EStatusLoadStart = 0,
        EStatusLoading = 1,
        EStatusPlaystart = 2,
        EStatusPlaystartEnd = 3,
        EStatusPlaying = 4,
        EStatusGameOvreStart = 5,
        EStatusGameOvreEnd = 6,
        EStatusClearStart = 7,
        EStatusClearEnd = 8,
        EStatusEndWait = 9,
        EStatusEnd = 10,
      }

    }

    #region Static Methods
    public static Escape ParseFrom(byte[] data) {
      Escape message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static Escape ParseFrom(global::System.IO.Stream input) {
      Escape message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static Escape ParseFrom(pb::CodedInputStream input) {
      Escape message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    #endregion


    /// <summary>
    /// Tag 26 is field 3 with the length-delimited wire type. ReadMessage is handed the existing
    /// HelpFlashManager object to fill rather than creating one.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = default;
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
          case 16: {
            input.ReadBool(ref CanAttack);
            break;
          }
          case 26: {
            input.ReadMessage(HelpFlashManager);
            break;
          }
        }
      }
    }
    /// <summary>
    /// HelpFlashManager starts as a new instance, so field 3 is written whenever it is non-null.
    /// That holds even when it holds only defaults, since an empty nested message still costs a tag
    /// and a zero length.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (CanAttack) {
        output.WriteBool(2, CanAttack);
      }
      if (HelpFlashManager != null) {
        output.WriteMessage(3, HelpFlashManager);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Example: Mode EStatusPlaying (4), CanAttack false and an empty HelpFlashManager give 2 bytes
    /// for field 1 plus 2 for field 3 (tag and zero length), so 4.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1,  (int) Mode);
      }
      if (CanAttack) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, CanAttack);
      }
      if (HelpFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, HelpFlashManager);
      }
      return size;
    }
    public Types.Mode Mode;
    public bool CanAttack;
    /// <summary>
    /// Created with the message so parsing has an object to read field 3 into. Setting it to null
    /// drops field 3 from both WriteTo and the size.
    /// </summary>
    public global::Msg.HelpManager HelpFlashManager = new global::Msg.HelpManager();

    /// <summary>
    /// False only for EStatusLoadStart among the listed modes.
    /// </summary>
    public bool IsActive => Mode >= Types.Mode.EStatusLoading;
    public bool IsMain => Mode == Types.Mode.EStatusPlaying;
  }

  /// <summary>
  /// Carries only Mode (field 1), so a message in EStatusNone serializes to zero bytes.
  /// </summary>
  public sealed class TrialRetry : pb::Message, IInputProto, IStateMachineProto {
    public TrialRetry() { }
    private static readonly TrialRetry defaultInstance = new TrialRetry();
    public static TrialRetry CreateInstance() {
      TrialRetry defaultInstanceValue = new TrialRetry();
      defaultInstanceValue.Finish();
      return defaultInstanceValue;
    }

    public static TrialRetry CreateEmpty() {
      return new TrialRetry();
    }

    public static TrialRetry DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    public static class Types {

      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFlashLoad = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusMainEndWait = 6,
        EStatusSub = 7,
        EStatusSubEndWait = 8,
        EStatusEndStart = 9,
        EStatusEnd = 10,
      }

    }

    #region Static Methods
    public static TrialRetry ParseFrom(byte[] data) {
      TrialRetry message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static TrialRetry ParseFrom(global::System.IO.Stream input) {
      TrialRetry message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static TrialRetry ParseFrom(pb::CodedInputStream input) {
      TrialRetry message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    #endregion


    /// <summary>
    /// Only tag 8 (field 1, varint) is recognized; every other field is skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = default;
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
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1,  (int) Mode);
      }
      return size;
    }
    public Types.Mode Mode;

    /// <summary>
    /// True for all listed modes except EStatusNone.
    /// </summary>
    public bool IsActive => Mode >= Types.Mode.EStatusInitialize;
    public bool IsMain => Mode == Types.Mode.EStatusMain;
  }

  /// <summary>
  /// Holds a Mode, a nested FlashAnim (field 2), SelectCursor (field 3), a repeated list of LogInfo
  /// messages (field 4) and KisekaeColor (field 5).
  /// </summary>
  public sealed class BacklogTop : pb::Message, IInputProto, IStateMachineProto {
    public BacklogTop() { }
    private static readonly BacklogTop defaultInstance = new BacklogTop();
    public static BacklogTop CreateInstance() {
      BacklogTop defaultInstanceValue = new BacklogTop();
      defaultInstanceValue.Finish();
      return defaultInstanceValue;
    }

    public static BacklogTop CreateEmpty() {
      return new BacklogTop();
    }

    public static BacklogTop DefaultInstance {
      get { return defaultInstance; }
    }
    public override void Init() {
    }
    public override void Finish() {
    }
    public static class Types {

      /// <summary>
      /// One element of LogInfos, with Icon and Name strings (fields 1 and 2), a UnicodeString Text
      /// (field 3) and CanPlayVoice (field 4). Empty strings and false are omitted on write.
      /// </summary>
      public sealed class LogInfo : pb::Message {
        public LogInfo() { }
        private static readonly LogInfo defaultInstance = new LogInfo();
        public static LogInfo CreateInstance() {
          LogInfo defaultInstanceValue = new LogInfo();
          defaultInstanceValue.Finish();
          return defaultInstanceValue;
        }

        public static LogInfo CreateEmpty() {
          return new LogInfo();
        }

        public static LogInfo DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }

        #region Static Methods
        public static LogInfo ParseFrom(byte[] data) {
          LogInfo message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static LogInfo ParseFrom(global::System.IO.Stream input) {
          LogInfo message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static LogInfo ParseFrom(pb::CodedInputStream input) {
          LogInfo message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        #endregion


        /// <summary>
        /// Tags 10 and 18 are fields 1 and 2 as length-delimited strings. Tag 26 reads into the
        /// existing Text object, and tag 32 is field 4 as a varint bool.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = default;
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
              case 10: {
                input.ReadString(ref Icon);
                break;
              }
              case 18: {
                input.ReadString(ref Name);
                break;
              }
              case 26: {
                input.ReadMessage(Text);
                break;
              }
              case 32: {
                input.ReadBool(ref CanPlayVoice);
                break;
              }
            }
          }
        }
        /// <summary>
        /// Text is initialized non-null, so field 3 is always written unless a caller sets it to
        /// null.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Icon != "") {
            output.WriteString(1, Icon);
          }
          if (Name != "") {
            output.WriteString(2, Name);
          }
          if (Text != null) {
            output.WriteMessage(3, Text);
          }
          if (CanPlayVoice) {
            output.WriteBool(4, CanPlayVoice);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        /// <summary>
        /// Example: Icon "a", Name empty, an empty Text and CanPlayVoice true. That gives 3 bytes
        /// for field 1 (tag, length, one byte), 2 for field 3 and 2 for field 4, so 7.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Icon != "") {
            size += pb::CodedOutputStream.ComputeStringSize(1, Icon);
          }
          if (Name != "") {
            size += pb::CodedOutputStream.ComputeStringSize(2, Name);
          }
          if (Text != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(3, Text);
          }
          if (CanPlayVoice) {
            size += pb::CodedOutputStream.ComputeBoolSize(4, CanPlayVoice);
          }
          return size;
        }
        public string Icon = "";
        public string Name = "";
        public global::Msg.UnicodeString Text = new global::Msg.UnicodeString();
        public bool CanPlayVoice;
      }

      
      /// <summary>
      /// Wire values for field 1. The names and numbers match TrialRetry's Mode up to EStatusMain
      /// and then differ (EStatusEndStart is 6 here, 9 there), so values cannot be carried between
      /// the two enums by number.
      /// </summary>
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

    }

    #region Static Methods
    public static BacklogTop ParseFrom(byte[] data) {
      BacklogTop message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static BacklogTop ParseFrom(global::System.IO.Stream input) {
      BacklogTop message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static BacklogTop ParseFrom(pb::CodedInputStream input) {
      BacklogTop message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    #endregion


    /// <summary>
    /// Tags 8, 24 and 40 are fields 1, 3 and 5 as varints; 18 and 34 are fields 2 and 4,
    /// length-delimited. Each LogInfo arrives under its own tag 34, and ReadMessageArray builds
    /// elements with LogInfo.CreateInstance for LogInfos.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = default;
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
          case 18: {
            input.ReadMessage(this.FlashAnim);
            break;
          }
          case 24: {
            input.ReadInt32(ref SelectCursor);
            break;
          }
          case 34: {
            // Recreates the list if a caller has set LogInfos to null, so the read below always
            // has a list to fill.
            if (LogInfos == null) {
              LogInfos = new scg::List<Types.LogInfo>();
            }
            input.ReadMessageArray(tag, LogInfos, Types.LogInfo.CreateInstance);
            break;
          }
          case 40: {
            input.ReadInt32(ref KisekaeColor);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Order follows the field numbers 1 to 5; a null FlashAnim or LogInfos drops that field
    /// entirely.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (this.FlashAnim != null) {
        output.WriteMessage(2, this.FlashAnim);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(3, SelectCursor);
      }
      if (LogInfos != null) {
        output.WriteMessageArray(4, LogInfos);
      }
      if (KisekaeColor != 0) {
        output.WriteInt32(5, KisekaeColor);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1,  (int) Mode);
      }
      if (this.FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, this.FlashAnim);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, SelectCursor);
      }
      // Repeated field: each element adds its own tag and length prefix. Example: two default
      // LogInfo entries each hold a non-null empty Text worth 2 bytes. Each then costs 1 tag + 1
      // length + 2 = 4 bytes, so 8 in total.
      if (LogInfos != null) {
        foreach (Types.LogInfo element in LogInfos)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(4, element);
        }
      }
      if (KisekaeColor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, KisekaeColor);
      }
      return size;
    }
    public Types.Mode Mode;
    /// <summary>
    /// Initialized so tag 18 has an object to read into. While it stays non-null, field 2 is always
    /// written.
    /// </summary>
    public global::Msg.FlashAnim FlashAnim = new global::Msg.FlashAnim();
    public int SelectCursor;
    public scg::List<Types.LogInfo> LogInfos = new scg::List<Types.LogInfo>();

    public int KisekaeColor;
    /// <summary>
    /// True for all listed modes except EStatusNone. IsInitialize and IsMain each test exactly one
    /// mode.
    /// </summary>
    public bool IsActive => Mode >= Types.Mode.EStatusInitialize;
    public bool IsInitialize => Mode == Types.Mode.EStatusInitialize;
    public bool IsMain => Mode == Types.Mode.EStatusMain;
  }

}
