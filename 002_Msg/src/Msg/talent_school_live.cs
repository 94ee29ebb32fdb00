/*
 * Declares five protocol buffer messages that keep their state in a Mode enum at field 1:
 * AinoriTitle, AinoriMessage, AinoriChoice, AinoriDate and AinoriSindan. AinoriTitle also carries
 * an IsContinueEnable flag as field 2. Each is filled by ParseFrom, which makes an instance with
 * CreateInstance and decodes into it with MergeFrom. Each is written by WriteTo, which omits any
 * field still equal to its zero value, and CalcSerializedSize counts the same fields the same way.
 * The zero member differs per enum, for example EAmmReadyChk in AinoriMessage and AcsLoadStart in
 * AinoriChoice, and that member is what an absent field decodes to. AinoriMessage also implements
 * IStateMachineProto and adds an IsActive test on Mode.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Msg {

  #region Messages
  public sealed partial class AinoriTitle : pb::Message {
    /// <summary>
    /// One shared instance returned by DefaultInstance. ParseFrom always builds a separate object.
    /// </summary>
    private static readonly AinoriTitle defaultInstance = new AinoriTitle();
    public AinoriTitle() {
    }
    /// <summary>
    /// Runs the empty Finish before returning. ParseFrom relies on this path, so Mode starts at
    /// EStatusNone and IsContinueEnable at false before decoding.
    /// </summary>
    public static AinoriTitle CreateInstance() {
      var definition = new AinoriTitle();
      definition.Finish();
      return definition;
    }

    public static AinoriTitle CreateEmpty() {
      return new AinoriTitle();
    }

    public static AinoriTitle DefaultInstance {
      get { return defaultInstance; }
    }
    public global::Msg.AinoriTitle.Types.Mode Mode;

    /// <summary>
    /// Field 2 on the wire as tag 16. Only true is written, so false and absent decode the same
    /// way.
    /// </summary>
    public bool IsContinueEnable;
    public override void Init() {
    }

    public override void Finish() {
    }

    public static AinoriTitle ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static AinoriTitle ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static AinoriTitle ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Tag 8 (field 1, varint) sets Mode, and tag 16 (field 2, varint) sets IsContinueEnable. Tag 0
    /// throws, an end-group tag ends decoding for an enclosing group, and other tags are skipped.
    /// Fields missing from the input keep their values, so merging into an object that is already
    /// filled overwrites only what arrives.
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
          case 16: {
            input.ReadBool(ref IsContinueEnable);
            break;
          }
        }
      }
    }

    /// <summary>
    /// EStatusNone is this enum's zero value, so it is the one left out. True is the only flag
    /// value written.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.AinoriTitle.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (IsContinueEnable != false) {
        output.WriteBool(2, IsContinueEnable);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: Mode = EStatusMain (7) and IsContinueEnable = true give 2 bytes for each field, 4
    /// in total. Both at their defaults give 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.AinoriTitle.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (IsContinueEnable != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, IsContinueEnable);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// EStatusNone has to stay 0 to match the checks in WriteTo and CalcSerializedSize. The other
      /// members are the numbers sent on the wire.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusStartSelect = 5,
        EStatusStartSelectWait = 6,
        EStatusMain = 7,
        EStatusCheckWindow = 8,
        EStatusRomVerDownWindow = 9,
        EStatusEndSelectStart = 10,
        EStatusEndSelectWait = 11,
        EStatusEndBgStart = 12,
        EStatusEnd = 13,
        EStatusMax = 14,
      }
    }
    #endregion
    
  }

  public sealed partial class AinoriMessage : pb::Message, IStateMachineProto {
    /// <summary>
    /// Holds a single Mode field under tag 8, and its zero member is EAmmReadyChk, not a None
    /// value.
    /// </summary>
    private static readonly AinoriMessage defaultInstance = new AinoriMessage();
    public AinoriMessage() {
    }
    public static AinoriMessage CreateInstance() {
      var definition = new AinoriMessage();
      definition.Finish();
      return definition;
    }

    public static AinoriMessage CreateEmpty() {
      return new AinoriMessage();
    }

    public static AinoriMessage DefaultInstance {
      get { return defaultInstance; }
    }
    public global::Msg.AinoriMessage.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static AinoriMessage ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static AinoriMessage ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static AinoriMessage ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Uses the same loop as AinoriTitle without tag 16. Only field 1 is kept, and any other
    /// nonzero tag that is not an end-group tag is skipped.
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
    /// Omits Mode when it equals EAmmReadyChk (0). A receiver decodes the absent field back to
    /// EAmmReadyChk because that is the field's zero value.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.AinoriMessage.Types.Mode.EAmmReadyChk) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: EAmmButtonWait (3) gives 2 bytes, while EAmmReadyChk gives 0 and an empty payload.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.AinoriMessage.Types.Mode.EAmmReadyChk) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// IsActive compares these numbers with &gt;=, so their numeric order matters. Renumbering
      /// members, or inserting new ones around EAmmStart, changes which modes count as active.
      /// </summary>
      public enum Mode {
        EAmmReadyChk = 0,
        EAmmReady = 1,
        EAmmStart = 2,
        EAmmButtonWait = 3,
        EAmmAnimwaite = 4,
        EAmmAnimend = 5,
      }
    }
    #endregion
    
    /// <summary>
    /// True for EAmmStart (2), EAmmButtonWait (3), EAmmAnimwaite (4) and EAmmAnimend (5), and false
    /// for EAmmReadyChk (0) and EAmmReady (1). An undeclared value of 2 or more held in Mode also
    /// counts as active.
    /// </summary>
    public bool IsActive {
      get { return Mode >= global::Msg.AinoriMessage.Types.Mode.EAmmStart; }
    }

  }

  public sealed partial class AinoriChoice : pb::Message {
    /// <summary>
    /// Holds a single Mode field under tag 8, with AcsLoadStart as its zero member.
    /// </summary>
    private static readonly AinoriChoice defaultInstance = new AinoriChoice();
    public AinoriChoice() {
    }
    public static AinoriChoice CreateInstance() {
      var definition = new AinoriChoice();
      definition.Finish();
      return definition;
    }

    public static AinoriChoice CreateEmpty() {
      return new AinoriChoice();
    }

    public static AinoriChoice DefaultInstance {
      get { return defaultInstance; }
    }
    public global::Msg.AinoriChoice.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static AinoriChoice ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static AinoriChoice ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static AinoriChoice ParseFrom(pb::CodedInputStream input) {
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

    /// <summary>
    /// AcsLoadStart (0) is the omitted default, so an object fresh from CreateInstance writes
    /// nothing.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.AinoriChoice.Types.Mode.AcsLoadStart) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: AcsKeyWaite (4) gives 2 bytes, the tag plus a one-byte value.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.AinoriChoice.Types.Mode.AcsLoadStart) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// Keep AcsLoadStart at 0. The omission checks compare against it by name, but an absent
      /// field always decodes as 0.
      /// </summary>
      public enum Mode {
        AcsLoadStart = 0,
        AcsLoadChk = 1,
        AcsReady = 2,
        AcsChoiceStart = 3,
        AcsKeyWaite = 4,
        AcsChoiceEnd = 5,
      }
    }
    #endregion
    
  }

  public sealed partial class AinoriDate : pb::Message {
    /// <summary>
    /// Uses the same single-field layout as AinoriSindan, with EStatusNone as the zero member.
    /// </summary>
    private static readonly AinoriDate defaultInstance = new AinoriDate();
    public AinoriDate() {
    }
    public static AinoriDate CreateInstance() {
      var definition = new AinoriDate();
      definition.Finish();
      return definition;
    }

    public static AinoriDate CreateEmpty() {
      return new AinoriDate();
    }

    public static AinoriDate DefaultInstance {
      get { return defaultInstance; }
    }
    public global::Msg.AinoriDate.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static AinoriDate ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static AinoriDate ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static AinoriDate ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Only tag 8 is kept. Tag 0 throws, an end-group tag returns, and any other field is skipped.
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

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.AinoriDate.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: EStatusEnd (7) costs 2 bytes, while EStatusNone costs 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.AinoriDate.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      /// <summary>
      /// Shares member names with AinoriTitle and AinoriSindan but not their numbers. EStatusMain
      /// is 5 here, 7 in AinoriTitle and 8 in AinoriSindan, so casting a value from one of these
      /// enums to another gives a different member.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFlashLoad = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusMain = 5,
        EStatusEndStart = 6,
        EStatusEnd = 7,
      }
    }
    #endregion
    
  }

  public sealed partial class AinoriSindan : pb::Message {
    /// <summary>
    /// Holds a single Mode field under tag 8, and it is omitted when EStatusNone.
    /// </summary>
    private static readonly AinoriSindan defaultInstance = new AinoriSindan();
    public AinoriSindan() {
    }
    public static AinoriSindan CreateInstance() {
      var definition = new AinoriSindan();
      definition.Finish();
      return definition;
    }

    public static AinoriSindan CreateEmpty() {
      return new AinoriSindan();
    }

    public static AinoriSindan DefaultInstance {
      get { return defaultInstance; }
    }
    public global::Msg.AinoriSindan.Types.Mode Mode;

    public override void Init() {
    }

    public override void Finish() {
    }

    public static AinoriSindan ParseFrom(byte[] data) {
      var definition = CreateInstance();
      definition.MergeFrom(data);
      return definition;
    }
    public static AinoriSindan ParseFrom(global::System.IO.Stream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    public static AinoriSindan ParseFrom(pb::CodedInputStream input) {
      var definition = CreateInstance();
      definition.MergeFrom(input);
      return definition;
    }
    /// <summary>
    /// Decoding matches AinoriDate: tag 8 goes to Mode, tag 0 throws, an end-group tag returns, and
    /// anything else is skipped.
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

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != global::Msg.AinoriSindan.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Example: EStatusEnd (10) costs 2 bytes, because every member fits in a one-byte varint.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.AinoriSindan.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static partial class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFlashLoad = 2,
        EStatusWaitFlashCopy = 3,
        EStatusStart = 4,
        EStatusStartWait = 5,
        EStatusCharaStart = 6,
        EStatusCharaWait = 7,
        EStatusMain = 8,
        EStatusEndStart = 9,
        EStatusEnd = 10,
      }
    }
    #endregion
    
  }

  #endregion
  
}

#endregion Designer generated code
