/*
 * Holds a vote-result state as a protobuf message whose only field is the Mode enum, carried as
 * field 1. MergeFrom reads it, WriteTo writes it unless it is EStatusNone, and CalcSerializedSize
 * mirrors that choice. IsActive and IsMain classify Mode by value.
 */
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;

namespace Msg {
  public sealed class VoteResult : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    private static readonly VoteResult defaultInstance = new VoteResult();
    
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusStart = 2,
        EStatusStartWait = 3,
        EStatusCountStart = 4,
        EStatusCountWait = 5,
        EStatusMain = 6,
        EStatusEndStart = 7,
        EStatusEnd = 8,
      }
      
    }
    public VoteResult() {}
    
    public static VoteResult CreateInstance() {
      VoteResult message = new VoteResult();
      message.Finish();
      return message;
    }
    
    public static VoteResult CreateEmpty() {
      return new VoteResult();
    }
    
    public static VoteResult DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }

    public static VoteResult ParseFrom(byte[] data) {
      VoteResult message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static VoteResult ParseFrom(global::System.IO.Stream input) {
      VoteResult message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static VoteResult ParseFrom(CodedInputStream input) {
      VoteResult message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public Types.Mode Mode;

    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      // Tag 8 (field 1, varint) is the only field read. Tag 0 throws, an end-group tag returns,
      // and any other tag is skipped.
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
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // EStatusNone is 0, so a message in that state serializes to zero bytes and parses back as
      // EStatusNone.
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      // This must match WriteTo. For example, EStatusEnd (8) gives one tag byte plus one varint
      // byte, 2 bytes in total.
      if (Mode != Types.Mode.EStatusNone) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    


    public bool IsActive {
      get{
        // Because EStatusNone is 0 and EStatusInitialize is 1, this is true for every listed state
        // except EStatusNone.
        return Mode >= Types.Mode.EStatusInitialize;
      }
    }

    public bool IsMain {
      get{
        // Only EStatusMain (6) counts; the count and end states around it do not.
        return Mode == Types.Mode.EStatusMain;
      }
    }
  }
}
