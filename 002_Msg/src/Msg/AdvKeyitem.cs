/*
 * Wraps a Mode enum and a KeyitemMax count in a protocol buffer message as fields 1 and 2. The
 * ParseFrom overloads create an instance and let MergeFrom fill it. WriteTo and CalcSerializedSize
 * share the rule that a field equal to 0 or AisNon is left off the wire.
 */
using System.IO;
namespace Msg {
  public sealed class AdvKeyitem : global::Google.ProtocolBuffers.Message {
    public AdvKeyitem() { }
    public static AdvKeyitem CreateInstance() {
      AdvKeyitem message = new AdvKeyitem();
      // Finish has an empty body, so this and CreateEmpty yield identical instances; ParseFrom
      // starts from this one.
      message.Finish();
      return message;
    }

    public static AdvKeyitem CreateEmpty() {
      return new AdvKeyitem();
    }

    private static readonly AdvKeyitem defaultInstance = new AdvKeyitem();
    public static AdvKeyitem DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static AdvKeyitem ParseFrom(byte[] data) {
      AdvKeyitem result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static AdvKeyitem ParseFrom(global::System.IO.Stream input) {
      AdvKeyitem result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static AdvKeyitem ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      AdvKeyitem result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 (Mode) and tag 16 is field 2 (KeyitemMax), both varints. Tag 0 throws, an
      // end-group tag returns and any other tag is skipped. Merging onto an existing instance
      // leaves fields absent from the input unchanged.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum<Types.Mode>(ref Mode);
            break;
          }
          case 16: {
            input.ReadInt32(ref KeyitemMax);
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // AisNon (0) is the default, so an instance in that mode writes nothing for field 1.
      if (Mode != global::Msg.AdvKeyitem.Types.Mode.AisNon) {
        output.WriteEnum(1, (int)Mode, (object)Mode);
      }
      if (KeyitemMax != 0) {
        output.WriteInt32(2, KeyitemMax);
      }
    }
    /// <summary>
    /// Must keep the same conditions as WriteTo. KeyitemMax = 3 alone gives 2 bytes: tag 16 plus
    /// one varint byte. A negative count takes a 10-byte varint plus the tag, 11 bytes in all.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.AdvKeyitem.Types.Mode.AisNon) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (KeyitemMax != 0) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, KeyitemMax);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    #endregion
    #region Enums
    public static class Types {
      public enum Mode {
        AisNon = 0,
        AisLoadStart = 1,
        AisLoadChk = 2,
        AisLoadSpc = 3,
        AisLoadScpEnd = 4,
        AisReady = 5,
        AisKeyitemStart = 6,
        AisKeyWait = 7,
        AisKeyitemEnd = 8,
      }

    }
    #endregion
    
    public AdvKeyitem.Types.Mode Mode = global::Msg.AdvKeyitem.Types.Mode.AisNon;
    public int KeyitemMax;
  }
}
