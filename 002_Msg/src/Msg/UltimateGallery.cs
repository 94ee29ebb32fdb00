/*
 * Holds the ultimate gallery screen's state: an active flag, a mode, a cursor, a request to replay
 * an event scene, and two flash animation objects for the list and its items. It reads and writes
 * these as protocol buffer bytes. ParseFrom creates an instance and merges bytes into it, reading
 * the nested animations into the existing objects. WriteTo and CalcSerializedSize cover fields 1
 * to 6 with matching skip rules. The IsMain, IsFullSize and CanInput properties read Mode only and
 * are not serialized.
 */
using pb = global::Google.ProtocolBuffers;
#pragma warning disable 1591, 0612, 3021
namespace Msg {

    #region Messages

    public sealed class UltimateGallery : pb::Message {
    /// <summary>
    /// Shared static default; its public fields and animation objects are mutable for every reader.
    /// </summary>
    private static readonly UltimateGallery defaultInstance = new UltimateGallery();

    public static UltimateGallery DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// アクティブ
    /// </summary>
    public bool IsActive;

    /// <summary>
    /// モード
    /// </summary>
    public global::Msg.UltimateGallery.Types.Mode Mode;

    /// <summary>
    /// 選択カーソル
    /// </summary>
    public int SelectCursor;

    /// <summary>
    /// イベントシーンの見直し要請
    /// </summary>
    public bool ViewRequest;

    /// <summary>
    /// リストアニメ
    /// </summary>
    public global::Msg.FlashAnim ListFlash = new global::Msg.FlashAnim();

    /// <summary>
    /// リストアイテムアニメ
    /// </summary>
    public global::Msg.FlashAnim ListItemFlash = new global::Msg.FlashAnim();

    public UltimateGallery() { }

    #region Nested types
    public static class Types {
      public enum Mode {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 初期化
        /// </summary>
        Initialize = 1,
        /// <summary>
        /// サーバからデータ待ち
        /// </summary>
        LoadWait = 2,
        /// <summary>
        /// ギャラリー開始開始
        /// </summary>
        Start = 3,
        /// <summary>
        /// ギャラリー開始待ち
        /// </summary>
        StartWait = 4,
        /// <summary>
        /// メイン
        /// </summary>
        Main = 5,
        /// <summary>
        /// アイテム購入選択から
        /// </summary>
        BuyWindowSelect = 6,
        /// <summary>
        /// アイテム購入選択からメインに戻ってきた
        /// </summary>
        BuyWindowSelectMain = 7,
        /// <summary>
        /// 資金不足
        /// </summary>
        NotEnoughMeadlWindow = 8,
        /// <summary>
        /// 資金不足からメインに戻ってきた
        /// </summary>
        NotEnoughMeadlWindowMain = 9,
        /// <summary>
        /// アートワーク
        /// </summary>
        ArtworkStartWait = 10,
        /// <summary>
        /// アートワーク
        /// </summary>
        Artwork = 11,
        /// <summary>
        /// アートワークから戻る
        /// </summary>
        ArtworkToMain = 12,
        /// <summary>
        /// アートワークから戻るアニメ待ち
        /// </summary>
        ArtworkToMainWait = 13,
        /// <summary>
        /// 終了開始
        /// </summary>
        EndStart = 14,
        /// <summary>
        /// 終了
        /// </summary>
        End = 15,
        /// <summary>
        /// Max is one past End, equal to the number of values before it.
        /// </summary>
        Max = 16,
      }

    }
    #endregion

    public static UltimateGallery CreateInstance() {
      UltimateGallery obj = new UltimateGallery();
      obj.Finish();
      return obj;
    }

    public static UltimateGallery CreateEmpty() {
      return new UltimateGallery();
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    public static UltimateGallery ParseFrom(byte[] data) {
      UltimateGallery obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static UltimateGallery ParseFrom(global::System.IO.Stream input) {
      UltimateGallery obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static UltimateGallery ParseFrom(pb::CodedInputStream input) {
      UltimateGallery obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    /// <summary>
    /// Tags 8, 16, 40 and 48 are varint fields 1, 2, 5 and 6; tags 26 and 34 are length-delimited
    /// fields 3 and 4 holding the two animations.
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
            input.ReadBool(ref IsActive);
            break;
          }
          case 16: {
            input.ReadEnum<global::Msg.UltimateGallery.Types.Mode>(ref Mode);
            break;
          }
          case 26: {
            // Reads into the ListFlash object already held instead of creating a new one.
            input.ReadMessage(ListFlash);
            break;
          }
          case 34: {
            input.ReadMessage(ListItemFlash);
            break;
          }
          case 40: {
            input.ReadInt32(ref SelectCursor);
            break;
          }
          case 48: {
            input.ReadBool(ref ViewRequest);
            break;
          }
        }
      }
    }

    /// <summary>
    /// IsActive here is a stored field, written as field 1 when true; the two animation objects are
    /// written whenever non-null, even if empty.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (IsActive) {
        output.WriteBool(1, IsActive);
      }
      if (Mode != Types.Mode.None) {
        output.WriteEnum(2, (int)Mode, Mode);
      }
      if (ListFlash != null) {
        output.WriteMessage(3, ListFlash);
      }
      if (ListItemFlash != null) {
        output.WriteMessage(4, ListItemFlash);
      }
      // A negative cursor takes a ten-byte varint, since int32 values are sign-extended on the
      // wire.
      if (SelectCursor != 0) {
        output.WriteInt32(5, SelectCursor);
      }
      if (ViewRequest) {
        output.WriteBool(6, ViewRequest);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: IsActive true, Mode Main, two empty animations and cursor 2 give 2 + 2 + 2 + 2 + 2
    /// = 10 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (IsActive) {
        size += pb::CodedOutputStream.ComputeBoolSize(1, IsActive);
      }
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int)Mode);
      }
      if (ListFlash != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, ListFlash);
      }
      if (ListItemFlash != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, ListItemFlash);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(5, SelectCursor);
      }
      if (ViewRequest) {
        size += pb::CodedOutputStream.ComputeBoolSize(6, ViewRequest);
      }
      return size;
    }

    /// <summary>
    /// True only in Main (5), not in the modes that return to it, such as BuyWindowSelectMain.
    /// </summary>
    public bool IsMain {
      get { return Mode == Types.Mode.Main; }
    }

    /// <summary>
    /// True only in Artwork (11); ArtworkStartWait and ArtworkToMain return false.
    /// </summary>
    public bool IsFullSize {
      get { return Mode == Types.Mode.Artwork; }
    }

    /// <summary>
    /// Example: Mode Main or Artwork gives true; Mode ArtworkToMainWait gives false, as do None and
    /// every buy-window and end mode.
    /// </summary>
    public bool CanInput {
      get { return IsMain || IsFullSize; }
    }

    }

    #endregion
}
