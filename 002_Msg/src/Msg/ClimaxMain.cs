/*
 * Carries a climax-stage state as a protobuf message: Mode, two integers, three flags and a nested
 * DrsVector2, each bound to one wire field numbered 1 to 7. MergeFrom fills the public fields from
 * a stream, WriteTo emits only fields that differ from their defaults, and CalcSerializedSize
 * counts the same fields so the two agree. IsActive, IsMain and IsOnAnswer are derived checks on
 * Mode and AnsComaNo.
 */
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;

namespace Msg {
  public sealed class ClimaxMain : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    /// <summary>
    /// This is one shared object whose fields are public and writable, so a change made through
    /// DefaultInstance is seen by every caller.
    /// </summary>
    private static readonly ClimaxMain defaultInstance = new ClimaxMain();
    
    public static class Types {
      /// <summary>
      /// The numeric values are what MergeFrom and WriteTo exchange, and IsActive depends on None
      /// being 0.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusStartInitialize = 1,
        EStatusStartWaitFlashLoad = 2,
        EStatusStartStartWait = 3,
        EStatusMainInitialize = 4,
        EStatusMainWaitFlashLoad = 5,
        EStatusMainStart = 6,
        EStatusMainStartWait = 7,
        EStatusMainMain = 8,
        EStatusMainEndStart = 9,
        EStatusMainEnd = 10,
        EStatusAnsInitialize = 11,
        EStatusAnsWaitFlashLoad = 12,
        EStatusAnsStart = 13,
        EStatusAnsMain = 14,
        EStatusAnsMessageStart = 15,
        EStatusAnsMessageWait = 16,
        EStatusAnsNextChk = 17,
        EStatusAnsFadeOut = 18,
        EStatusAnsNextLoad = 19,
        EStatusAnsEndCaptuer = 20,
        EStatusAnsEndCrack = 21,
        EStatusAnsEndCrackWait = 22,
        EStatusAnsEndBreakWait = 23,
        EStatusAnsEndStart = 24,
        EStatusAnsTimeupLoad = 25,
        EStatusAnsTimeupWaite = 26,
        EStatusAnsEnd = 27,
      }
      
    }
    public ClimaxMain() {}
    
    public static ClimaxMain CreateInstance() {
      ClimaxMain message = new ClimaxMain();
      message.Finish();
      return message;
    }
    
    public static ClimaxMain CreateEmpty() {
      return new ClimaxMain();
    }
    
    public static ClimaxMain DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }

    public static ClimaxMain ParseFrom(byte[] data) {
      // Parsing starts from a fresh instance, so absent fields stay at None, 0 or false.
      ClimaxMain message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static ClimaxMain ParseFrom(global::System.IO.Stream input) {
      ClimaxMain message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static ClimaxMain ParseFrom(CodedInputStream input) {
      ClimaxMain message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public Types.Mode Mode;
    /// <summary>
    /// The default is 0 rather than -1, so a newly created message reports IsOnAnswer as true until
    /// this field is set.
    /// </summary>
    public int AnsComaNo;
    public bool CanSet;
    public int ComaNo;
    public bool IsShowHelpMessage;
    public bool CanSetComa;

    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      // The tag is field number times eight plus wire type. 8, 16, 24, 32, 40 and 56 are varint
      // fields 1 to 5 and 7, and 50 is field 6 as length-delimited. Tag 0 throws, an end-group tag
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
            input.ReadInt32(ref AnsComaNo);
            break;
          }
          case 24:  {
            input.ReadBool(ref CanSet);
            break;
          }
          case 32:  {
            input.ReadInt32(ref ComaNo);
            break;
          }
          case 40:  {
            input.ReadBool(ref IsShowHelpMessage);
            break;
          }
          case 50:  {
            // The field is passed without ref, so the bytes are read into the DrsVector2 it
            // already holds instead of replacing it.
            input.ReadMessage(TamaPosEnd);
            break;
          }
          case 56:  {
            input.ReadBool(ref CanSetComa);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // -1 is non-zero, so it is written. As a negative int32 it takes a ten-byte varint, or
      // eleven bytes with its tag.
      if (AnsComaNo != 0) {
        output.WriteInt32(2, AnsComaNo);
      }
      // False is the wire default, so each flag is written only when true, at a cost of one tag
      // byte and one value byte.
      if (CanSet != false) {
        output.WriteBool(3, CanSet);
      }
      if (ComaNo != 0) {
        output.WriteInt32(4, ComaNo);
      }
      if (IsShowHelpMessage != false) {
        output.WriteBool(5, IsShowHelpMessage);
      }
      if (TamaPosEnd != null) {
        output.WriteMessage(6, TamaPosEnd);
      }
      if (CanSetComa != false) {
        output.WriteBool(7, CanSetComa);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      // Each test mirrors WriteTo. For example, Mode MainMain (8), CanSet true, TamaPosEnd null
      // and all else default gives 2 + 2 = 4 bytes.
      if (Mode != Types.Mode.EStatusNone) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (AnsComaNo != 0) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, AnsComaNo);
      }
      if (CanSet != false) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, CanSet);
      }
      if (ComaNo != 0) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, ComaNo);
      }
      if (IsShowHelpMessage != false) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(5, IsShowHelpMessage);
      }
      if (TamaPosEnd != null) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, TamaPosEnd);
      }
      if (CanSetComa != false) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, CanSetComa);
      }
      return size;
    }
    
    public DrsVector2 TamaPosEnd = new DrsVector2();


    public bool IsActive {
      get{
        return Mode > Types.Mode.EStatusNone;
      }
    }

    public bool IsMain {
      get{
        // Only MainMain (8) counts; MainStart and MainStartWait do not.
        return Mode == Types.Mode.EStatusMainMain;
      }
    }

    public bool IsOnAnswer {
      get{
        // Only -1 means no answer; any other value, including the default 0, counts as answering.
        return AnsComaNo != -1;
      }
    }
  }
}
