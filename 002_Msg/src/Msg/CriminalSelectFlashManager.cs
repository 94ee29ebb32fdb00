/*
 * Carries a criminal-select flash display's state as a protocol buffer message. It holds a Mode, a
 * TitleType, a MondaiDisp flag, a Proc step and a nested SaibanFlash in FlashAllow. MergeFrom
 * reads fields by tag into these public fields. WriteTo and CalcSerializedSize each leave out any
 * field still at its zero default, using the same tests. IsActive and IsMain derive from Mode
 * alone, and neither consults Proc or TitleType.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  public sealed class CriminalSelectFlashManager : pb::Message, IInputProto, IStateMachineProto {
    public CriminalSelectFlashManager.Types.Mode Mode;
    public CriminalSelectFlashManager.Types.TitleType TitleType;
    public bool MondaiDisp;
    public CriminalSelectFlashManager.Types.Proc Proc;
    /// <summary>
    /// This is field 4, not field 5: field numbers come from the wire format rather than
    /// declaration order, and Proc holds field 5. The object is created up front so that
    /// ReadMessage can merge into it.
    /// </summary>
    public SaibanFlash FlashAllow = new SaibanFlash();

    public CriminalSelectFlashManager() {
    }
    private static readonly CriminalSelectFlashManager defaultInstance = new CriminalSelectFlashManager();
    /// <summary>
    /// Constructor
    /// </summary>
    public static CriminalSelectFlashManager CreateInstance() {
      var result = new CriminalSelectFlashManager();
      result.Finish();
      return result;
    }

    /// <summary>
    /// Create empty GeneratedMessage
    /// </summary>
    public static CriminalSelectFlashManager CreateEmpty() {
      return new CriminalSelectFlashManager();
    }

    /// <summary>
    /// Default instance for initialization or null comparison
    /// </summary>
    public static CriminalSelectFlashManager DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #region Parse From Methods
    public static CriminalSelectFlashManager ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static CriminalSelectFlashManager ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static CriminalSelectFlashManager ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    #endregion

    public override void MergeFrom(pb::CodedInputStream input) {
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
          // Tags 8, 16 and 24 are Mode, TitleType and MondaiDisp as varints. Tag 34 is FlashAllow
          // length-delimited, and tag 40 is Proc as a varint.
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            input.ReadEnum(ref TitleType);
            break;
          }
          case 24: {
            input.ReadBool(ref MondaiDisp);
            break;
          }
          case 34: {
            // Merges into the existing FlashAllow, so repeated field-4 entries combine rather than
            // replace one another.
            input.ReadMessage(FlashAllow);
            break;
          }
          case 40: {
            input.ReadEnum(ref Proc);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != Types.Mode.ModeNon) {
        output.WriteEnum(1, (int) Mode, (object) Mode);
      }
      // TitleTypeCriminalSelect is the zero value, so only TitleTypeKuroSelect reaches the output.
      if (TitleType != Types.TitleType.TitleTypeCriminalSelect) {
        output.WriteEnum(2, (int) TitleType, (object) TitleType);
      }
      // Only true is written. A bool costs a tag byte plus one value byte, 2 bytes in all.
      if (MondaiDisp) {
        output.WriteBool(3, MondaiDisp);
      }
      if (FlashAllow != null) {
        output.WriteMessage(4, FlashAllow);
      }
      if (Proc != Types.Proc.ProcNon) {
        output.WriteEnum(5, (int) Proc, (object) Proc);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.ModeNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (TitleType != Types.TitleType.TitleTypeCriminalSelect) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) TitleType);
      }
      if (MondaiDisp) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, MondaiDisp);
      }
      if (FlashAllow != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, FlashAllow);
      }
      if (Proc != Types.Proc.ProcNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(5, (int) Proc);
      }
      return size;
    }

    public bool IsActive {
      // True for ModeFirstLoad through ModeKettei (1 to 5). Only ModeNon is inactive.
      get { return Mode > Types.Mode.ModeNon; }
    }

    public bool IsMain {
      // True only for ModeIn and ModeDisp. ModeOut and ModeKettei count as active but not main.
      get { return Mode == Types.Mode.ModeIn || Mode == Types.Mode.ModeDisp; }
    }

    #region Nested types
    public static class Types {
      public enum Mode {
        ModeNon = 0,
        ModeFirstLoad = 1,
        ModeIn = 2,
        ModeDisp = 3,
        ModeOut = 4,
        ModeKettei = 5,
      }
      
      public enum TitleType {
        TitleTypeCriminalSelect = 0,
        TitleTypeKuroSelect = 1,
      }
      
      /// <summary>
      /// Proc is a separate step value from Mode, and nothing in this code ties the two together.
      /// </summary>
      public enum Proc {
        ProcNon = 0,
        ProcStart = 1,
        ProcLoadWait = 2,
        ProcInWait = 3,
        ProcOutWait = 4,
        ProcKetteiLoadWait = 5,
        ProcKetteiPlayWait = 6,
      }
      
    }
    #endregion
    
  }
}

#endregion Designer generated code
