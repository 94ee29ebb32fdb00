/*
 * Holds a game-flow state as a protobuf message made of a Mode enum and a nested HelpManager,
 * carried as wire fields 1 and 2. ParseFrom fills a fresh instance through MergeFrom, WriteTo
 * writes only the fields that differ from their defaults, and CalcSerializedSize sizes those same
 * fields. IsActive, IsMain and IsGameEnd classify Mode by numeric range, so the order of the Mode
 * numbers matters to the logic as well as to the wire format.
 */
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;

namespace Msg {
  public sealed class BrainDrive : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    private static readonly BrainDrive defaultInstance = new BrainDrive();
    
    public static class Types {
      /// <summary>
      /// These numbers are sent on the wire and compared by the range checks below, so renumbering
      /// a value or inserting one in the middle changes both.
      /// </summary>
      public enum Mode {
        EStatusBoot = 0,
        EStatusLoading = 1,
        EStatusGameStart = 2,
        EStatusPlayStart = 3,
        EStatusLoopCourse = 4,
        EStatusLoopCourseConc = 5,
        EStatusMonokuma = 6,
        EStatusLoopToMondai1ST = 7,
        EStatusLoopToMondai2ND = 8,
        EStatusMondaiCourse = 9,
        EStatusMondaiCourseConc = 10,
        EStatusSucceed = 11,
        EStatusFailed = 12,
        EStatusMondaiToLoop1ST = 13,
        EStatusMondaiToLoop1StConc = 14,
        EStatusMondaiToLoop2ND = 15,
        EStatusMondaiToLoop2NdConc = 16,
        EStatusHelp = 17,
        EStatusResult = 18,
        EStatusKai = 19,
        EStatusCapture = 20,
        EStatusTimeUp = 21,
        EStatusGameOver = 22,
        EStatusGameEnd = 23,
        EStatusDestroy = 24,
        EStatusExit = 25,
      }
      
    }
    public BrainDrive() {}
    
    public static BrainDrive CreateInstance() {
      BrainDrive message = new BrainDrive();
      message.Finish();
      return message;
    }
    
    public static BrainDrive CreateEmpty() {
      return new BrainDrive();
    }
    
    public static BrainDrive DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }

    public static BrainDrive ParseFrom(byte[] data) {
      // Parsing starts from a fresh instance, so any field missing from the input keeps its
      // default: Boot, and an empty HelpManager.
      BrainDrive message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static BrainDrive ParseFrom(global::System.IO.Stream input) {
      BrainDrive message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static BrainDrive ParseFrom(CodedInputStream input) {
      BrainDrive message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public Types.Mode Mode;

    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      // A tag is the field number shifted left three bits plus the wire type, so 8 is field 1 as a
      // varint and 18 is field 2 as length-delimited. Tag 0 throws, an end-group tag ends this
      // message, and any other tag is skipped.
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
          case 18:  {
            // The field is passed without ref, so the bytes are read into the object it already
            // holds rather than replacing it.
            input.ReadMessage(HelpFlashManager);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // Boot is 0, the default, so it is left off the wire and a reader gets Boot back from the
      // absent field.
      if (Mode != Types.Mode.EStatusBoot) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (HelpFlashManager != null) {
        output.WriteMessage(2, HelpFlashManager);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      // These conditions must match WriteTo, or the size reported for a nested copy of this
      // message would not match the bytes written.
      if (Mode != Types.Mode.EStatusBoot) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (HelpFlashManager != null) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, HelpFlashManager);
      }
      return size;
    }
    
    public HelpManager HelpFlashManager = new HelpManager();


    public bool IsActive {
      get{
        return (Mode >= Types.Mode.EStatusLoading);
      }
    }

    public bool IsMain {
      get{
        // True for LoopCourse (4) through MondaiToLoop2NdConc (16). Help (17) is outside both this
        // range and IsGameEnd.
        return (Mode >= Types.Mode.EStatusLoopCourse && Mode < Types.Mode.EStatusHelp);
      }
    }

    public bool IsGameEnd {
      get{
        // True for Result (18) and every later value up to Exit (25).
        return (Mode >= Types.Mode.EStatusResult);
      }
    }
  }
}
