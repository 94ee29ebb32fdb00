/*
 * Carries a stage enum, Mode, and a CanBet flag as a protocol buffer message. ParseFrom creates an
 * instance and MergeFrom fills it field by field, with Mode on field 1 and CanBet on field 2.
 * WriteTo and CalcSerializedSize apply the same skip-if-default tests, so the computed size equals
 * the written bytes. IsActive and IsMain interpret Mode by value, so reordering the enum would
 * change which stages they report.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class CasinoTitle : pb::Message , IInputProto , IStateMachineProto {
    private static readonly CasinoTitle defaultInstance = new CasinoTitle();
    
    #region Constructors
    public CasinoTitle() {
    }

    /// <summary>
    /// Finish is empty, so this yields the same object state as CreateEmpty; all three ParseFrom
    /// overloads start from this one.
    /// </summary>
    public static CasinoTitle CreateInstance(){
      CasinoTitle casinoTitle = new CasinoTitle();
      casinoTitle.Finish();
      return casinoTitle;
    }

    public static CasinoTitle CreateEmpty()
    {
      return new CasinoTitle();
    }

    public static CasinoTitle DefaultInstance {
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
    public static CasinoTitle ParseFrom(byte[] data)
    {
      var casinoTitle = CreateInstance();
      casinoTitle.MergeFrom(data);
      return casinoTitle;
    }

    public static CasinoTitle ParseFrom(global::System.IO.Stream input)
    {
      var casinoTitle = CreateInstance();
      casinoTitle.MergeFrom(input);
      return casinoTitle;
    }
    
    public static CasinoTitle ParseFrom(pb::CodedInputStream input)
    {
      var casinoTitle = CreateInstance();
      casinoTitle.MergeFrom(input);
      return casinoTitle;
    }

    #endregion Parsing Methods
    
    #region CoreMethods
    /// <summary>
    /// Reads tags until the input ends. Unknown fields are skipped, tag 0 throws, and an end-group
    /// tag ends this message early.
    /// </summary>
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
            input.ReadEnum<CasinoTitle.Types.Mode>(ref Mode);
            break;
          }
          // Tag 16 is field 2 with varint wire type (2 << 3 | 0) and carries CanBet.
          case 16: {
            input.ReadBool(ref CanBet);
            break;
          }
        }
      }
    }



    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (Mode != CasinoTitle.Types.Mode.EStatusNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // false is the default and is not written, so a reader that sees no field 2 leaves CanBet
      // false. When true, the field costs two bytes: one tag and one value.
      if (CanBet != false) {
        output.WriteBool(2, CanBet);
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
      if (Mode != CasinoTitle.Types.Mode.EStatusNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (CanBet != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, CanBet);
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
        EStatusWait = 11,
        EStatusGameWindow = 12,
        EStatusToOdds = 13,
        EStatusToConfirm = 14,
        EStatusConfirm = 15,
        EStatusToExchange = 16,
        EStatusResume = 17,
        EStatusCancel = 18,
        EStatusDecideWait = 19,
        EStatusDecide = 20,
        EStatusDestroy = 21,
      }
      
    }
    #endregion
    
    public CasinoTitle.Types.Mode Mode;

    public bool CanBet;
    /// <summary>
    /// Covers LoadStart (1) through DecideWait (19). EStatusNon, EStatusDecide (20) and
    /// EStatusDestroy (21) are all inactive; for example, Decide gives 20 &lt; 20, which is false.
    /// </summary>
    public bool IsActive{
    get{
      return (Mode >= CasinoTitle.Types.Mode.EStatusLoadStart && Mode < CasinoTitle.Types.Mode.EStatusDecide);
    }
  }
    
      /// <summary>
      /// Only EStatusWait (11) counts as the main stage; EStatusStart (10), which precedes it, does
      /// not.
      /// </summary>
      public bool IsMain{
    get{
      return (Mode == CasinoTitle.Types.Mode.EStatusWait);
    }
  }
  }
  
}
