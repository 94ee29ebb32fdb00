/*
 * Carries the player's answers from the card package selection screen: the chosen package, a
 * yes/no result and a nested SelectCardResult naming an operation, a card id and a rarity. The
 * outer message and SelectCardResult follow the same pattern: ParseFrom builds an instance through
 * CreateInstance and merges bytes into it, and MergeFrom dispatches on tags. In both, WriteTo and
 * CalcSerializedSize skip defaults identically, so the size matches the output. The nested result
 * is merged into the object the outer field already holds, and it is written whenever that field
 * is non-null.
 */
using pb = global::Google.ProtocolBuffers;
#pragma warning disable 1591, 0612, 3021
namespace Msg {

    #region Messages

    public sealed class SuccessCharacterSelectUiRequest : pb::Message {
    private static readonly SuccessCharacterSelectUiRequest defaultInstance = new SuccessCharacterSelectUiRequest();

    public static SuccessCharacterSelectUiRequest DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// パッケージ選択、0はランダム
    /// </summary>
    public int SelectPkgRes;

    /// <summary>
    /// Ｙｅｓ/Ｎｏ選択の結果
    /// </summary>
    public int SelectYnRes;

    /// <summary>
    /// カード選択
    /// </summary>
    public global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult SelectCardRes = new global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult();

    public SuccessCharacterSelectUiRequest() { }

    #region Nested types
    public static class Types {
      /// <summary>
      /// One card choice. With Operation None, CardId 0 and Rarity Normal it serializes to zero
      /// bytes, but the outer message still writes it as field 2 with length 0.
      /// </summary>
      public sealed class SelectCardResult : pb::Message {
      /// <summary>
      /// A separate shared default from the outer class's; its public fields make it mutable for
      /// every reader.
      /// </summary>
      private static readonly global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult defaultInstance = new global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult();

      public static global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult DefaultInstance {
        get { return defaultInstance; }
      }

      /// <summary>
      /// 反映要求種類
      /// </summary>
      public global::Msg.SuccessCharacterSelectUiRequest.Types.Operation Operation;

      /// <summary>
      /// カードのID
      /// </summary>
      public int CardId;

      /// <summary>
      /// カードのレア度
      /// </summary>
      public global::Msg.SuccessCharacterSelectUiRequest.Types.Rarity Rarity;

      public SelectCardResult() { }

      public static global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult CreateInstance() {
        global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult obj = new global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult();
        obj.Finish();
        return obj;
      }

      public static global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult CreateEmpty() {
        return new global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult();
      }

      public override void Init()
      {
      }

      public override void Finish()
      {
      }

      public static global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult ParseFrom(byte[] data) {
        global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }

      public static global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult ParseFrom(global::System.IO.Stream input) {
        global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }

      public static global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult ParseFrom(pb::CodedInputStream input) {
        global::Msg.SuccessCharacterSelectUiRequest.Types.SelectCardResult obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }

