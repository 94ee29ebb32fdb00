/*
 * Holds a spot-selection state as a protobuf message made of a Mode enum in field 1 and a nested
 * SpotSelectFlashManager in field 2. MergeFrom reads those fields into the existing instance,
 * WriteTo writes them when they differ from their defaults, and CalcSerializedSize counts the same
 * fields. IsActive and IsMain test Mode only.
 */
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Collections;

namespace Msg {
  public sealed class SaibanSpotSelect : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    private static readonly SaibanSpotSelect defaultInstance = new SaibanSpotSelect();
    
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
    public SaibanSpotSelect() {}
    
    public static SaibanSpotSelect CreateInstance() {
      SaibanSpotSelect message = new SaibanSpotSelect();
      message.Finish();
      return message;
    }
    
    public static SaibanSpotSelect CreateEmpty() {
      return new SaibanSpotSelect();
    }
    
    public static SaibanSpotSelect DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }

    public static SaibanSpotSelect ParseFrom(byte[] data) {
      // Parsing starts from a fresh instance, so absent fields stay at ModeNon and an empty
      // SpotSelectFlashManager.
      SaibanSpotSelect message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static SaibanSpotSelect ParseFrom(global::System.IO.Stream input) {
      SaibanSpotSelect message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public static SaibanSpotSelect ParseFrom(CodedInputStream input) {
      SaibanSpotSelect message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public Types.Mode Mode;

    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is field 1 as a varint and tag 18 is field 2 as length-delimited. Tag 0 throws, an
      // end-group tag returns, and any other tag is skipped.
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
            // The field is passed without ref, so the nested data is read into the object already
            // held.
            input.ReadMessage(FlashManager);
            break;
          }
        }
      }
    }
    
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // ModeNon is 0 and is omitted. FlashManager starts non-null, so field 2 is written unless
      // the field has been set to null.
      if (Mode != Types.Mode.ModeNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (FlashManager != null) {
        output.WriteMessage(2, FlashManager);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      // These conditions must match WriteTo, so the reported size matches the bytes written.
      if (Mode != Types.Mode.ModeNon) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (FlashManager != null) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, FlashManager);
      }
      return size;
    }
    
    public SpotSelectFlashManager FlashManager = new SpotSelectFlashManager();


    public bool IsActive {
      get{
        // True for every state except ModeNon, including Timeup and TimeupEnd.
        return Mode > Types.Mode.ModeNon;
      }
    }

    public bool IsMain {
      get{
        // Only ModeSelect counts; ModeSelectRet and ModeSelectRetEnd do not.
        return Mode == Types.Mode.ModeSelect;
      }
    }
  }
}
