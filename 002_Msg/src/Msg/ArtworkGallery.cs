/*
 * Holds one Mode value for the artwork gallery state machine and converts it to and from the
 * protocol buffer wire format as field 1. ParseFrom starts from a fresh instance and lets
 * MergeFrom overwrite Mode only when field 1 is present. WriteTo and CalcSerializedSize both leave
 * out EStatusNone, so their checks must stay in step or SerializedSize will not match the bytes
 * written. IsActive and IsMain are read-only tests on Mode.
 */
namespace Msg {
  public sealed class ArtworkGallery : Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusArtworkStartWait = 6,
        EStatusArtwork = 7,
        EStatusArtworkEnd = 8,
        EStatusEndStart = 9,
        EStatusEnd = 10,
        EStatusMax = 11,
      }
    }

    public Types.Mode Mode;

    #region Static
    /// <summary>
    /// Finish has an empty body, so this yields the same all-default object as CreateEmpty; every
    /// ParseFrom overload builds on it.
    /// </summary>
    public static ArtworkGallery CreateInstance() {
      ArtworkGallery value = new ArtworkGallery();
      value.Finish();
      return value;
    }

    public static ArtworkGallery CreateEmpty() {
      return new ArtworkGallery();
    }

    public static ArtworkGallery DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static ArtworkGallery ParseFrom(byte[] data) {
      ArtworkGallery instance = CreateInstance();
      instance.MergeFrom(data);
      return instance;
    }

    public static ArtworkGallery ParseFrom(System.IO.Stream input) {
      ArtworkGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public static ArtworkGallery ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      ArtworkGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 as a varint (1 << 3 | 0). A zero tag throws, an end-group tag ends the
      // read early, and any other tag is skipped without touching Mode.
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
      // EStatusNone is the zero default and is never written, so merging such bytes into an
      // instance that already holds another mode leaves that mode in place.
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int)Mode, Mode);
      }
    }

    /// <summary>
    /// Recomputed on every read; no size is cached.
    /// </summary>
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
    /// Any mode from EStatusInitialize upward counts, EStatusMax included; only EStatusNone gives
    /// false.
    /// </summary>
    public bool IsActive {
      get { return Mode >= Types.Mode.EStatusInitialize; }
    }

    public bool IsMain {
      get { return Mode == Types.Mode.EStatusMain; }
    }
    
    private static readonly ArtworkGallery defaultInstance = new ArtworkGallery();
  }
}