      /// <summary>
      /// Tag 8 is Operation, 16 is CardId and 24 is Rarity, each being the field number times 8
      /// with varint wire type 0.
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
              input.ReadEnum<global::Msg.SuccessCharacterSelectUiRequest.Types.Operation>(ref this.Operation);
              break;
            }
            case 16: {
              input.ReadInt32(ref CardId);
              break;
            }
            case 24: {
              input.ReadEnum<global::Msg.SuccessCharacterSelectUiRequest.Types.Rarity>(ref this.Rarity);
              break;
            }
          }
        }
      }

      /// <summary>
      /// Rarity Normal is 0 and is not written, so a reader sees Normal whenever field 3 is absent;
      /// Super and Ultimate always appear.
      /// </summary>
      public override void WriteTo(pb::CodedOutputStream output) {
        if (this.Operation != global::Msg.SuccessCharacterSelectUiRequest.Types.Operation.None) {
          output.WriteEnum(1, (int)this.Operation, this.Operation);
        }
        if (CardId != 0) {
          output.WriteInt32(2, CardId);
        }
        if (this.Rarity != global::Msg.SuccessCharacterSelectUiRequest.Types.Rarity.Normal) {
          output.WriteEnum(3, (int)this.Rarity, this.Rarity);
        }
      }

      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }

      /// <summary>
      /// Example: Operation Select, CardId 1001 and Rarity Ultimate give 2 + 3 + 2 = 7 bytes, since
      /// 1001 needs two varint bytes.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (this.Operation != global::Msg.SuccessCharacterSelectUiRequest.Types.Operation.None) {
          size += pb::CodedOutputStream.ComputeEnumSize(1, (int)this.Operation);
        }
        if (CardId != 0) {
          size += pb::CodedOutputStream.ComputeInt32Size(2, CardId);
        }
        if (this.Rarity != global::Msg.SuccessCharacterSelectUiRequest.Types.Rarity.Normal) {
          size += pb::CodedOutputStream.ComputeEnumSize(3, (int)this.Rarity);
        }
        return size;
      }

      }

      /// <summary>
      /// None is 0 and is the only operation never written.
      /// </summary>
      public enum Operation {
        /// <summary>
        /// なし
        /// </summary>
        None = 0,
        /// <summary>
        /// ノーマル/スーパー/アルティメット
        /// </summary>
        Select = 1,
        /// <summary>
        /// 情報詳細表示
        /// </summary>
        Info = 2,
      }

      /// <summary>
      /// Numbered from 0, so Normal is the wire default.
      /// </summary>
      public enum Rarity {
        Normal = 0,
        Super = 1,
        Ultimate = 2,
      }

    }
    #endregion

    /// <summary>
    /// Finish is empty here, so the result matches CreateEmpty; the nested SelectCardRes object
    /// comes from the field initializer either way.
    /// </summary>
    public static SuccessCharacterSelectUiRequest CreateInstance() {
      SuccessCharacterSelectUiRequest obj = new SuccessCharacterSelectUiRequest();
      obj.Finish();
      return obj;
    }

    public static SuccessCharacterSelectUiRequest CreateEmpty() {
      return new SuccessCharacterSelectUiRequest();
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    public static SuccessCharacterSelectUiRequest ParseFrom(byte[] data) {
      SuccessCharacterSelectUiRequest obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static SuccessCharacterSelectUiRequest ParseFrom(global::System.IO.Stream input) {
      SuccessCharacterSelectUiRequest obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static SuccessCharacterSelectUiRequest ParseFrom(pb::CodedInputStream input) {
      SuccessCharacterSelectUiRequest obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    /// <summary>
    /// Tags 8 and 24 are int fields 1 and 3; tag 18 is field 2, length-delimited, and is read into
    /// the existing SelectCardRes.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // Zero is never a valid tag, so the input is rejected.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // Returning on an end-group tag stops this message at its group boundary; any other
            // unknown field is skipped so the remaining fields still parse.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadInt32(ref SelectPkgRes);
            break;
          }
          case 18: {
            input.ReadMessage(SelectCardRes);
            break;
          }
          case 24: {
            input.ReadInt32(ref SelectYnRes);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Fields go out in number order 1, 2, 3, although SelectYnRes is declared before
    /// SelectCardRes. SelectPkgRes 0, the random choice, is omitted and reads back as 0.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (SelectPkgRes != 0) {
        output.WriteInt32(1, SelectPkgRes);
      }
      if (SelectCardRes != null) {
        output.WriteMessage(2, SelectCardRes);
      }
      if (SelectYnRes != 0) {
        output.WriteInt32(3, SelectYnRes);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Example: SelectPkgRes 3, an empty SelectCardRes and SelectYnRes 1 give 2 + 2 + 2 = 6 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (SelectPkgRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, SelectPkgRes);
      }
      if (SelectCardRes != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, SelectCardRes);
      }
      if (SelectYnRes != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, SelectYnRes);
      }
      return size;
    }

    }

    #endregion
}
