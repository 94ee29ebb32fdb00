/*
 * Holds the title screen's state, a mode from a 24-value enum and whether save data exists, and
 * converts it to and from protocol buffer bytes. ParseFrom creates an instance through
 * CreateInstance and lets MergeFrom read tags 8 (mode) and 16 (save flag), skipping unknown
 * fields. WriteTo and CalcSerializedSize omit Mode None and IsSaveData false in the same way, so a
 * fresh instance is zero bytes long.
 */
using pb = global::Google.ProtocolBuffers;
#pragma warning disable 1591, 0612, 3021
namespace Msg {

    #region Messages

    public sealed class SuccessTitleUi : pb::Message {
    private static readonly SuccessTitleUi defaultInstance = new SuccessTitleUi();

    public static SuccessTitleUi DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// モード
    /// </summary>
    public global::Msg.SuccessTitleUi.Types.Mode Mode;

    /// <summary>
    /// セーブデータの有無
    /// </summary>
    public bool IsSaveData;

    public SuccessTitleUi() { }

    #region Nested types
    public static class Types {
      /// <summary>
      /// None is 0 and never written; values run from 0 through 23, so every mode fits in one
      /// varint byte.
      /// </summary>
      public enum Mode {
        None = 0,
        Load = 1,
        FadeIn = 2,
        InInit = 3,
        In = 4,
        InMenu = 5,
        Select = 6,
        SelectYN = 7,
        SelectYnwait = 8,
        SelectYnout = 9,
        SelectOK = 10,
        SelectOkwait = 11,
        SelectOkclose = 12,
        Out = 13,
        FadeOut = 14,
        StartSetting = 15,
        LoadGame = 16,
        Carddess = 17,
        ExitSuccess = 18,
        StartSaveNewGame = 19,
        WaitSaveNewGame = 20,
        EndSaveNewGame = 21,
        RetrySaveNewGame = 22,
        WaitRetrySaveNewGame = 23,
      }

    }
    #endregion

    public static SuccessTitleUi CreateInstance() {
      SuccessTitleUi obj = new SuccessTitleUi();
      obj.Finish();
      return obj;
    }

    public static SuccessTitleUi CreateEmpty() {
      return new SuccessTitleUi();
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    public static SuccessTitleUi ParseFrom(byte[] data) {
      SuccessTitleUi obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static SuccessTitleUi ParseFrom(global::System.IO.Stream input) {
      SuccessTitleUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static SuccessTitleUi ParseFrom(pb::CodedInputStream input) {
      SuccessTitleUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    /// <summary>
    /// Fields that are present overwrite the current values and absent fields keep them, so merging
    /// into a reused instance does not reset Mode or IsSaveData.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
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
            input.ReadEnum<global::Msg.SuccessTitleUi.Types.Mode>(ref Mode);
            break;
          }
          case 16: {
            input.ReadBool(ref IsSaveData);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      // Only true is written; false is the default and reads back when field 2 is absent.
      if (IsSaveData) {
        output.WriteBool(2, IsSaveData);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: Mode Load with IsSaveData true gives 2 + 2 = 4 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      if (IsSaveData) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, IsSaveData);
      }
      return size;
    }

    }

    #endregion
}
