/*
 * Defines three protocol-buffer messages that each carry a state Mode: TowaRunGame, MonolithGame
 * and TutorialTop. Each is built by ParseFrom through CreateInstance and MergeFrom, and written
 * back by WriteTo, with CalcSerializedSize applying the same conditions. The two game messages
 * pair their Mode with a HelpManager submessage, while TutorialTop pairs it with a tutorial Type.
 * Properties such as IsActive and IsMain compare Mode by its numeric value, so the order of each
 * Mode enum is part of what those properties mean.
 */
using Google.ProtocolBuffers;
using System;
using Text = System.Text;

namespace Msg {
  //--- TowaRunGame.proto ---
  public sealed class TowaRunGame : Message {
    /// <summary>
    /// Field 1. EStatusNon (0) is the default and is never written, so an unset mode and EStatusNon
    /// read back the same.
    /// </summary>
    public global::Msg.TowaRunGame.Types.Mode Mode = global::Msg.TowaRunGame.Types.Mode.EStatusNon;
    /// <summary>
    /// Field 2. It is created up front, so WriteTo emits it unless a caller sets it to null, and
    /// MergeFrom reads into this same object.
    /// </summary>
    public global::Msg.HelpManager HelpFlashManager = new global::Msg.HelpManager();
    public TowaRunGame() {
    }
    
    
    public static TowaRunGame CreateInstance() {
      TowaRunGame result = new TowaRunGame();
      result.Finish();
      return result;
    }
    
    public static TowaRunGame CreateEmpty() {
      return new TowaRunGame();
    }
    
    public static TowaRunGame DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// Shared across callers. Its Mode and HelpFlashManager are public and mutable, so editing them
    /// affects every user of DefaultInstance.
    /// </summary>
    private static readonly TowaRunGame defaultInstance = new TowaRunGame();
    
    public override void Init()
	{
    }
    
    public override void Finish()
    {
    }
    
    public static TowaRunGame ParseFrom(byte[] data) {
      TowaRunGame result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    
    public static TowaRunGame ParseFrom(global::System.IO.Stream input) {
      TowaRunGame result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    public static TowaRunGame ParseFrom(CodedInputStream input) {
      TowaRunGame result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    #region MergeFrom
    
    /// <summary>
    /// Tag 8 is the Mode varint and tag 18 is the length-delimited HelpManager. A zero tag throws,
    /// an end-group tag returns, and other tags are skipped without being kept.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case (1 << 3) | (int)WireFormat.WireType.Varint: {
            input.ReadEnum(ref Mode);
            break;
          }
          case (2 << 3) | (int)WireFormat.WireType.LengthDelimited: {
            input.ReadMessage(HelpFlashManager);
            break;
          }
        }
      }
    }
    #endregion
    
    public override void WriteTo(CodedOutputStream output) {
      if (Mode != global::Msg.TowaRunGame.Types.Mode.EStatusNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (HelpFlashManager != null) {
        output.WriteMessage(2, HelpFlashManager);
      }
    }
    
    /// <summary>
    /// Example: Mode = EStatusPlaying (5) adds ComputeEnumSize(1, 5), a tag byte plus a one-byte
    /// varint, for 2. The HelpManager then adds its own size plus its tag and length prefix.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.TowaRunGame.Types.Mode.EStatusNon) {
        size += CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (HelpFlashManager != null) {
        size += CodedOutputStream.ComputeMessageSize(2, HelpFlashManager);
      }
      return size;
    }

    #region Properties
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    // EStatus_Boot以降はメイン起動中
    public bool IsActive { get => Mode > TowaRunGame.Types.Mode.EStatusBoot && Mode < TowaRunGame.Types.Mode.EStatusGameEnd; }
    #endregion
    
