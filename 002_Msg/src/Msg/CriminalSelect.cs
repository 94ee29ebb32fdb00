/*
 * Pairs a Mode enum with a nested CriminalSelectFlashManager message and serializes them as
 * protocol buffer fields 1 and 2. ParseFrom creates an instance whose FlashManager already exists,
 * and MergeFrom reads the nested message into that object rather than assigning a new one. WriteTo
 * and CalcSerializedSize omit Mode at ModeNon and FlashManager when it is null.
 */
using System.IO;
namespace Msg {
  public sealed class CriminalSelect : global::Google.ProtocolBuffers.Message {
    public CriminalSelect() { }
    public static CriminalSelect CreateInstance() {
      CriminalSelect message = new CriminalSelect();
      message.Finish();
      return message;
    }

    public static CriminalSelect CreateEmpty() {
      return new CriminalSelect();
    }

    private static readonly CriminalSelect defaultInstance = new CriminalSelect();
    public static CriminalSelect DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static CriminalSelect ParseFrom(byte[] data) {
      CriminalSelect result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static CriminalSelect ParseFrom(global::System.IO.Stream input) {
      CriminalSelect result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static CriminalSelect ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      CriminalSelect result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 as a varint, and tag 18 is field 2 as a length-delimited block ((2 << 3)
      // | 2). Tag 0 throws, an end-group tag returns and other tags are skipped.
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
          case 18: {
            // Reads into the existing FlashManager object, which the field initializer supplies on
            // every fresh instance.
            input.ReadMessage(FlashManager);
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != global::Msg.CriminalSelect.Types.Mode.ModeNon) {
        output.WriteEnum(1, (int)Mode, (object)Mode);
      }
      // A non-null FlashManager is written even if it holds nothing, as tag 18 followed by a zero
      // length.
      if (FlashManager != null) {
        output.WriteMessage(2, FlashManager);
      }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.CriminalSelect.Types.Mode.ModeNon) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (FlashManager != null) {
        // ComputeMessageSize counts the tag, the length prefix and the nested size, so an empty
        // FlashManager still costs 2 bytes.
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, FlashManager);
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
        ModeNon = 0,
        ModeStart = 1,
        ModeSelect = 2,
        ModeSelectRet = 3,
        ModeSelectRetEnd = 4,
        ModeTimeup = 5,
        ModeTimeupEnd = 6,
      }

    }
    #endregion
    
    public CriminalSelect.Types.Mode Mode = global::Msg.CriminalSelect.Types.Mode.ModeNon;
    /// <summary>
    /// Initialized so that MergeFrom has an object to read into. Setting it to null makes WriteTo
    /// and CalcSerializedSize skip field 2.
    /// </summary>
    public CriminalSelectFlashManager FlashManager = new CriminalSelectFlashManager();
  }
}
