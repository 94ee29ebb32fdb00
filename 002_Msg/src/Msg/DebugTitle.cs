/*
 * Defines two protocol-buffer messages for a debug title screen: DebugTitle carries the screen's
 * current Mode, and DebugTitleRequest carries a menu cursor plus a chosen casino entry and
 * minigame. Each message is filled by reading tagged fields from a CodedInputStream in MergeFrom,
 * and emitted by WriteTo, which skips every field still at its zero value. SerializedSize applies
 * the same skip rules so that it matches what WriteTo writes. DebugTitle also answers IsActive
 * from its Mode through the IStateMachineProto interface.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
namespace Msg {
  #region Messages
  /// <summary>
  /// State snapshot of the debug title screen. Its only field is Mode, and IsActive is derived from
  /// it.
  /// </summary>
  public sealed class DebugTitle : pb::Message, IStateMachineProto {
    #region Fields
    public global::Msg.DebugTitle.Types.Mode Mode;
    #endregion

    #region Constructors
    public DebugTitle() { }
    #endregion

    #region Object methods
    /// <summary>
    /// CreateInstance runs Finish after construction, and CreateEmpty does not. Both Finish and
    /// Init are empty here, so the two currently give the same result.
    /// </summary>
    public static DebugTitle CreateInstance() {
      var obj = new DebugTitle();
      obj.Finish();
      return obj;
    }

    public static DebugTitle CreateEmpty() {
      return new DebugTitle();
    }

    /// <summary>
    /// Returns one shared static object. Its fields are public, so any change made to it is seen by
    /// every caller of DefaultInstance.
    /// </summary>
    public static DebugTitle DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #endregion

    #region Messages functions
    /// <summary>
    /// Each ParseFrom overload builds a fresh instance and merges the whole input into it. Fields
    /// absent from the input keep their zero values.
    /// </summary>
    public static DebugTitle ParseFrom(byte[] data) {
      var obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }
    public static DebugTitle ParseFrom(global::System.IO.Stream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    public static DebugTitle ParseFrom(pb::CodedInputStream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    /// <summary>
    /// A tag is the field number shifted left by three, ORed with the wire type. Tag 8 is field 1
    /// as a varint (1&lt;&lt;3|0). A zero tag is rejected, an end-group tag stops the read, and
    /// unknown tags are skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadEnum<global::Msg.DebugTitle.Types.Mode>(ref Mode);
            break;
          default:
            // Ends the merge at an end-group marker, so that a message nested as a group stops at
            // its own boundary.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
        }
      }
    }
    /// <summary>
    /// Mode is written only when it is non-zero. WaitLoad is 0 and is never written, so a reader
    /// sees an absent field and falls back to WaitLoad anyway.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Must apply the same zero checks as WriteTo. Otherwise the size reported for length prefixes
    /// would disagree with the bytes actually written.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion

    #region IStateMachineProto Members
    /// <summary>
    /// True for every mode except WaitLoad and CasinoSelect. For example, MenuSelect (4) gives
    /// true, while a freshly parsed empty message (WaitLoad, 0) gives false.
    /// </summary>
    public bool IsActive {
      get {
        var mode = Mode;
        return !(mode == global::Msg.DebugTitle.Types.Mode.WaitLoad || mode == global::Msg.DebugTitle.Types.Mode.CasinoSelect);
      }
    }
    #endregion

    #region Static variables
    private static readonly DebugTitle defaultInstance = new DebugTitle();
    #endregion

    #region Nested types
    public static class Types {
      /// <summary>
      /// The numbers are wire values read and written as field 1, so changing one alters how stored
      /// or sent data is interpreted.
      /// </summary>
      public enum Mode {
        WaitLoad = 0,
        TitleFrameIn = 1,
        TitleWait = 2,
        TitleToMenu = 3,
        MenuSelect = 4,
        MenuFadeOut = 5,
        MenuToTitle = 6,
        MenuToFile = 7,
        FileSelect = 8,
        FileToMenu = 9,
        FileFadeOut = 10,
        MenuToMinigame = 11,
        MinigameSelect = 12,
        MinigameReturn = 13,
        MinigameToMenu = 14,
        MinigameToRironStage = 15,
        RironStageSelect = 16,
        RironReturn = 17,
        RironStageToMinigame = 18,
        MinigameToBrainStage = 19,
        BrainStageSelect = 20,
        BrainReturn = 21,
        BrainStageToMinigame = 22,
        MinigameToAnagramStage = 23,
        AnagramStageSelect = 24,
        AnagramReturn = 25,
        AnagramStageToMinigame = 26,
        MinigameToImaginationStage = 27,
        ImaginationStageSelect = 28,
        ImaginationReturn = 29,
        ImaginationStageToMinigame = 30,
        MinigameToCasino = 31,
        CasinoSelect = 32,
        CasinoReturn = 33,
        CasinoToMinigame = 34,
        MenuToProduct = 35,
        ProductSelect = 36,
        ProductToMenu = 37,
        Exit = 38,
      }
    }
    #endregion
  }

  /// <summary>
  /// Request message for the debug title screen, carrying a menu cursor position, a casino entry
  /// and a minigame choice.
  /// </summary>
  public sealed class DebugTitleRequest : pb::Message {
    #region Fields
    public int MenuCursor;
    public global::Msg.DebugTitleRequest.Types.Casino Casino;
    public global::Msg.DebugTitleRequest.Types.MiniGame MiniGame;
    #endregion

    #region Constructors
    public DebugTitleRequest() { }
    #endregion

    #region Object methods
    public static DebugTitleRequest CreateInstance() {
      var obj = new DebugTitleRequest();
      obj.Finish();
      return obj;
    }

    public static DebugTitleRequest CreateEmpty() {
      return new DebugTitleRequest();
    }

    public static DebugTitleRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #endregion

    #region Messages functions
    public static DebugTitleRequest ParseFrom(byte[] data) {
      var obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }
    public static DebugTitleRequest ParseFrom(global::System.IO.Stream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    public static DebugTitleRequest ParseFrom(pb::CodedInputStream input) {
      var obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }
    /// <summary>
    /// Tags 8, 16 and 24 are fields 1, 2 and 3, each a varint.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          case 8:
            input.ReadInt32(ref MenuCursor);
            break;
          case 16:
            input.ReadEnum<global::Msg.DebugTitleRequest.Types.Casino>(ref Casino);
            break;
          case 24:
            input.ReadEnum<global::Msg.DebugTitleRequest.Types.MiniGame>(ref MiniGame);
            break;
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
        }
      }
    }
    public override void WriteTo(pb::CodedOutputStream output) {
      // Zero cursor values are omitted. A negative cursor is encoded as a ten-byte varint, so
      // MenuCursor = -1 costs 11 bytes including the tag.
      if (MenuCursor != 0) {
        output.WriteInt32(1, MenuCursor);
      }
      if (Casino != 0) {
        output.WriteEnum(2, (int)Casino, Casino);
      }
      if (MiniGame != 0) {
        output.WriteEnum(3, (int)MiniGame, MiniGame);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (MenuCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, MenuCursor);
      }
      if (Casino != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Casino);
      }
      if (MiniGame != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(3, (int) MiniGame);
      }
      return size;
    }
    #endregion

    #region Static variables
    private static readonly DebugTitleRequest defaultInstance = new DebugTitleRequest();
    #endregion

    #region Nested types
    public static class Types {
      /// <summary>
      /// CasinoNum equals the count of entries before it (0 through 9), so it can serve as a bound
      /// rather than a real choice.
      /// </summary>
      public enum Casino {
        CasinoNone = 0,
        CasinoCoinExchange = 1,
        CasinoPrizeExchange = 2,
        CasinoTowaRun = 3,
        CasinoSakeNoTukamidori = 4,
        CasinoMonolith = 5,
        CasinoSlot00 = 6,
        CasinoSlot01 = 7,
        CasinoSlot02 = 8,
        CasinoSlot10 = 9,
        CasinoNum = 10,
      }
      /// <summary>
      /// MinigameBrainDrive is 0, so choosing it writes nothing for field 3. A reader sees it only
      /// through the default value.
      /// </summary>
      public enum MiniGame {
        MinigameBrainDrive = 0,
        MinigameAnagram = 1,
        MinigameImagination = 2,
        MinigameEscape = 3,
        MinigameRiron = 4,
        MinigameCasino = 5,
        MinigameKinko = 6,
        MinigameNum = 7,
      }
    }
    #endregion
  }
  #endregion
}

#endregion Designer generated code
