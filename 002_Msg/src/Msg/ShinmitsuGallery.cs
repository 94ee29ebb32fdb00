/*
 * Holds one Mode value for the Shinmitsu gallery state machine and reads and writes it as protocol
 * buffer field 1. ParseFrom overloads start from a fresh instance and MergeFrom assigns Mode only
 * when tag 8 appears. WriteTo and CalcSerializedSize both leave out EStatusNone and have to stay
 * in step. There are no helper properties, so callers compare Mode directly.
 */
namespace Msg {
  public sealed class ShinmitsuGallery : Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusSeBankLoadWait = 6,
        EStatusScriptStartWait = 7,
        EStatusScript = 8,
        EStatusScriptEnd = 9,
        EStatusEndStart = 10,
        EStatusEnd = 11,
        EStatusMax = 12,
      }
    }

    public Types.Mode Mode;

    #region Static
    /// <summary>
    /// Finish has an empty body, so the result matches CreateEmpty: Mode is EStatusNone.
    /// </summary>
    public static ShinmitsuGallery CreateInstance() {
      ShinmitsuGallery value = new ShinmitsuGallery();
      value.Finish();
      return value;
    }

    public static ShinmitsuGallery CreateEmpty() {
      return new ShinmitsuGallery();
    }

    public static ShinmitsuGallery DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static ShinmitsuGallery ParseFrom(byte[] data) {
      ShinmitsuGallery instance = CreateInstance();
      instance.MergeFrom(data);
      return instance;
    }

    public static ShinmitsuGallery ParseFrom(System.IO.Stream input) {
      ShinmitsuGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public static ShinmitsuGallery ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      ShinmitsuGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 as a varint. A zero tag throws InvalidTag, an end-group tag returns
      // early, and other tags are skipped.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
          default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
          case 8:
            input.ReadEnum(ref Mode);
            break;
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // EStatusNone is the zero default and produces no bytes; an instance in that mode serialises
      // to an empty message.
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Gives 0 for EStatusNone, matching WriteTo writing nothing in that case.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion
    
    /// <summary>
    /// Returned by DefaultInstance to every caller; its public Mode field can be changed by any of
    /// them.
    /// </summary>
    private static readonly ShinmitsuGallery defaultInstance = new ShinmitsuGallery();
  }
}
