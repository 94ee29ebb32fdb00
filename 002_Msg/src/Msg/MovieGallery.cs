/*
 * Holds one Mode value for the movie gallery state machine and moves it through the protocol
 * buffer wire format as field 1. ParseFrom overloads build a fresh instance and MergeFrom sets
 * Mode only if field 1 is present, so absent data leaves EStatusNone. WriteTo and
 * CalcSerializedSize both skip EStatusNone and must agree for SerializedSize to be correct.
 * IsActive and IsMain test Mode for callers.
 */
namespace Msg {
  public sealed class MovieGallery : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusMovieStartInit = 6,
        EStatusMovieStartWait = 7,
        EStatusMovieFadeWait = 8,
        EStatusMovie = 9,
        EStatusMovieEnd = 10,
        EStatusEndStart = 11,
        EStatusEnd = 12,
        EStatusMax = 13,
      }
    }

    public Types.Mode Mode;

    #region Static
    /// <summary>
    /// Finish has an empty body, so this and CreateEmpty both yield an all-default instance.
    /// </summary>
    public static MovieGallery CreateInstance() {
      MovieGallery value = new MovieGallery();
      value.Finish();
      return value;
    }

    public static MovieGallery CreateEmpty() {
      return new MovieGallery();
    }

    public static MovieGallery DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static MovieGallery ParseFrom(byte[] data) {
      MovieGallery instance = CreateInstance();
      instance.MergeFrom(data);
      return instance;
    }

    public static MovieGallery ParseFrom(System.IO.Stream input) {
      MovieGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public static MovieGallery ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      MovieGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 as a varint; a zero tag throws, an end-group tag stops reading, and any
      // other tag is skipped.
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
      // EStatusNone is the default and is not written, so merging into an instance with another
      // mode keeps that mode.
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion
    /// <summary>
    /// EStatusNone is the only value below EStatusInitialize, so every other mode counts as active,
    /// from EStatusMovie (9) up to EStatusMax (13).
    /// </summary>
    public bool IsActive {
      get { return Mode >= Types.Mode.EStatusInitialize; }
    }
    /// <summary>
    /// True only in EStatusMain, not in any of the movie playback states after it.
    /// </summary>
    public bool IsMain {
      get { return Mode == Types.Mode.EStatusMain; }
    }
    private static readonly MovieGallery defaultInstance = new MovieGallery();
  }
}