    #region Nested Types
    public static class Types {
      /// <summary>
      /// IsActive tests Mode &gt; EStatusBoot and Mode &lt; EStatusGameEnd, so it holds for values
      /// 2 to 7, EStatusLoading1 through EStatusHelp. Inserting or renumbering members moves that
      /// range.
      /// </summary>
      public enum Mode {
        EStatusNon = 0,
        EStatusBoot = 1,
        EStatusLoading1 = 2,
        EStatusLoading = 3,
        EStatusGameStart = 4,
        EStatusPlaying = 5,
        EStatusTimeup = 6,
        EStatusHelp = 7,
        EStatusGameEnd = 8,
        EStatusDestroy = 9,
      }
    }
    #endregion
    
  }
  
  //--- MonolithGame.proto ---
  public sealed class MonolithGame : Message, IInputProto, IStateMachineProto {
    /// <summary>
    /// Field 1, with the same layout as in TowaRunGame, but this enum has more states, so the same
    /// number means a different state here. For example, 5 is EStatusPlayStart here but
    /// EStatusPlaying in TowaRunGame.
    /// </summary>
    public global::Msg.MonolithGame.Types.Mode Mode = global::Msg.MonolithGame.Types.Mode.EStatusNon;
    public global::Msg.HelpManager HelpFlashManager = new global::Msg.HelpManager();
    public MonolithGame() {
    }
    
    
    public static MonolithGame CreateInstance() {
      MonolithGame result = new MonolithGame();
      result.Finish();
      return result;
    }
    
    public static MonolithGame CreateEmpty() {
      return new MonolithGame();
    }
    
    public static MonolithGame DefaultInstance {
      get { return defaultInstance; }
    }

    private static readonly MonolithGame defaultInstance = new MonolithGame();
    
    public override void Init()
	{
    }
    
    public override void Finish()
    {
    }
    
    public static MonolithGame ParseFrom(byte[] data) {
      MonolithGame result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    
    public static MonolithGame ParseFrom(global::System.IO.Stream input) {
      MonolithGame result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    public static MonolithGame ParseFrom(CodedInputStream input) {
      MonolithGame result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    #region MergeFrom
    
    /// <summary>
    /// Uses the same tag layout as TowaRunGame: 8 for Mode and 18 for HelpFlashManager.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case (1 << 3) | (int)WireFormat.WireType.Varint: {
            input.ReadEnum(ref Mode);
            break;
          }
          case (2 << 3) | (int)WireFormat.WireType.LengthDelimited: {
            input.ReadMessage(HelpFlashManager);
            break;
          }
        }
      }
    }
    #endregion
    
    public override void WriteTo(CodedOutputStream output) {
      if (Mode != global::Msg.MonolithGame.Types.Mode.EStatusNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (HelpFlashManager != null) {
        output.WriteMessage(2, HelpFlashManager);
      }
    }
    
    /// <summary>
    /// Mirrors WriteTo. Mode contributes nothing at EStatusNon, and HelpFlashManager is always
    /// counted while non-null.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.MonolithGame.Types.Mode.EStatusNon) {
        size += CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (HelpFlashManager != null) {
        size += CodedOutputStream.ComputeMessageSize(2, HelpFlashManager);
      }
      return size;
    }

    #region Properties
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    // EStatus_Boot以降はメイン起動中
    public bool IsActive { get => Mode > MonolithGame.Types.Mode.EStatusBoot && Mode < MonolithGame.Types.Mode.EStatusGameEnd; }
    /// <summary>
    /// True only at EStatusPlaying (6); EStatusPlayStart, EStatusComplete and every other state
    /// give false.
    /// </summary>
    public bool IsMain { get => Mode == MonolithGame.Types.Mode.EStatusPlaying; }
    #endregion
    
    #region Nested Types
    public static class Types {
      /// <summary>
      /// IsActive covers values 2 through 10, EStatusLoading1 to EStatusHelp, which includes
      /// EStatusComplete, EStatusFailed and EStatusTimeup. EStatusGameEnd (11) and EStatusDestroy
      /// (12) fall outside it.
      /// </summary>
      public enum Mode {
        EStatusNon = 0,
        EStatusBoot = 1,
        EStatusLoading1 = 2,
        EStatusLoading = 3,
        EStatusGameStart = 4,
        EStatusPlayStart = 5,
        EStatusPlaying = 6,
        EStatusComplete = 7,
        EStatusFailed = 8,
        EStatusTimeup = 9,
        EStatusHelp = 10,
        EStatusGameEnd = 11,
        EStatusDestroy = 12,
      }
    }
    #endregion
    
  }
  
  //--- TutorialTop.proto ---
  public sealed class TutorialTop : Message, IInputProto, IStateMachineProto {
    /// <summary>
    /// Field 1. The default EStatusNone (0) is not written.
    /// </summary>
    public global::Msg.TutorialTop.Types.Mode Mode = global::Msg.TutorialTop.Types.Mode.EStatusNone;
    /// <summary>
    /// Field 2. ETutorialModeTrial (0) is the default and is not written, so a trial tutorial sends
    /// no Type field at all.
    /// </summary>
    public global::Msg.TutorialTop.Types.Type Type = global::Msg.TutorialTop.Types.Type.ETutorialModeTrial;
    public TutorialTop() {
    }
    
    
    public static TutorialTop CreateInstance() {
      TutorialTop result = new TutorialTop();
      result.Finish();
      return result;
    }
    
    public static TutorialTop CreateEmpty() {
      return new TutorialTop();
    }
    
    public static TutorialTop DefaultInstance {
      get { return defaultInstance; }
    }

    private static readonly TutorialTop defaultInstance = new TutorialTop();
    
    public override void Init()
	{
    }
    
    public override void Finish()
    {
    }
    
    public static TutorialTop ParseFrom(byte[] data) {
      TutorialTop result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    
    public static TutorialTop ParseFrom(global::System.IO.Stream input) {
      TutorialTop result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    public static TutorialTop ParseFrom(CodedInputStream input) {
      TutorialTop result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    #region MergeFrom
    
    /// <summary>
    /// Both fields are varint enums: tag 8 is Mode and tag 16 is Type.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case (1 << 3) | (int)WireFormat.WireType.Varint: {
            input.ReadEnum(ref Mode);
            break;
          }
          case (2 << 3) | (int)WireFormat.WireType.Varint: {
            input.ReadEnum(ref Type);
            break;
          }
        }
      }
    }
    #endregion
    
    public override void WriteTo(CodedOutputStream output) {
      if (Mode != global::Msg.TutorialTop.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Type != global::Msg.TutorialTop.Types.Type.ETutorialModeTrial) {
        output.WriteEnum(2, (int) Type, Type);
      }
    }
    
    /// <summary>
    /// Example: Mode = EStatusMain with Type = ETutorialModeHelp gives 2 + 2 = 4 bytes, while
    /// EStatusNone with the trial type gives 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.TutorialTop.Types.Mode.EStatusNone) {
        size += CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Type != global::Msg.TutorialTop.Types.Type.ETutorialModeTrial) {
        size += CodedOutputStream.ComputeEnumSize(2, (int) Type);
      }
      return size;
    }

    #region Properties
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    // EStatus_Initialize以降はメイン起動中
    public bool IsActive { get => Mode >= TutorialTop.Types.Mode.EStatusInitialize; }
    /// <summary>
    /// True only at EStatusMain (5).
    /// </summary>
    public bool IsMain { get => Mode == TutorialTop.Types.Mode.EStatusMain; }
    /// <summary>
    /// Checks Type, not Mode, so it can be true in any Mode, including EStatusNone.
    /// </summary>
    public bool IsHelp { get => Type == TutorialTop.Types.Type.ETutorialModeHelp; }
    #endregion
    
    #region Nested Types
    public static class Types {
      /// <summary>
      /// IsActive is Mode &gt;= EStatusInitialize, so every member except EStatusNone counts as
      /// active, EStatusEnd included.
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
      
      public enum Type {
        ETutorialModeTrial = 0,
        ETutorialModeHelp = 1,
        ETutorialModeMax = 2,
      }
    }
    #endregion
    
  }
  
}
