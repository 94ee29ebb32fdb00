/*
 * Holds one character's record: an id, an inclination code and six flags, three for owning normal,
 * super and ultimate cards and three for their NEW icons. It converts the record to and from the
 * protocol buffer wire format. Each ParseFrom overload builds an instance with CreateInstance and
 * fills it through MergeFrom. WriteTo and CalcSerializedSize walk the same eight fields in the
 * same order with the same skip conditions, so the computed size matches the bytes written. Fields
 * at their default value (zero, false or Sports) are left off the wire.
 */
using pb = global::Google.ProtocolBuffers;
#pragma warning disable 1591, 0612, 3021
namespace Msg {

    #region Messages

    public sealed class SuccessCharacter : pb::Message {
    /// <summary>
    /// Every caller that reads DefaultInstance gets this one object; its fields are public and
    /// mutable, so a write to it is seen everywhere.
    /// </summary>
    private static readonly SuccessCharacter defaultInstance = new SuccessCharacter();

    public static SuccessCharacter DefaultInstance {
      get { return defaultInstance; }
    }

    /// <summary>
    /// キャラID
    /// </summary>
    public int CharaId;

    /// <summary>
    /// キャラ傾向コード
    /// </summary>
    public global::Msg.SuccessCharacter.Types.InclinationType IncType;

    /// <summary>
    /// ノーマルカードの所持フラグ
    /// </summary>
    public bool HasNormal;

    /// <summary>
    /// スーパーカードの所持フラグ
    /// </summary>
    public bool HasSuper;

    /// <summary>
    /// アルティメットカードの所持フラグ
    /// </summary>
    public bool HasUltimate;

    /// <summary>
    /// ノーマルカードNEWアイコンフラグ
    /// </summary>
    public bool NewNormal;

    /// <summary>
    /// スーパーカードNEWアイコンフラグ
    /// </summary>
    public bool NewSuper;

    /// <summary>
    /// アルティメットカードNEWアイコンフラグ
    /// </summary>
    public bool NewUltimate;

    public SuccessCharacter() { }

    #region Nested types
    public static class Types {
      public enum InclinationType {
        RscInclinationTypeSports = 0,
        RscInclinationTypeIntelligence = 1,
        RscInclinationTypeVariety = 2,
      }

    }
    #endregion

    /// <summary>
    /// ParseFrom uses this path, so whatever Finish does runs before any bytes are merged; because
    /// Finish is empty here, the result equals CreateEmpty.
    /// </summary>
    public static SuccessCharacter CreateInstance() {
      SuccessCharacter obj = new SuccessCharacter();
      obj.Finish();
      return obj;
    }

    public static SuccessCharacter CreateEmpty() {
      return new SuccessCharacter();
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    public static SuccessCharacter ParseFrom(byte[] data) {
      SuccessCharacter obj = CreateInstance();
      obj.MergeFrom(data);
      return obj;
    }

    public static SuccessCharacter ParseFrom(global::System.IO.Stream input) {
      SuccessCharacter obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    public static SuccessCharacter ParseFrom(pb::CodedInputStream input) {
      SuccessCharacter obj = CreateInstance();
      obj.MergeFrom(input);
      return obj;
    }

    /// <summary>
    /// Each tag packs the field number and wire type as number times 8 plus type, so tags 8 to 64
    /// are fields 1 to 8 as varints. A field that is read overwrites the current value, a field
    /// that is absent leaves it untouched, and unknown tags are skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A tag of 0 cannot encode any field, so the stream is rejected as invalid.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message at its group boundary; any other unknown field
            // has its bytes skipped whole so later fields still parse.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadInt32(ref CharaId);
            break;
          }
          case 16: {
            input.ReadEnum<global::Msg.SuccessCharacter.Types.InclinationType>(ref IncType);
            break;
          }
          case 24: {
            input.ReadBool(ref HasNormal);
            break;
          }
          case 32: {
            input.ReadBool(ref HasSuper);
            break;
          }
          case 40: {
            input.ReadBool(ref HasUltimate);
            break;
          }
          case 48: {
            input.ReadBool(ref NewNormal);
            break;
          }
          case 56: {
            input.ReadBool(ref NewSuper);
            break;
          }
          case 64: {
            input.ReadBool(ref NewUltimate);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Sports is 0, the default, so a Sports character writes no field 2 and reads back as Sports
    /// only because a fresh instance already holds 0.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (CharaId != 0) {
        output.WriteInt32(1, CharaId);
      }
      if (IncType != Types.InclinationType.RscInclinationTypeSports) {
        output.WriteEnum(2, (int)IncType, IncType);
      }
      if (HasNormal) {
        output.WriteBool(3, HasNormal);
      }
      if (HasSuper) {
        output.WriteBool(4, HasSuper);
      }
      if (HasUltimate) {
        output.WriteBool(5, HasUltimate);
      }
      if (NewNormal) {
        output.WriteBool(6, NewNormal);
      }
      if (NewSuper) {
        output.WriteBool(7, NewSuper);
      }
      if (NewUltimate) {
        output.WriteBool(8, NewUltimate);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Must test the same conditions as WriteTo. Example: CharaId 300 with HasNormal true costs 3
    /// bytes for field 1 (one tag byte, two varint bytes) plus 2 bytes for field 3, giving 5.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (CharaId != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, CharaId);
      }
      if (IncType != Types.InclinationType.RscInclinationTypeSports) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int)IncType);
      }
      if (HasNormal) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, HasNormal);
      }
      if (HasSuper) {
        size += pb::CodedOutputStream.ComputeBoolSize(4, HasSuper);
      }
      if (HasUltimate) {
        size += pb::CodedOutputStream.ComputeBoolSize(5, HasUltimate);
      }
      if (NewNormal) {
        size += pb::CodedOutputStream.ComputeBoolSize(6, NewNormal);
      }
      if (NewSuper) {
        size += pb::CodedOutputStream.ComputeBoolSize(7, NewSuper);
      }
      if (NewUltimate) {
        size += pb::CodedOutputStream.ComputeBoolSize(8, NewUltimate);
      }
      return size;
    }

    }

    #endregion
}
