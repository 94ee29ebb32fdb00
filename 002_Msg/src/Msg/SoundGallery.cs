/*
 * Holds the sound gallery Mode and a SoundPlay flag, carried as protocol buffer fields 1 and 2.
 * ParseFrom overloads start from a fresh instance and MergeFrom assigns each field only when its
 * tag is present. WriteTo drops EStatusNone and false, and CalcSerializedSize must make the same
 * choices so SerializedSize agrees with the written bytes.
 */
namespace Msg {
  public sealed class SoundGallery : Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusEndStart = 6,
        EStatusEnd = 7,
        EStatusMax = 8,
      }
    }

    public Types.Mode Mode;
    /// <summary>
    /// Sent as field 2 only when true; false is the default and leaves no bytes.
    /// </summary>
    public bool SoundPlay;

    #region Static
    public static SoundGallery CreateInstance() {
      SoundGallery value = new SoundGallery();
      value.Finish();
      return value;
    }

    public static SoundGallery CreateEmpty() {
      return new SoundGallery();
    }

    public static SoundGallery DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SoundGallery ParseFrom(byte[] data) {
      SoundGallery instance = CreateInstance();
      instance.MergeFrom(data);
      return instance;
    }

    public static SoundGallery ParseFrom(System.IO.Stream input) {
      SoundGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public static SoundGallery ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      SoundGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 (Mode) and tag 16 is field 2 (SoundPlay), both varints; they may arrive
      // in any order, and a repeated tag overwrites the earlier value.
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
          case 16:
            input.ReadBool(ref SoundPlay);
            break;
        }
      }
    }

    /// <summary>
    /// Mode is written before SoundPlay, in field-number order; with EStatusNone and false the
    /// output is empty.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
      if (SoundPlay != false) {
        output.WriteBool(2, SoundPlay);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// With Mode EStatusMain and SoundPlay true, both checks pass and both fields are counted; with
    /// defaults the result is 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (SoundPlay != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, SoundPlay);
      }
      return size;
    }
    #endregion
    
    /// <summary>
    /// Returned by DefaultInstance to every caller; its public fields can be changed by any of
    /// them.
    /// </summary>
    private static readonly SoundGallery defaultInstance = new SoundGallery();
  }
}
