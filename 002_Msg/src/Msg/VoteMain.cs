/*
 * Holds a vote-stage state as a protobuf message with a single field, the Mode enum, carried as
 * field 1. MergeFrom reads it, WriteTo writes it unless it is EStatusNone, and CalcSerializedSize
 * mirrors that choice. IsActive and IsMain classify Mode by value.
 */
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;

namespace Msg {
  public sealed class VoteMain : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    private static readonly VoteMain defaultInstance = new VoteMain();
    
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusStart = 2,
        EStatusStartWait = 3,
        EStatusCriminalSelect = 4,
        EStatusSelectAnimeWait = 5,
        EStatusSelectWait = 6,
        EStatusResultWait = 7,
        EStatusTimeupWait = 8,
        EStatusEndStart = 9,
        EStatusEnd = 10,
      }
      
    }
    public VoteMain() {}
    
    public static VoteMain CreateInstance() {
      VoteMain message = new VoteMain();
      message.Finish();
      return message;
    }
    
    public static VoteMain CreateEmpty() {
      return new VoteMain();
    }
    
    public static VoteMain DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }

    public static VoteMain ParseFrom(byte[] data) {
      VoteMain message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static VoteMain ParseFrom(global::System.IO.Stream input) {
      VoteMain message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static VoteMain ParseFrom(CodedInputStream input) {
      VoteMain message = CreateInstance();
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
      // This must match WriteTo. For example, EStatusEnd (10) gives one tag byte plus one varint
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
        // Only EStatusCriminalSelect (4) counts; EStatusSelectAnimeWait and EStatusSelectWait do
        // not.
        return Mode == Types.Mode.EStatusCriminalSelect;
      }
    }
  }
}
