/*
 * Holds a scrum-phase state as a protobuf message with a Mode enum in field 1 and a Loop flag in
 * field 2, and no nested message. MergeFrom reads those two fields, WriteTo writes whichever
 * differs from its default, and CalcSerializedSize mirrors WriteTo. IsActive checks Mode alone,
 * while IsMain needs both Mode and Loop.
 */
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;

namespace Msg {
  public sealed class SaibanScrum : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    private static readonly SaibanScrum defaultInstance = new SaibanScrum();
    
    public static class Types {
      public enum Mode {
        ModeNon = 0,
        ModePreStart = 1,
        ModePreStartEnd = 2,
        ModeStart = 3,
        ModeStartEnd = 4,
        ModeSpeak = 5,
        ModeSpeakEnd = 6,
        ModeLastspurt = 7,
        ModeLastspurtNgEnd = 8,
        ModeClear = 9,
        ModeClearEnd = 10,
        ModeTimeup = 11,
        ModeTimeupEnd = 12,
        ModeDead = 13,
        ModeDeadEnd = 14,
      }
      
    }
    public SaibanScrum() {}
    
    public static SaibanScrum CreateInstance() {
      SaibanScrum message = new SaibanScrum();
      message.Finish();
      return message;
    }
    
    public static SaibanScrum CreateEmpty() {
      return new SaibanScrum();
    }
    
    public static SaibanScrum DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }

    public static SaibanScrum ParseFrom(byte[] data) {
      // Parsing starts from a fresh instance, so absent fields stay at ModeNon and false.
      SaibanScrum message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static SaibanScrum ParseFrom(global::System.IO.Stream input) {
      SaibanScrum message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static SaibanScrum ParseFrom(CodedInputStream input) {
      SaibanScrum message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public Types.Mode Mode;
    public bool Loop;

    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 and tag 16 is field 2, both varints. Tag 0 throws, an end-group tag
      // returns, and any other tag is skipped.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8:  {
            input.ReadEnum(ref Mode);
            break;
          }
          case 16:  {
            input.ReadBool(ref Loop);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // ModeNon is 0 and false is the default for Loop, so an instance with both at defaults
      // serializes to zero bytes.
      if (Mode != Types.Mode.ModeNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Loop != false) {
        output.WriteBool(2, Loop);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      // These conditions must match WriteTo. For example, ModeSpeak (5) with Loop true gives 2 + 2
      // = 4 bytes.
      if (Mode != Types.Mode.ModeNon) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Loop != false) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, Loop);
      }
      return size;
    }
    


    public bool IsActive {
      get{
        // True for every value after ModeNon, including the End, Timeup and Dead states.
        return Mode > Types.Mode.ModeNon;
      }
    }

    public bool IsMain {
      get{
        // Both parts are required. ModeSpeak with Loop false is not main, and Loop true in any
        // other mode is not main either.
        return (Mode == Types.Mode.ModeSpeak && Loop);
      }
    }
  }
}
