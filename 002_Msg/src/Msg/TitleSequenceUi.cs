/*
 * Gathers title and main-menu state into one protocol buffer message. It holds a Mode step, nested
 * DifficultySelect, ChapterSelect, ResultFlashManager, FlashAnim and TechouOption messages, and a
 * MenuOpenFlg list of bools. MergeFrom routes each tag to its field, merging nested messages into
 * the instances created at construction and appending to the list. WriteTo and CalcSerializedSize
 * use the same field numbers, 1 to 7, and the same tests. They omit Mode at EStatusNone and any
 * nested message or list that is null. IsActive and IsLanguageSelect read Mode alone.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  public sealed class TitleSequenceUi : pb::Message, IStateMachineProto {
    public TitleSequenceUi.Types.Mode Mode;
    /// <summary>
    /// The nested messages start non-null, so ReadMessage always has an object to fill. It also
    /// means each one is written on every WriteTo call, at least as a tag and a zero length.
    /// </summary>
    public DifficultySelect DifficultySelect = new DifficultySelect();
    public ChapterSelect ChapterSelect = new ChapterSelect();
    public ResultFlashManager ResultFlashManager = new ResultFlashManager();
    public FlashAnim FlashAnim = new FlashAnim();
    /// <summary>
    /// Field 6. Parsed entries are appended after any already present, so parsing into a non-empty
    /// list keeps the earlier flags.
    /// </summary>
    public scg::List<bool> MenuOpenFlg = new scg::List<bool>();
    public TechouOption TechouOption = new TechouOption();

    public TitleSequenceUi() {
    }
    private static readonly TitleSequenceUi defaultInstance = new TitleSequenceUi();
    /// <summary>
    /// Constructor
    /// </summary>
    public static TitleSequenceUi CreateInstance() {
      var result = new TitleSequenceUi();
      result.Finish();
      return result;
    }

    /// <summary>
    /// Create empty GeneratedMessage
    /// </summary>
    public static TitleSequenceUi CreateEmpty() {
      return new TitleSequenceUi();
    }

    /// <summary>
    /// Default instance for initialization or null comparison
    /// </summary>
    public static TitleSequenceUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #region Parse From Methods
    public static TitleSequenceUi ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TitleSequenceUi ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TitleSequenceUi ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    #endregion

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        // Tags are the field number shifted left by three, OR'd with the wire type. Tag 8 is Mode
        // as a varint, and 18, 26, 34, 42 and 58 are fields 2, 3, 4, 5 and 7 as length-delimited
        // messages.
        switch (tag) {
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
            // Fills the existing DifficultySelect, so fields absent from this entry keep their
            // earlier values.
            input.ReadMessage(this.DifficultySelect);
            break;
          }
          case 26: {
            input.ReadMessage(this.ChapterSelect);
            break;
          }
          case 34: {
            input.ReadMessage(this.ResultFlashManager);
            break;
          }
          case 42: {
            input.ReadMessage(this.FlashAnim);
            break;
          }
          case 48:
          // Tag 48 is field 6 as one varint bool and 50 is field 6 length-delimited. ReadBoolArray
          // receives the tag so it can handle either form.
          case 50: {
            // Recreates the list if it was set to null, because ReadBoolArray appends into it.
            if (MenuOpenFlg == null) {
              MenuOpenFlg = new scg::List<bool>();
            }
            input.ReadBoolArray(tag, MenuOpenFlg);
            break;
          }
          case 58: {
            input.ReadMessage(this.TechouOption);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, (object) Mode);
      }
      if (this.DifficultySelect != null) {
        output.WriteMessage(2, this.DifficultySelect);
      }
      if (this.ChapterSelect != null) {
        output.WriteMessage(3, this.ChapterSelect);
      }
      if (this.ResultFlashManager != null) {
        output.WriteMessage(4, this.ResultFlashManager);
      }
      if (this.FlashAnim != null) {
        output.WriteMessage(5, this.FlashAnim);
      }
      if (MenuOpenFlg != null) {
        output.WriteBoolArray(6, MenuOpenFlg);
      }
      if (this.TechouOption != null) {
        output.WriteMessage(7, this.TechouOption);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (this.DifficultySelect != null) {
        // The message size includes its length prefix. For example, a DifficultySelect with Mode
        // EStatusRun (5) and the default Type is 2 bytes inside, so it adds 1 + 1 + 2 = 4 bytes
        // here.
        size += pb::CodedOutputStream.ComputeMessageSize(2, this.DifficultySelect);
      }
      if (this.ChapterSelect != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, this.ChapterSelect);
      }
      if (this.ResultFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, this.ResultFlashManager);
      }
      if (this.FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, this.FlashAnim);
      }
      if (MenuOpenFlg != null) {
        // Counts a tag and a one-byte value per flag, so three flags give 3 × 2 = 6 bytes.
        foreach (bool element in MenuOpenFlg) {
          size += pb::CodedOutputStream.ComputeBoolSize(6, element);
        }
      }
      if (this.TechouOption != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(7, this.TechouOption);
      }
      return size;
    }

    public bool IsActive {
      // True for every state from EStatusInitialize (1) up, including EStatusMax (69). Only
      // EStatusNone is inactive.
      get { return Mode >= Types.Mode.EStatusInitialize; }
    }

    public bool IsLanguageSelect {
      // Covers only the two language-select states, 20 and 21.
      get { return Mode == Types.Mode.EStatusLanguageSelectStart || Mode == Types.Mode.EStatusLanguageSelectWait; }
    }

    #region Nested types
    public static class Types {
      /// <summary>
      /// IsActive and IsLanguageSelect depend on these numbers, so renumbering changes their
      /// results.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusTitleStartEffectStart = 4,
        EStatusTitleStartEffectWait = 5,
        EStatusTitleStart = 6,
        EStatusTitleWait = 7,
        EStatusTitleKeyWaitGameStart = 8,
        EStatusTitleSelectMenuStart = 9,
        EStatusTitleSelectMenuWait = 10,
        EStatusTitleKeyWaitSelectMenu = 11,
        EStatusCrossSelectMenuStart = 12,
        EStatusCrossSelectMenuWait = 13,
        EStatusCrossKeyWaitSelectMenu = 14,
        EStatusTitleSaveInheritingStartWait = 15,
        EStatusTitleSaveInheritingWait = 16,
        EStatusTitleSaveInheritingLoadStart = 17,
        EStatusTitleSaveInheritingLoadWait = 18,
        EStatusTitleSaveInheritingLoadCheckWait = 19,
        EStatusLanguageSelectStart = 20,
        EStatusLanguageSelectWait = 21,
        EStatusTitleSaveLoadStartWait = 22,
        EStatusTitleSaveLoadWait = 23,
        EStatusTitleCrossSaveStartWait = 24,
        EStatusTitleCrossSaveWait = 25,
        EStatusTitleCrossSaveLocalSaveStart = 26,
        EStatusTitleCrossSaveLocalSaveCheck = 27,
        EStatusTitleCrossSaveLocalSaveExe = 28,
        EStatusTitleToMainMenuEndWait = 29,
        EStatusTitleToMainMenuStart = 30,
        EStatusTitleToMainMenuWait = 31,
        EStatusMainMenuToTitleEndWait = 32,
        EStatusMainMenuToTitleStart = 33,
        EStatusMainMenuToTitleWait = 34,
        EStatusMainMenuStart = 35,
        EStatusMainMenuWait = 36,
        EStatusMainMenuRestart = 37,
        EStatusMainMenuRestartWait = 38,
        EStatusMainMenuKeyWait = 39,
        EStatusChapterSelectWait = 40,
        EStatusDifficultSelectWait = 41,
        EStatusOptionSelectWait = 42,
        EStatusDifficultSelectChapterWait = 43,
        EStatusTrialResultWait = 44,
        EStatusMainMenuToDifficultWait = 45,
        EStatusMainMenuToChapterSelectWait = 46,
        EStatusMainMenuToOptionWait = 47,
        EStatusChapterToDifficultWait = 48,
        EStatusDifficultToChapterWait = 49,
        EStatusChapterToResultWait = 50,
        EStatusResultToChapterWait = 51,
        EStatusContinueWindowStart = 52,
        EStatusContinueWindowWait = 53,
        EStatusContinueStartWait = 54,
        EStatusPlaygoWindowStartTypeA = 55,
        EStatusPlaygoWindowStartTypeB = 56,
        EStatusPlaygoWait = 57,
        EStatusVerDownGameWait = 58,
        EStatusTitleReturnWindowStart = 59,
        EStatusTitleReturnWindowWait = 60,
        EStatusGameEndWindowStart = 61,
        EStatusGameEndWindowWait = 62,
        EStatusSceneChangeStart = 63,
        EStatusSceneChangeWait = 64,
        EStatusMainMenuSeLoadingStart = 65,
        EStatusMainMenuSeLoadingWait = 66,
        EStatusMainMenuEndStart = 67,
        EStatusMainMenuEnd = 68,
        EStatusMax = 69,
      }
      
    }
    #endregion
    
  }
}

#endregion Designer generated code
