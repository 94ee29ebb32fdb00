/*
 * Represents a staged dialog state as a protocol buffer message: a stage enum, a choice-type enum,
 * and four nested messages for an animation and three strings. ParseFrom creates an instance, and
 * MergeFrom reads the enums as varints and the nested messages as length-delimited fields directly
 * into the objects the field initializers create. WriteTo and CalcSerializedSize test the same
 * conditions in the same field order, so SerializedSize matches the written output. IsActive,
 * IsMain, IsSingle and IsDoubule derive flags from Mode and Type.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class CasinoWindow : pb::Message , IInputProto , IStateMachineProto {
    private static readonly CasinoWindow defaultInstance = new CasinoWindow();
    
    #region Constructors
    public CasinoWindow() {
    }

    public static CasinoWindow CreateInstance(){
      CasinoWindow casinoWindow = new CasinoWindow();
      casinoWindow.Finish();
      return casinoWindow;
    }

    public static CasinoWindow CreateEmpty()
    {
      return new CasinoWindow();
    }

    public static CasinoWindow DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    #endregion Constructors
    
    #region Parsing Methods
    public static CasinoWindow ParseFrom(byte[] data)
    {
      var casinoWindow = CreateInstance();
      casinoWindow.MergeFrom(data);
      return casinoWindow;
    }

    public static CasinoWindow ParseFrom(global::System.IO.Stream input)
    {
      var casinoWindow = CreateInstance();
      casinoWindow.MergeFrom(input);
      return casinoWindow;
    }
    
    public static CasinoWindow ParseFrom(pb::CodedInputStream input)
    {
      var casinoWindow = CreateInstance();
      casinoWindow.MergeFrom(input);
      return casinoWindow;
    }

    #endregion Parsing Methods
    
    #region CoreMethods
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum<CasinoWindow.Types.Mode>(ref Mode);
            break;
          }
          case 16: {
            input.ReadEnum<CasinoWindow.Types.Type>(ref Type);
            break;
          }
          // Tags 26, 34, 42 and 50 are fields 3 to 6 with wire type 2 (length-delimited); for
          // example, 3 << 3 | 2 = 26. Each is read into the instance the field already holds,
          // which the initializer provides, so the field must be non-null when parsing reaches it.
          case 26: {
            input.ReadMessage(FlashAnim);
            break;
          }
          case 34: {
            input.ReadMessage(Yes);
            break;
          }
          case 42: {
            input.ReadMessage(No);
            break;
          }
          case 50: {
            input.ReadMessage(Text);
            break;
          }
        }
      }
    }



    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (Mode != CasinoWindow.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // EStartTypeChoice1 (0) is the default and is omitted, so a reader that receives no field 2
      // reports IsSingle.
      if (Type != CasinoWindow.Types.Type.EStartTypeChoice1) {
        output.WriteEnum(2, (int) Type, Type);
      }
      // The nested messages are only compared with null, not checked for being empty. With the
      // initializers in place, all four are written on every call unless a caller nulls them, and
      // each costs at least a tag byte and a length byte even when empty.
      if (FlashAnim != null) {
        output.WriteMessage(3, FlashAnim);
      }
      if (Yes != null) {
        output.WriteMessage(4, Yes);
      }
      if (No != null) {
        output.WriteMessage(5, No);
      }
      if (Text != null) {
        output.WriteMessage(6, Text);
      }
    }
    
    public override int SerializedSize
    {
      get
      {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != CasinoWindow.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Type != CasinoWindow.Types.Type.EStartTypeChoice1) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Type);
      }
      if (FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, FlashAnim);
      }
      if (Yes != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, Yes);
      }
      if (No != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, No);
      }
      if (Text != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, Text);
      }
      return size;
    }
    #endregion
    
    #region Nested Types
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusLoadStart = 1,
        EStatusLoadChk = 2,
        EStatusReady = 3,
        EStatusWaitLoad = 4,
        EStatusOpenWait = 5,
        EStatusStart = 6,
        EStatusStartWait = 7,
        EStatusRun = 8,
        EStatusEndStart = 9,
        EStatusEndWait = 10,
        EStatusEnd = 11,
      }
      
      /// <summary>
      /// No value 3 is declared. EStartTypeMax (4) matches neither IsSingle nor IsDoubule.
      /// </summary>
      public enum Type {
        EStartTypeChoice1 = 0,
        EStartTypeChoice2Yes = 1,
        EStartTypeChoice2No = 2,
        EStartTypeMax = 4,
      }
      
    }
    #endregion
    
    public CasinoWindow.Types.Mode Mode;

    public CasinoWindow.Types.Type Type;

    public global::Msg.FlashAnim FlashAnim = new FlashAnim();

    public global::Msg.UnicodeString Yes = new UnicodeString();

    public global::Msg.UnicodeString No = new UnicodeString();

    public global::Msg.UnicodeString Text = new UnicodeString();
    /// <summary>
    /// True from EStatusStart (6) to EStatusEnd (11). The stages 1 to 5 and EStatusNone all read as
    /// inactive.
    /// </summary>
    public bool IsActive{
    get{
      return (Mode >= CasinoWindow.Types.Mode.EStatusStart);
    }
  }
    
      public bool IsMain{
    get{
      return (Mode == CasinoWindow.Types.Mode.EStatusRun);
    }
  }
    
      public bool IsSingle{
    get{
      return (this.Type == CasinoWindow.Types.Type.EStartTypeChoice1);
    }
  }
    
      /// <summary>
      /// True for EStartTypeChoice2Yes or EStartTypeChoice2No. Together with IsSingle, every
      /// declared value except EStartTypeMax falls into exactly one of the two.
      /// </summary>
      public bool IsDoubule{
    get{
      return (this.Type == CasinoWindow.Types.Type.EStartTypeChoice2Yes || this.Type == CasinoWindow.Types.Type.EStartTypeChoice2No);
    }
  }
  }
  
}
