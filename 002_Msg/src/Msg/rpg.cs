#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Msg {

  #region Messages
  public sealed partial class RpgTitleUi : pb::Message {
    /// <summary>
    /// One instance per type, made when the type is first used and returned by DefaultInstance.
    /// CreateInstance, CreateEmpty and ParseFrom always hand out a new object instead.
    /// </summary>
    private static readonly RpgTitleUi defaultInstance = new RpgTitleUi();
    public RpgTitleUi() {
    }
    /// <summary>
    /// Runs Finish on the new object before returning it. Finish has an empty body, so the result
    /// starts with Mode at None, the same as CreateEmpty. ParseFrom uses this path, so Finish
    /// always runs before any field is merged.
    /// </summary>
    public static RpgTitleUi CreateInstance() {
      var definition = new RpgTitleUi();
      definition.Finish();
      return definition;
    }

    public static RpgTitleUi CreateEmpty() {
      return new RpgTitleUi();
    }

    public static RpgTitleUi DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Public field that MergeFrom, WriteTo and CalcSerializedSize read and write directly. It
    /// starts at None (0).
    /// </summary>
    public global::Msg.RpgTitleUi.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// Each ParseFrom overload makes a fresh instance and hands the input to the matching
    /// MergeFrom. Fields that are absent from the input keep the values set by CreateInstance.
    /// </summary>
    public static RpgTitleUi ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static RpgTitleUi ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static RpgTitleUi ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Reads tag after tag until ReadTag returns false at the end of input. A tag packs the field
    /// number and wire type as (field &lt;&lt; 3) | type, so 8 is field 1 as a varint. Tag 0 is
    /// never valid and throws. An end-group tag returns so that an enclosing group reader can
    /// continue. Any other unknown tag is skipped, so payloads with extra fields still parse. A
    /// repeated field 1 overwrites Mode, so the last one wins.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes field 1 only when Mode is not None, so a message in its zero state serializes to zero
    /// bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.RpgTitleUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Must match what WriteTo emits. Example: Mode = WaitMenu (4) costs one tag byte plus one
    /// varint byte, so the size is 2, while None gives 0. The value is recomputed on every
    /// SerializedSize read.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.RpgTitleUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// These numbers are what ReadEnum reads and what WriteTo writes after the int cast.
      /// Renumbering a member changes what existing payloads decode to, and None has to stay 0
      /// because WriteTo omits it.
      /// </summary>
      public enum Mode {
        None = 0,
        WaitLoad = 1,
        WaitFadeIn = 2,
        WaitLogo = 3,
        WaitMenu = 4,
        Process = 5,
        AskNewGame = 6,
        AskExit = 7,
        WarnVerOld = 8,
        WaitOkDialog = 9,
        WaitCancelDialog = 10,
        WaitFadeOut = 11,
        StartSaveNewGame = 12,
        WaitSaveNewGame = 13,
        EndSaveNewGame = 14,
        RetrySaveNewGame = 15,
        WaitRetrySaveNewGame = 16,
      }
    }
    #endregion
    
  }

  public sealed partial class RpgPrologueUi : pb::Message {
    private static readonly RpgPrologueUi defaultInstance = new RpgPrologueUi();
    public RpgPrologueUi() {
    }
    public static RpgPrologueUi CreateInstance() {
      var definition = new RpgPrologueUi();
      definition.Finish();
      return definition;
    }

    public static RpgPrologueUi CreateEmpty() {
      return new RpgPrologueUi();
    }

    public static RpgPrologueUi DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Follows the same rules as RpgTitleUi: one Mode field under tag 8, and it is left out when
    /// None.
    /// </summary>
    public global::Msg.RpgPrologueUi.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static RpgPrologueUi ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static RpgPrologueUi ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static RpgPrologueUi ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch(tag) {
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
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.RpgPrologueUi.Types.Mode.None) {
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
      if (Mode != global::Msg.RpgPrologueUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// Only None and WaitScript are named. WaitScript (1) encodes as two bytes: tag 8, then the
      /// value 1.
      /// </summary>
      public enum Mode {
        None = 0,
        WaitScript = 1,
      }
    }
    #endregion
    
  }

  #endregion
  
}

#endregion Designer generated code
