/*
 * Wraps one enum state, Mode, as a protocol buffer message with parse, serialize and size
 * routines. Parsing goes through CreateInstance and then MergeFrom, which fills Mode from field 1
 * and skips unknown fields. WriteTo and CalcSerializedSize both omit Mode when it equals
 * EStatusNon, so the reported size matches the bytes written. IsActive compares Mode numerically,
 * so the order of the Mode values carries meaning.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class CasinoResult : pb::Message , IStateMachineProto {
    private static readonly CasinoResult defaultInstance = new CasinoResult();
    
    #region Constructors
    public CasinoResult(){
    }

    public static CasinoResult CreateInstance(){
      CasinoResult casinoResult = new CasinoResult();
      casinoResult.Finish();
      return casinoResult;
    }

    public static CasinoResult CreateEmpty()
    {
      return new CasinoResult();
    }

    public static CasinoResult DefaultInstance {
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
    /// <summary>
    /// A fresh instance is filled from the input, so a field missing from the data keeps its
    /// default value.
    /// </summary>
    public static CasinoResult ParseFrom(byte[] data)
    {
      var casinoResult = CreateInstance();
      casinoResult.MergeFrom(data);
      return casinoResult;
    }

    public static CasinoResult ParseFrom(global::System.IO.Stream input)
    {
      var casinoResult = CreateInstance();
      casinoResult.MergeFrom(input);
      return casinoResult;
    }
    
    public static CasinoResult ParseFrom(pb::CodedInputStream input)
    {
      var casinoResult = CreateInstance();
      casinoResult.MergeFrom(input);
      return casinoResult;
    }

    #endregion Parsing Methods
    
    #region CoreMethods
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      // Tag 0 throws because no field can have number zero. An end-group tag returns control to
      // whoever is reading the surrounding group. Any other unknown tag is skipped, so data
      // carrying extra fields still parses.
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
            input.ReadEnum<CasinoResult.Types.Mode>(ref Mode);
            break;
          }
        }
      }
    }



    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (Mode != CasinoResult.Types.Mode.EStatusNon) {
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
      // An enum field costs one tag byte plus its varint value. Every Mode value here is below
      // 128, so a set Mode adds exactly two bytes; for example, EStatusDestroy (15) gives 2.
      if (Mode != CasinoResult.Types.Mode.EStatusNon) {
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
        EStatusWaitLoad = 4,
        EStatusStart = 5,
        EStatusAnimeWait = 6,
        EStatusCoinPlusWait = 7,
        EStatusWait = 8,
        EStatusToOdds = 9,
        EStatusResume = 10,
        EStatusToActivate = 11,
        EStatusActivate = 12,
        EStatusActivateClose = 13,
        EStatusClose = 14,
        EStatusDestroy = 15,
      }
      
    }
    #endregion
    
    public CasinoResult.Types.Mode Mode;
    /// <summary>
    /// Any state other than EStatusNon counts as active, including EStatusClose and EStatusDestroy.
    /// This differs from CasinoOdds, which excludes its end state.
    /// </summary>
    public bool IsActive{
    get{
      return (Mode >= CasinoResult.Types.Mode.EStatusLoadStart);
    }
  }
  }
  
}
