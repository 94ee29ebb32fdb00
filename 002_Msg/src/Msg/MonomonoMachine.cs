/*
 * Stores a stage enum plus two nested manager messages as a protocol buffer message. ParseFrom
 * builds an instance through CreateInstance, then MergeFrom reads Mode from field 1 and merges
 * fields 2 and 3 into the TechouFlashManager and HelpFlashManager objects created by the field
 * initializers. WriteTo and CalcSerializedSize walk the same three fields with the same
 * conditions, so the reported size equals what WriteTo emits. IsActive and IsMain read Mode
 * numerically, so the enum order matters.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class MonomonoMachine : pb::Message , IInputProto , IStateMachineProto {
    private static readonly MonomonoMachine defaultInstance = new MonomonoMachine();
    
    #region Constructors
    public MonomonoMachine() {
    }

    /// <summary>
    /// Calls the empty Finish hook, so the result matches what CreateEmpty returns.
    /// </summary>
    public static MonomonoMachine CreateInstance(){
      MonomonoMachine monomonoMachine = new MonomonoMachine();
      monomonoMachine.Finish();
      return monomonoMachine;
    }

    public static MonomonoMachine CreateEmpty()
    {
      return new MonomonoMachine();
    }

    public static MonomonoMachine DefaultInstance {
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
    public static MonomonoMachine ParseFrom(byte[] data)
    {
      var monomonoMachine = CreateInstance();
      monomonoMachine.MergeFrom(data);
      return monomonoMachine;
    }

    public static MonomonoMachine ParseFrom(global::System.IO.Stream input)
    {
      var monomonoMachine = CreateInstance();
      monomonoMachine.MergeFrom(input);
      return monomonoMachine;
    }
    
    public static MonomonoMachine ParseFrom(pb::CodedInputStream input)
    {
      var monomonoMachine = CreateInstance();
      monomonoMachine.MergeFrom(input);
      return monomonoMachine;
    }

    #endregion Parsing Methods
    
    #region CoreMethods
    /// <summary>
    /// Tag 0 throws and an end-group tag returns early. Unrecognised tags are skipped, so data with
    /// extra fields still parses.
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
            input.ReadEnum<MonomonoMachine.Types.Mode>(ref Mode);
            break;
          }
          // Tag 18 is field 2 with length-delimited wire type (2 << 3 | 2), and tag 26 is field 3
          // (3 << 3 | 2). Both are read into the existing objects, so the fields must be non-null
          // here.
          case 18: {
            input.ReadMessage(TechouFlashManager);
            break;
          }
          case 26: {
            input.ReadMessage(HelpFlashManager);
            break;
          }
        }
      }
    }



    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (Mode != MonomonoMachine.Types.Mode.EStatusNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      // Only null skips these two fields. With the initializers, they are written unless a caller
      // sets them to null, and each adds at least two bytes even when empty.
      if (TechouFlashManager != null) {
        output.WriteMessage(2, TechouFlashManager);
      }
      if (HelpFlashManager != null) {
        output.WriteMessage(3, HelpFlashManager);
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
      // Every Mode value is under 128, so a set Mode adds two bytes; for example, EStatusDestroy
      // (24) gives one tag byte plus one value byte.
      if (Mode != MonomonoMachine.Types.Mode.EStatusNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (TechouFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, TechouFlashManager);
      }
      if (HelpFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, HelpFlashManager);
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
        EStatusLeverStart = 12,
        EStatusLeverTurn = 13,
        EStatusCupsleApearStartWait = 14,
        EStatusCupsleApear = 15,
        EStatusCupsleApearEndWait = 16,
        EStatusLucky = 17,
        EStatusWaitToHelp = 18,
        EStatusWaitToPresent = 19,
        EStatusResume = 20,
        EStatusWaitToError = 21,
        EStatusError = 22,
        EStatusClose = 23,
        EStatusDestroy = 24,
      }
      
    }
    #endregion
    
    public MonomonoMachine.Types.Mode Mode;

    public global::Msg.TechouFlashManager TechouFlashManager = new TechouFlashManager();

    public global::Msg.HelpManager HelpFlashManager = new HelpManager();
    /// <summary>
    /// Every stage except EStatusNon counts as active, including EStatusError, EStatusClose and
    /// EStatusDestroy.
    /// </summary>
    public bool IsActive{
    get{
      return (Mode >= MonomonoMachine.Types.Mode.EStatusLoadStart);
    }
  }
    
      /// <summary>
      /// Only EStatusWait (11) is the main stage; EStatusStart (10) before it and the lever stages
      /// (12, 13) after it are not.
      /// </summary>
      public bool IsMain{
    get{
      return (Mode == MonomonoMachine.Types.Mode.EStatusWait);
    }
  }
  }
  
}
