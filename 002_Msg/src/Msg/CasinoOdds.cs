/*
 * Holds a single enum state, Mode, as a protocol buffer message that can be parsed, serialized and
 * queried for its stage. ParseFrom builds a fresh instance through CreateInstance, then MergeFrom
 * reads tagged fields into it. WriteTo and CalcSerializedSize must agree on which fields are
 * emitted, and both skip Mode when it is zero. IsActive and IsMain read Mode by numeric order, so
 * they depend on the enum values keeping their declared order.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class CasinoOdds : pb::Message , IInputProto , IStateMachineProto {
    private static readonly CasinoOdds defaultInstance = new CasinoOdds();
    
    #region Constructors
    public CasinoOdds() {
    }

    /// <summary>
    /// Runs the Finish hook before returning. Init and Finish are empty here, so the result is the
    /// same as what CreateEmpty gives.
    /// </summary>
    public static CasinoOdds CreateInstance(){
      CasinoOdds casinoOdds = new CasinoOdds();
      casinoOdds.Finish();
      return casinoOdds;
    }

    public static CasinoOdds CreateEmpty()
    {
      return new CasinoOdds();
    }

    public static CasinoOdds DefaultInstance {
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
    public static CasinoOdds ParseFrom(byte[] data)
    {
      var casinoOdds = CreateInstance();
      casinoOdds.MergeFrom(data);
      return casinoOdds;
    }

    public static CasinoOdds ParseFrom(global::System.IO.Stream input)
    {
      var casinoOdds = CreateInstance();
      casinoOdds.MergeFrom(input);
      return casinoOdds;
    }
    
    public static CasinoOdds ParseFrom(pb::CodedInputStream input)
    {
      var casinoOdds = CreateInstance();
      casinoOdds.MergeFrom(input);
      return casinoOdds;
    }

    #endregion Parsing Methods
    
    #region CoreMethods
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      // Loops until ReadTag reports no more input. Tag 0 is never a valid field key, so it aborts
      // the parse. An end-group tag stops the loop so an enclosing group reader can continue.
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
          // Tag 8 is field 1 with varint wire type (1 << 3 | 0), the only field this message
          // knows; any other field is skipped rather than rejected.
          case 8: {
            input.ReadEnum<CasinoOdds.Types.Mode>(ref Mode);
            break;
          }
        }
      }
    }



    public override void WriteTo(pb::CodedOutputStream output)
    {
      // EStatusNon (0) is the default and is left off the wire, so an instance in that state
      // serializes to zero bytes.
      if (Mode != CasinoOdds.Types.Mode.EStatusNon) {
        output.WriteEnum(1, (int) Mode, Mode);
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
      if (Mode != CasinoOdds.Types.Mode.EStatusNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #endregion
    
    #region Nested Types
    public static class Types {
      public enum Mode {
        EStatusNon = 0,
        EStatusLoadStart = 1,
        EStatusLoadChk = 2,
        EStatusReady = 3,
        EStatusCopyStart = 4,
        EStatusCopyChk = 5,
        EStatusCopyReady = 6,
        EStatusFlashLoad = 7,
        EStatusFlashCopy = 8,
        EStatusWaitLoad = 9,
        EStatusStart = 10,
        EStatusEnd = 11,
      }
      
    }
    #endregion
    
    public CasinoOdds.Types.Mode Mode;
    /// <summary>
    /// True for LoadStart (1) through Start (10). EStatusNon and EStatusEnd (11) both count as
    /// inactive; for example, Mode = 11 gives 11 &lt; 11, which is false.
    /// </summary>
    public bool IsActive{
    get{
      return (Mode >= CasinoOdds.Types.Mode.EStatusLoadStart && Mode < CasinoOdds.Types.Mode.EStatusEnd);
    }
  }
    
      public bool IsMain{
    get{
      return (Mode == CasinoOdds.Types.Mode.EStatusStart);
    }
  }
  }
  
}
