/*
 * Carries the state of the character card package selection screen: its mode, the highlighted
 * package index, a list of flash animations, the package data and three display strings. It reads
 * and writes these as protocol buffer bytes. ParseFrom creates an instance and merges bytes into
 * it, and MergeFrom fills the existing nested objects in place. WriteTo and CalcSerializedSize
 * emit the fields in field-number order, which differs from declaration order. Nested message
 * fields are written whenever they are non-null, so with the constructor's defaults an otherwise
 * empty object still serializes four empty messages.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace Msg {

    #region Messages

    public sealed class SuccessCharacterSelectUi : pb::Message {
    private static readonly SuccessCharacterSelectUi defaultInstance = new SuccessCharacterSelectUi();

    public static SuccessCharacterSelectUi DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// モード
    /// </summary>
    public global::Msg.SuccessCharacterSelectUi.Types.Mode Mode;

    /// <summary>
    /// 選択中のカードパッケージ
    /// </summary>
    public int SelectCursor;

    /// <summary>
    /// Field 2 and the only repeated field; every element is written as its own field 2 entry.
    /// </summary>
    public scg::List<global::Msg.FlashAnim> FlashAnim = new scg::List<global::Msg.FlashAnim>();

    /// <summary>
    /// カードパッケージ
    /// </summary>
    public global::Msg.SuccessCharacterPackage Package = new global::Msg.SuccessCharacterPackage();

    /// <summary>
    /// 何設定中かを取得する
    /// </summary>
    public global::Msg.UnicodeString SettingChara = new global::Msg.UnicodeString();

    /// <summary>
    /// 「はい」ボタンの表示文言
    /// </summary>
    public global::Msg.UnicodeString ChoicesYes = new global::Msg.UnicodeString();

    /// <summary>
    /// 「いいえ」ボタンの表示文言
    /// </summary>
    public global::Msg.UnicodeString ChoicesNo = new global::Msg.UnicodeString();

    public SuccessCharacterSelectUi() { }

    #region Nested types
    public static class Types {
      /// <summary>
      /// 演出の物理保存のないUI用のアニメ状態
      /// </summary>
      public enum Flash {
        EnumNone = 0,
        List = 1,
        ListItem = 2,
        CardDetail = 3,
        YesNoDialog = 4,
      }

      /// <summary>
      /// None is 0 and therefore never written; every other mode goes out as field 1.
      /// </summary>
      public enum Mode {
        None = 0,
        /// <summary>
        /// サーバーへのリクエスト待ち
        /// </summary>
        WaitLoad = 1,
        /// <summary>
        /// 開く
        /// </summary>
        Open = 2,
        /// <summary>
        /// 閉じる
        /// </summary>
        Close = 3,
        /// <summary>
        /// パッケージを選択した @req.cs
        /// </summary>
        SelectPkg = 4,
        /// <summary>
        /// カード選択初期化待ち @req.cs
        /// </summary>
        SelectCardWait = 5,
        /// <summary>
        /// カード選択
        /// </summary>
        SelectCard = 6,
        /// <summary>
        /// カードの情報詳細表示
        /// </summary>
        SelectInfoInit = 7,
        /// <summary>
        /// カードの情報詳細表示ロード待ち
        /// </summary>
        SelectInfoLoad = 8,
        /// <summary>
        /// カードの情報詳細表示選択中
        /// </summary>
        SelectInfo = 9,
        /// <summary>
        /// カードの情報詳細表示閉じる
        /// </summary>
        SelectInfoClose = 10,
        /// <summary>
        /// YESNO初み戻す
        /// </summary>
        SelectYninit = 11,
        /// <summary>
        /// YESNO
        /// </summary>
        SelectYN = 12,
        /// <summary>
        /// YESNO入力結果を返す
        /// </summary>
        SelectYnselect = 13,
        /// <summary>
        /// YESNO閉じる
        /// </summary>
        SelectYnclose = 14,
        /// <summary>
        /// パッケージ選択
        /// </summary>
        Select = 15,
      }

    }
    #endregion

    public static SuccessCharacterSelectUi CreateInstance() {
      SuccessCharacterSelectUi obj = new SuccessCharacterSelectUi();
      obj.Finish();
      return obj;
    }

    public static SuccessCharacterSelectUi CreateEmpty() {
      return new SuccessCharacterSelectUi();
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    /// <summary>
    /// Allocates a fresh instance, including new default nested objects from the field
    /// initializers, then merges the bytes into it.
    /// </summary>
    public static SuccessCharacterSelectUi ParseFrom(byte[] data) {
      SuccessCharacterSelectUi obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static SuccessCharacterSelectUi ParseFrom(global::System.IO.Stream input) {
      SuccessCharacterSelectUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static SuccessCharacterSelectUi ParseFrom(pb::CodedInputStream input) {
      SuccessCharacterSelectUi obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    /// <summary>
    /// Tags 8 and 32 are varints (fields 1 and 4); tags 18, 26, 42, 50 and 58 are length-delimited
    /// fields 2, 3, 5, 6 and 7.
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
            input.ReadEnum<global::Msg.SuccessCharacterSelectUi.Types.Mode>(ref Mode);
            break;
          }
          case 18: {
            // A caller may have set the list to null, so it is recreated before elements are read
            // into it.
            if (this.FlashAnim == null) {
              this.FlashAnim = new scg::List<global::Msg.FlashAnim>();
            }
            input.ReadMessageArray<global::Msg.FlashAnim>(tag, this.FlashAnim, global::Msg.FlashAnim.CreateInstance);
            break;
          }
          case 26: {
            // Reads into the Package object already held; no new instance is created here.
            input.ReadMessage(Package);
            break;
          }
          case 32: {
            input.ReadInt32(ref SelectCursor);
            break;
          }
          case 42: {
            input.ReadMessage(SettingChara);
            break;
          }
          case 50: {
            input.ReadMessage(ChoicesYes);
            break;
          }
          case 58: {
            input.ReadMessage(ChoicesNo);
            break;
          }
        }
      }
    }

    /// <summary>
    /// An empty FlashAnim list writes nothing, while an empty nested message still writes its tag
    /// and a zero length.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.None) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (this.FlashAnim != null) {
        output.WriteMessageArray<global::Msg.FlashAnim>(2, this.FlashAnim);
      }
      if (Package != null) {
        output.WriteMessage(3, Package);
      }
      // A negative cursor would be written as a ten-byte varint, since int32 values are
      // sign-extended in this format.
      if (SelectCursor != 0) {
        output.WriteInt32(4, SelectCursor);
      }
      if (SettingChara != null) {
        output.WriteMessage(5, SettingChara);
      }
      if (ChoicesYes != null) {
        output.WriteMessage(6, ChoicesYes);
      }
      if (ChoicesNo != null) {
        output.WriteMessage(7, ChoicesNo);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Mirrors WriteTo field by field. Example: Mode Open and three FlashAnim elements of 4 bytes
    /// each give 2 for field 1 plus 3 times (1 tag + 1 length + 4) = 18, so 20, before the other
    /// nested messages add at least 2 bytes each.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int)Mode);
      }
      if (this.FlashAnim != null) {
        // Each element is sized separately because each carries its own tag and length prefix.
        foreach (global::Msg.FlashAnim element in this.FlashAnim) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      if (Package != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, Package);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, SelectCursor);
      }
      if (SettingChara != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, SettingChara);
      }
      if (ChoicesYes != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, ChoicesYes);
      }
      if (ChoicesNo != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(7, ChoicesNo);
      }
      return size;
    }

    }

    #endregion
}
